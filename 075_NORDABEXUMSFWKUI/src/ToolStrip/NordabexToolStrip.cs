/*
 * Extends ToolStrip with a ClickThrough option that rewrites one window message's result after
 * default handling. It also adds state-controller members that set Enabled directly and forward
 * messages and tooltips to the strip's parent through StateController.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class NordabexToolStrip : System.Windows.Forms.ToolStrip, IStateController, IResourceLabel
    {
        private bool _ClickThrough;

        [System.ComponentModel.DefaultValue(true)]
        public bool ClickThrough
        {
            get => this._ClickThrough;
            set
            {
                if (this._ClickThrough == value)
                    return;
                // The event is raised only on an actual change, after the field is updated, so
                // handlers read the new value.
                this._ClickThrough = value;
                global::NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, this.ClickThroughChanged);
            }
        }

        public event EventHandler ClickThroughChanged;

        /// <summary>
        /// Starts true to match the DefaultValue attribute, so the designer omits the value when it
        /// is left on.
        /// </summary>
        public NordabexToolStrip() => this._ClickThrough = true;

        [DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // With ClickThrough on, a result of 2 for message 33 from the base handler becomes 1;
            // other messages and results pass through unchanged.
            if (!this.ClickThrough || m.Msg != 33L || !(m.Result == (IntPtr) 2U))
                return;
            m.Result = (IntPtr) 1U;
        }

        public void NotifyStateChange() => StateController.NotifyStateChange((Control) this);

        public void EnableControl(bool isEnabled) => this.EnableControl(isEnabled, false);

        public void EnableControl(bool isEnabled, bool includeGrid) => this.Enabled = isEnabled;

        /// <summary>
        /// Reports the strip itself as the source, whatever control is passed as sender.
        /// </summary>
        public void SetMessage(Control sender) => StateController.SetMessage(this.Parent, (Control) this);

        public void ResetMessage() => StateController.ResetMessage(this.Parent);

        public void SetToolTip(Control ctl, string strToolTip) => StateController.SetToolTip(this.Parent, ctl, strToolTip);

        public bool IsLabelFromResource { get; set; }
    }
}
