/*
 * Creates and shows the customize-customer control panel form through AccessManager.CUSIMDI. Show
 * hands a new controller to ShowFormEx. CreateInstance pairs a fresh
 * CustomizeCustomerControlPanelViewModel with a new panel form and subscribes the closed handler,
 * which disposes the form only after a user close.
 */
using System;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public class CustomizeCustomerControlPanelController : NordabexBaseSetupForm, IFormInstanceController<CustomizeCustomerControlPanel>
    {
        public static void Show(UMSActivity FormActivityID)
        {
            // When AccessManager.CUSIMDI is null the method returns without showing anything.
            var cusimdiLib = AccessManager.CUSIMDI;
            if (cusimdiLib == null)
            {
                return;
            }

            cusimdiLib.ShowFormEx<CustomizeCustomerControlPanel>(new CustomizeCustomerControlPanelController(), FormActivityID);
        }

        /// <summary>
        /// Once the sender passes the type check, the finally block removes the handler on every
        /// close reason, including the early return taken for non-user closes.
        /// </summary>
        private static void CustomizeCustomerControlPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as CustomizeCustomerControlPanel;

            if (form == null)
            {
                throw new ArgumentException("Type mismatch", nameof(sender));
            }

            try
            {
                if (e.CloseReason != CloseReason.UserClosing)
                {
                    return;
                }

                form.Dispose();
            }
            finally
            {
                form.FormClosed -= CustomizeCustomerControlPanel_FormClosed;
            }
        }

        public string CustomName => null;

        /// <summary>
        /// Private, so instances are created only inside this class, as Show does.
        /// </summary>
        private CustomizeCustomerControlPanelController() { }

        public CustomizeCustomerControlPanel CreateInstance()
        {
            var viewModel = new CustomizeCustomerControlPanelViewModel();

            var host = new CustomizeCustomerControlPanel();
            host.FormClosed += CustomizeCustomerControlPanel_FormClosed;
            host.ViewModel = viewModel;

            return host;
        }
    }
}
