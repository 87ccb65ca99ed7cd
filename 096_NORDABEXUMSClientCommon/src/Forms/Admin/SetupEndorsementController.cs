/*
 * Creates and shows the endorsement setup window with a SetupEndorsementViewModel attached, either
 * inside the MDI shell under a caller-given activity or as a modal dialog. The view model is
 * attached at construction and no Load handler is wired, so nothing here initializes it. The only
 * hook is a Closed handler that disposes the form and then the view model after a user close.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class SetupEndorsementController : FWK.UI.Controllers.IFormInstanceController<SetupEndorsement>
    {
        /// <summary>
        /// Private, so instances come only from Show and ShowDialog.
        /// </summary>
        private SetupEndorsementController()
        {
        }

        #region IFormInstanceController Members

        public static void Show(UMSActivity FormActivityID)
        {
            FWK.UI.ICUSIMDI nordabexMDI = FWK.UI.AccessManager.CUSIMDI;
            // Without an MDI shell the call does nothing.
            if (nordabexMDI == null)
                return;

            nordabexMDI.ShowFormEx(new SetupEndorsementController(), FormActivityID);
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK and false otherwise; it never returns
        /// null.
        /// </summary>
        public static bool? ShowDialog(System.Windows.Forms.IWin32Window Owner)
        {
            SetupEndorsementController ctrl = new SetupEndorsementController();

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

        public SetupEndorsement CreateInstance()
        {
            return InitializeForm();
        }

        #endregion

        //***********************************
        // Form Initialization Static Members
        //***********************************

        private static SetupEndorsement InitializeForm()
        {
            SetupEndorsementViewModel ViewModel = new SetupEndorsementViewModel();
            SetupEndorsement Control = new SetupEndorsement() { ViewModel = ViewModel };

            Control.FormClosed += new FormClosedEventHandler(Form_Closed);            

            return Control;
        }        

        /// <summary>
        /// Throws for a sender of the wrong type. Disposal happens only for
        /// CloseReason.UserClosing, form first and view model second, and any exceptions inside are
        /// swallowed.
        /// </summary>
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            SetupEndorsement Form = sender as SetupEndorsement;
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
