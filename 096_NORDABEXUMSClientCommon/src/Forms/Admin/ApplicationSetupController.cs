/*
 * Creates and shows the application setup window with an ApplicationSetupViewModel attached,
 * either inside the MDI shell under the AppSetup activity or as a modal dialog. Each request
 * builds a fresh form in InitializeForm. That method wires a Load handler that runs once to start
 * the view model's initialization, and a Closed handler that disposes the form and then the view
 * model when the user closes the window.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class ApplicationSetupController : FWK.UI.Controllers.IFormInstanceController<ApplicationSetup>
    {
        /// <summary>
        /// Private, so instances come only from Show and ShowDialog.
        /// </summary>
        private ApplicationSetupController()
        {
        }

        #region IFormInstanceController Members

        public static void Show()
        {
            FWK.UI.ICUSIMDI nordabexMDI = FWK.UI.AccessManager.CUSIMDI;
            // When no MDI shell is available, the request is silently ignored.
            if (nordabexMDI == null)
                return;

            nordabexMDI.ShowFormEx(new ApplicationSetupController(), FWK.UI.UMSActivity.AppSetup);
        }

        /// <summary>
        /// Returns true only for DialogResult.OK and false for every other result; it never returns
        /// null.
        /// </summary>
        public static bool? ShowDialog(System.Windows.Forms.IWin32Window Owner)
        {
            ApplicationSetupController ctrl = new ApplicationSetupController();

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

        /// <summary>
        /// Each call builds a new, separate form and view model.
        /// </summary>
        public ApplicationSetup CreateInstance()
        {
            return InitializeForm();
        }

        #endregion

        //***********************************
        // Form Initialization Static Members
        //***********************************

        private static ApplicationSetup InitializeForm()
        {
            ApplicationSetupViewModel ViewModel = new ApplicationSetupViewModel();
            ApplicationSetup Control = new ApplicationSetup();

            Control.Load += new EventHandler(Form_Load);
            Control.ViewModel = ViewModel;
            Control.FormClosed += new FormClosedEventHandler(Form_Closed);

            return Control;
        }

        /// <summary>
        /// Throws for a sender of any other type. The finally block removes the handler, so
        /// initialization happens at most once per form, even when the view model is missing.
        /// </summary>
        private static void Form_Load(object sender, EventArgs e)
        {
            ApplicationSetup Form = sender as ApplicationSetup;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {
                //******************************
                //Process OnFormLoad request here
                //******************************
                
                ApplicationSetupViewModel ViewModel = Form.ViewModel as ApplicationSetupViewModel; if (ViewModel == null) return;
                ViewModel.InitializeAsync();
            }
            finally
            {
                Form.Load -= new EventHandler(Form_Load);
            }
        }
        
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            ApplicationSetup Form = sender as ApplicationSetup;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {
                Form.FormClosed -= new FormClosedEventHandler(Form_Closed);
                // Form and view model are disposed only when the user closes the window; other
                // close reasons leave both alive. Any exception after the type check is swallowed
                // by the empty catch.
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
