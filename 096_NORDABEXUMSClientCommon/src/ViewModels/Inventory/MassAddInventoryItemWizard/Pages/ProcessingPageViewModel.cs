/*
 * The wizard page that saves the built inventory items through the inventory service as soon as it
 * is shown. The save runs on a separate thread, and every navigation button is disabled while it
 * runs. On success the page asks the wizard to move next. On any exception it shows the message
 * and asks to move back. The list returned by the server replaces FormModel.InventoryItems.
 */
using System.Collections.Generic;
using System.Threading;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
    public class ProcessingPageViewModel : Client.ViewModels.Wizards.WizardPageViewModel<MassAddInventoryItemWizard>
    {
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        /// <summary>
        /// Activation is the only trigger for the save, so each arrival at this page sends the
        /// current items to the server again.
        /// </summary>
        protected override void OnActivated(Client.ViewModels.Wizards.MoveDirection Direction)
        {
            StartProcessing();
        }

        protected override void OnDeactivated(Client.ViewModels.Wizards.MoveDirection Direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Running the save on its own thread lets OnActivated return at once instead of blocking
        /// the caller during the remote call.
        /// </summary>
        private void StartProcessing()
        {
            Thread processingThread = new Thread(new ThreadStart(StartProcessingCore))
                {
                    Name = "ProcessingPageViewModel.processingThread"
                };
            processingThread.Start();
        }

        private void StartProcessingCore()
        {
            try
            {
                using (new MinimumSeconds(1.0))
                {
                    // Assigning the server's result back means later pages see the items as they
                    // were saved, not the client copies that were sent.
                    FormModel.InventoryItems = RemoteObjects.Invoke<IInventory, IList<InventoryItem>>(r =>
                        {
                            return r.SaveInventoryItems(FormModel.InventoryItems.ToModelCollection(), AccessManager.UserIDNo);
                        });
                }

                // Reached only when the save did not throw.
                RaiseRequestNextPage();
            }
            catch (FacadeException fe)
            {
                // Facade errors lead back to the previous page. Any other exception does the same.
                System.Windows.MessageBox.Show(fe.Message);
                RaiseRequestBackPage();
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                // Both catch blocks end the same way: the error text is shown and the wizard
                // returns to the previous page, where the data can be corrected.
                RaiseRequestBackPage();
            }
        }
    }
}
