/*
 * Creates and shows the location template setup window, either in the MDI shell under the fixed
 * MenuHandlerCodeLibrarySetupLocationTemplates activity or as a modal dialog. InitializeForm
 * starts InitializeAsync on a new SetupLocationTemplatesViewModel before building the form, and
 * attaches the view model at construction. It hooks only FormClosed, which disposes the form and
 * then the view model after a user close.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Location;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Location
{
    public class SetupLocationTemplatesController : FWK.UI.Controllers.IFormInstanceController<SetupLocationTemplates>
    {
        /// <summary>
        /// Private, so instances come only from Show and ShowDialog.
        /// </summary>
        private SetupLocationTemplatesController()
        {
        }

        //******************
        //Static Attachment
        //******************

        public static void Show()
        {
            FWK.UI.ICUSIMDI nordabexMDI = FWK.UI.AccessManager.CUSIMDI;
            // With no MDI shell available, nothing is shown.
            if (nordabexMDI == null)
                return;

            nordabexMDI.ShowFormEx(new SetupLocationTemplatesController(), UMSActivity.MenuHandlerCodeLibrarySetupLocationTemplates);
        }

        /// <summary>
        /// Returns true only for DialogResult.OK and false for any other result.
        /// </summary>
        public static bool? ShowDialog(System.Windows.Forms.IWin32Window Owner)
        {
            SetupLocationTemplatesController ctrl = new SetupLocationTemplatesController();

            if (ctrl.CreateInstance().ShowDialog(Owner) == DialogResult.OK)
                return true;
            else
                return false;
        }
        #region IFormInstanceController Members

        public string CustomName
        {
            get
            {
                return null;
            }
        }

        public SetupLocationTemplates CreateInstance()
        {
            return InitializeForm();
        }

        #endregion

        //***********************************
        // Form Initialization Static Members
        //***********************************

        private static SetupLocationTemplates InitializeForm()
        {
            SetupLocationTemplatesViewModel ViewModel = new SetupLocationTemplatesViewModel();

            // Runs for every created form, before it is shown, since no Load handler is wired.
            ViewModel.InitializeAsync();

            SetupLocationTemplates Control = new SetupLocationTemplates() { ViewModel = ViewModel };
            Control.FormClosed += new FormClosedEventHandler(Form_Closed);

            return Control;
        }
        
        /// <summary>
        /// Throws for a sender of any other type. Disposal happens only for a user close, form
        /// first and then view model, and any exception is swallowed.
        /// </summary>
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            SetupLocationTemplates Form = sender as SetupLocationTemplates;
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
