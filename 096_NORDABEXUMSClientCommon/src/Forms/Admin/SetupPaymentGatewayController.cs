/*
 * Creates and shows the payment gateway setup window, either in the MDI shell under a caller-given
 * activity or as a modal dialog. InitializeForm calls InitializeAsync on a new
 * SetupPaymentGatewayViewModel before the form is constructed, then attaches the view model at
 * construction. The only event hooked is FormClosed, which disposes the form and then the view
 * model after a user close.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class SetupPaymentGatewayController : FWK.UI.Controllers.IFormInstanceController<SetupPaymentGateway>
    {
        private SetupPaymentGatewayController()
        {
        }

        #region IFormInstanceController Members

        public static void Show(UMSActivity FormActivityID)
        {
            FWK.UI.ICUSIMDI nordabexMDI = FWK.UI.AccessManager.CUSIMDI;
            // The call is ignored when no MDI shell exists.
            if (nordabexMDI == null)
                return;

            nordabexMDI.ShowFormEx(new SetupPaymentGatewayController(), FormActivityID);
        }

        /// <summary>
        /// Returns true only on DialogResult.OK and false otherwise.
        /// </summary>
        public static bool? ShowDialog(System.Windows.Forms.IWin32Window Owner)
        {
            SetupPaymentGatewayController ctrl = new SetupPaymentGatewayController();

            if (ctrl.CreateInstance().ShowDialog(Owner) == DialogResult.OK)
                return true;
            else
                return false;
        }

        public string CustomName
        {
            get
            {
                return null;
            }
        }

        public SetupPaymentGateway CreateInstance()
        {
            return InitializeForm();
        }

        #endregion

        //***********************************
        // Form Initialization Static Members
        //***********************************

        private static SetupPaymentGateway InitializeForm()
        {
            SetupPaymentGatewayViewModel ViewModel = new SetupPaymentGatewayViewModel();
            // Initialization starts for every form this method creates, before that form exists or
            // is shown, since no Load handler is used.
            ViewModel.InitializeAsync();

            SetupPaymentGateway Control = new SetupPaymentGateway() { ViewModel = ViewModel };

            Control.FormClosed += new FormClosedEventHandler(Form_Closed);

            return Control;
        }
        
        /// <summary>
        /// Throws for the wrong sender type. Disposal happens only on a user close, form before
        /// view model, and exceptions are swallowed.
        /// </summary>
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            SetupPaymentGateway Form = sender as SetupPaymentGateway;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {
                Form.FormClosed -= new FormClosedEventHandler(Form_Closed);
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    NORDABEX.UMS.Client.ViewModels.IUmsViewModel Model = Form.ViewModel;
                    Form.Dispose(); //Order is Important!  Dispose first, then ViewModel.
                    if (Model != null) Model.Dispose();
                }
            }
            catch
            {
            }
        }
    }
}
