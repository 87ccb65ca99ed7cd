/*
 * A MenuStrip that changes one window-message reply, gives Vista-style fonts to its items, and
 * relays state-controller calls to StateController with its parent control. Two shared fonts are
 * created once in the static constructor, and only on a Vista-type OS. SetItemVistaFont returns
 * early on any other OS, so it never assigns those unset fonts.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using NORDABEX.UMS.SDK.Common.Utils;
using System.Drawing;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class NordabexMenuStrip : MenuStrip, IStateController, IResourceLabel
    {
        private static readonly Font DefaultVistaMainMenuFont;
        private static readonly Font DefaultVistaSubMenuFont;

        static NordabexMenuStrip()
        {
            if (SharedUtilities.GetIsVistaOS())
            {
                DefaultVistaMainMenuFont = new Font("Segoe UI Light", 10F);
                DefaultVistaSubMenuFont = new Font("Segoe UI", 9F);
            }
        }

        /// <summary>
        /// Public so other code can give items the same fonts. isMainMenuItem picks the larger
        /// light font over the sub-menu font.
        /// </summary>
        public static void SetItemVistaFont(ToolStripItem toolStripItem, bool isMainMenuItem)
        {
            if (!SharedUtilities.GetIsVistaOS()) return;
            if (isMainMenuItem)
            {
                toolStripItem.Font = DefaultVistaMainMenuFont;
            }
            else
            {
                toolStripItem.Font = DefaultVistaSubMenuFont;
            }
        }

        /// <summary>
        /// Starts as true in the constructor, which matches the DefaultValue used by the designer.
        /// The setter raises ClickThroughChanged only on a real change.
        /// </summary>
        private bool _ClickThrough;
        [DefaultValue(true)]
        public bool ClickThrough
        {
            get { return _ClickThrough; }
            set
            {
                if (_ClickThrough == value) return;
                _ClickThrough = value;
                global::NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, ClickThroughChanged);
            }
        }

        public event EventHandler ClickThroughChanged;

        public NordabexMenuStrip()
        {
            _ClickThrough = true;
        }
        /// <summary>
        /// The base handler runs first because the check reads the result it produced. When
        /// ClickThrough is on and, for message 0x021, that result is MA.ACTIVATEANDEAT, the result
        /// is changed to MA.ACTIVATE. Every other message and result passes through unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (ClickThrough && (m.Msg == 0x021) && (m.Result == (IntPtr)MA.ACTIVATEANDEAT))
                m.Result = (IntPtr)MA.ACTIVATE;
        }

        /// <summary>
        /// Every added item is treated as a main-menu item, so it gets the main-menu font on a
        /// Vista-type OS.
        /// </summary>
        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);

            SetItemVistaFont(e.Item, true);

        }

        #region IStateController Members

        public void NotifyStateChange()
        {
            StateController.NotifyStateChange(this);
        }

        #endregion

        #region IStateController Members

        public void EnableControl(bool isEnabled)
        {
            EnableControl(isEnabled, false);
        }

        /// <summary>
        /// Only Enabled is set; includeGrid has no effect here.
        /// </summary>
        public void EnableControl(bool isEnabled, bool includeGrid)
        {
            this.Enabled = isEnabled;
        }

        #endregion

        #region IStateController Members

        /// <summary>
        /// The sender argument is ignored: the message is always set on the parent, with this strip
        /// as the source.
        /// </summary>
        public void SetMessage(Control sender)
        {
            StateController.SetMessage(this.Parent, this);
        }

        #endregion

        #region IStateController Members

        public void ResetMessage()
        {
            StateController.ResetMessage(this.Parent);
        }
        #endregion


        #region IStateController Members

        public void SetToolTip(Control ctl, string strToolTip)
        {
            StateController.SetToolTip(this.Parent, ctl, strToolTip);
        }

        #endregion

        #region IResourceLabel Members

        public bool IsLabelFromResource { get; set; }

        #endregion
    }
}
