/*
 * Creates and shows the proxy voting control panel window inside the MDI shell, under a
 * caller-given activity; this controller offers no dialog entry point. Each form gets a new
 * ProxyVotingControlPanelViewModel. It also gets a Load handler that initializes the view model
 * once, and a Closed handler that disposes the form and then the view model after a user close.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Location.StockModule
{
    public class ProxyVotingControlPanelController : FWK.UI.Controllers.IFormInstanceController<ProxyVotingControlPanel>
    {
        /// <summary>
        /// Private, so forms come only through Show.
        /// </summary>
        private ProxyVotingControlPanelController()
        {
        }

        #region IFormInstanceController Members

        public static void Show(UMSActivity FormActivityID)
        {
            FWK.UI.ICUSIMDI nordabexMDI = FWK.UI.AccessManager.CUSIMDI;
            // Without an MDI shell the request is dropped.
            if (nordabexMDI == null)
                return;

            nordabexMDI.ShowFormEx(new ProxyVotingControlPanelController(), FormActivityID);
        }

        public string CustomName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Each call yields a new form paired with a new view model.
        /// </summary>
        public ProxyVotingControlPanel CreateInstance()
        {
            return InitializeForm();
        }

        #endregion

        //***********************************
        // Form Initialization Static Members
        //***********************************

        private static ProxyVotingControlPanel InitializeForm()
        {
            ProxyVotingControlPanelViewModel ViewModel = new ProxyVotingControlPanelViewModel();
            ProxyVotingControlPanel Control = new ProxyVotingControlPanel();

            Control.Load += Form_Load;
            Control.ViewModel = ViewModel;
            Control.FormClosed += Form_Closed;

            return Control;
        }

        /// <summary>
        /// Throws when the sender is not a ProxyVotingControlPanel. The handler is detached in
        /// finally, so it runs at most once per form even when no view model is found.
        /// </summary>
        private static void Form_Load(object sender, EventArgs e)
        {
            ProxyVotingControlPanel Form = sender as ProxyVotingControlPanel;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {               
                ProxyVotingControlPanelViewModel ViewModel = Form.ViewModel as ProxyVotingControlPanelViewModel; if (ViewModel == null) return;

                ViewModel.InitializeAsync();
                
            }
            finally
            {
                Form.Load -= Form_Load;
            }
        }
        
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            ProxyVotingControlPanel Form = sender as ProxyVotingControlPanel;
            if (Form == null) throw new ArgumentException("Type mismatch", "sender");

            try
            {
                Form.FormClosed -= Form_Closed;
                // Only a user close disposes anything, with the form disposed before its view
                // model. Exceptions in this block are caught and discarded.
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
