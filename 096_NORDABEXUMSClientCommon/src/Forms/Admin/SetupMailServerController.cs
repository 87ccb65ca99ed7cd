/*
 * Creates and shows the mail server setup window, either in the MDI shell under a caller-given
 * activity or as a modal dialog. Each form gets a new SetupMailServerViewModel. It also gets a
 * Load handler that calls the view model's Refresh once when the form first loads, and a Closed
 * handler that disposes the form and then the view model after a user close.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class SetupMailServerController : FWK.UI.Controllers.IFormInstanceController<SetupMailServer>
    {
        /// <summary>
        /// Private, so instances come only from Show and ShowDialog.
        /// </summary>
        private SetupMailServerController()
        {
        }

        #region IFormInstanceController Members

        public static void Show(UMSActivity FormActivityID)
        {
            FWK.UI.ICUSIMDI nordabexMDI = FWK.UI.AccessManager.CUSIMDI;
            // When there is no MDI shell, the request is ignored.
            if (nordabexMDI == null)
                return;

            nordabexMDI.ShowFormEx(new SetupMailServerController(), FormActivityID);
        }

        /// <summary>
        /// Returns true only for DialogResult.OK and false otherwise; the nullable result is never
        /// null here.
        /// </summary>
        public static bool? ShowDialog(System.Windows.Forms.IWin32Window Owner)
        {
            SetupMailServerController ctrl = new SetupMailServerController();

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

        public SetupMailServer CreateInstance()
        {
            return InitializeForm();
        }

        #endregion

        //***********************************
        // Form Initialization Static Members
        //***********************************

        private static SetupMailServer InitializeForm()
        {
            SetupMailServerViewModel ViewModel = new SetupMailServerViewModel();
            SetupMailServer Control = new SetupMailServer();

            // The Load handler is attached before the view model is assigned. This works because
            // the view model is read only once Load fires, and by then it is in place.
            Control.Load += new EventHandler(Form_Load);
            Control.ViewModel = ViewModel;            
            Control.FormClosed += new FormClosedEventHandler(Form_Closed);

            return Control;
        }

        /// <summary>
        /// A sender of any other type throws. The finally block detaches the handler, so Refresh
        /// runs at most once per form, and the handler is still detached when the view model is
        /// missing.
        /// </summary>
        private static void Form_Load(object sender, EventArgs e)
        {
            SetupMailServer Form = sender as SetupMailServer;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {
                //******************************
                //Process OnFormLoad request here
                //******************************

                SetupMailServerViewModel ViewModel = Form.ViewModel as SetupMailServerViewModel; if (ViewModel == null) return;
                ViewModel.Refresh();
            }
            finally
            {
                Form.Load -= new EventHandler(Form_Load);
            }
        }

        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            SetupMailServer Form = sender as SetupMailServer;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {
                Form.FormClosed -= new FormClosedEventHandler(Form_Closed);
                // Only a user close triggers disposal, with the form disposed before its view
                // model. Any exceptions are caught and ignored.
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
