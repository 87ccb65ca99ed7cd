/*
 * Creates and shows the security control panel window inside the MDI shell, under the activity the
 * caller passes. InitializeForm pairs each new form with a new SecurityControlPanelViewModel. It
 * also wires a Load handler that runs once to initialize the view model, and a Closed handler that
 * disposes the form and then the view model when the user closes the window.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin.Security;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin.Security
{
    public class SecurityControlPanelController : FWK.UI.Controllers.IFormInstanceController<SecurityControlPanel>
    {
        /// <summary>
        /// Private, so forms are opened only through Show.
        /// </summary>
        private SecurityControlPanelController()
        {
        }

        #region IFormInstanceController Members

        public static void Show(UMSActivity FormActivityID)
        {
            FWK.UI.ICUSIMDI nordabexMDI = FWK.UI.AccessManager.CUSIMDI;
            // Nothing happens when no MDI shell is available.
            if (nordabexMDI == null)
                return;

            nordabexMDI.ShowFormEx(new SecurityControlPanelController(), FormActivityID);
        }

        public string CustomName
        {
            get
            {
                return null;
            }
        }

        public SecurityControlPanel CreateInstance()
        {
            // Every call returns a new form with its own view model.
            return InitializeForm();
        }

        #endregion

        //***********************************
        // Form Initialization Static Members
        //***********************************

        private static SecurityControlPanel InitializeForm()
        {
            SecurityControlPanelViewModel ViewModel = new SecurityControlPanelViewModel();            
            SecurityControlPanel Control = new SecurityControlPanel();

            Control.Load += Form_Load;
            Control.ViewModel = ViewModel;
            Control.FormClosed += Form_Closed;

            return Control;
        }

        /// <summary>
        /// Throws when the sender is not a SecurityControlPanel. The handler is detached in
        /// finally, so it fires once per form whether or not a view model is found.
        /// </summary>
        private static void Form_Load(object sender, EventArgs e)
        {
            SecurityControlPanel Form = sender as SecurityControlPanel;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {               
                SecurityControlPanelViewModel ViewModel = Form.ViewModel as SecurityControlPanelViewModel; if (ViewModel == null) return;

                ViewModel.InitializeAsync();
                
            }
            finally
            {
                Form.Load -= Form_Load;
            }
        }
        
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            SecurityControlPanel Form = sender as SecurityControlPanel;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {
                Form.FormClosed -= Form_Closed;
                // Cleanup runs only for a user close, and the form is disposed before its view
                // model. Any exception here is caught and dropped.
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
