/*
 * Wraps ToolStripContainer with state-controller members that set Enabled directly and forward
 * messages and tooltips to the container's parent through StateController.
 */
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.ToolStrip
{
    public class NordabexToolStripContainer : System.Windows.Forms.ToolStripContainer, IStateController, IResourceLabel
    {
        public NordabexToolStripContainer()
        {
        }

        public void NotifyStateChange() => StateController.NotifyStateChange((Control) this);

        public void EnableControl(bool isEnabled) => this.EnableControl(isEnabled, false);

        public void EnableControl(bool isEnabled, bool includeGrid) => this.Enabled = isEnabled;

        /// <summary>
        /// Reports the container itself as the source, not sender.
        /// </summary>
        public void SetMessage(Control sender) => StateController.SetMessage(this.Parent, (Control) this);

        public void ResetMessage() => StateController.ResetMessage(this.Parent);

        public void SetToolTip(Control ctl, string strToolTip) => StateController.SetToolTip(this.Parent, ctl, strToolTip);

        public bool IsLabelFromResource { get; set; }

        protected override void Dispose(bool disposing)
        {
            // A visible container is hidden before base disposal runs; a hidden one goes straight
            // to base disposal.
            if (disposing && this.Visible)
                this.Visible = false;
            base.Dispose(disposing);
        }
    }
}
