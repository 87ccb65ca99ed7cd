/*
 * Places a QuickBooksOnlineSetupView in the base element-host form through the base constructor
 * and takes the window caption from a resource string.
 */
using System.ComponentModel;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Controls;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Accounting
{
    public class SetupListQuickbooksOnline : NordabexBaseElementHostForm
    {
        System.ComponentModel.IContainer components;

        public SetupListQuickbooksOnline(): base(new QuickBooksOnlineSetupView(), false)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container made in InitializeComponent only when called with disposing true,
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = ResourceHolder.GetString("QUICKBOOKS_ONLINE_CAPTION");
        }
    }
}
