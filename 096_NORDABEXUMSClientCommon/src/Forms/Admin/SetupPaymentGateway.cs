/*
 * Window sized 525 by 325 and titled Setup Payment Gateway; the constructor lays out the form
 * first and then places a new SetupPaymentGatewayControl, also kept in a field, in the element
 * host.
 */
using NORDABEX.UMS.Client.Common.Controls.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class SetupPaymentGateway : NordabexBaseElementHostForm
    {        
        // UI
        private SetupPaymentGatewayControl ContentControl = null;

        public SetupPaymentGateway()
            : base()
        {
            InitializeComponent();

            //*************************************
            // Other UI Component Initialization
            //*************************************

            ContentControl = new SetupPaymentGatewayControl();
            ElementHost.Child = ContentControl;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();            
            // 
            // SetupPaymentGateway
            //             
            this.ClientSize = new System.Drawing.Size(525, 325);
            this.Name = "SetupPaymentGateway";
            this.Text = "Setup Payment Gateway";
            this.ResumeLayout(false);

        }
    }
}
