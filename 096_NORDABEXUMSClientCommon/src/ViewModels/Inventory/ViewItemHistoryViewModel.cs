/*
 * Shows the history of an inventory item, identified by serial number, newest first in a
 * filterable list. The constructor stores the message service and serial number and loads right
 * away. Load fetches the records from the remote inventory service, wraps each one in a row view
 * model and registers the filter fields. On failure it publishes the error, shows a message and
 * leaves the list null.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Inventory.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory
{
    public class ViewItemHistoryViewModel : FormViewModelBase
    {
        #region Readonly Fields

        private readonly IUmsMessageService messageService;

        #endregion Readonly Fields

        #region Fields

        ObservableCollectionFilterConditionsViewModel<InventoryItemHistoryViewModel> historyItems;
        string serialNo;

        #endregion Fields

        #region Constructors

        public ViewItemHistoryViewModel(IUmsMessageService messageService, string serialNo)
        {
            this.messageService = messageService;
            SetContext(serialNo);
            Load();
        }

        #endregion Constructors

        #region Commands

        public System.Windows.Input.ICommand PrintCommand { get; private set; }

        #endregion

        #region Properties

        public ObservableCollectionFilterConditionsViewModel<InventoryItemHistoryViewModel> HistoryItems
        {
            get { return historyItems; }
            set
            {
                if (historyItems != value)
                {
                    historyItems = value;
                    OnPropertyChanged(() => HistoryItems);
                }
            }
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Only stores the serial number; Load must be called afterwards to show that item's
        /// history.
        /// </summary>
        public void SetContext(string serialNo)
        {
            this.serialNo = serialNo;
        }

        public void Load()
        {
            try
            {
                using (this.DeferUpdate())
                {
                    HistoryItems = null;

                    // Sorting by HistoryDate descending happens inside the remote call. The outer
                    // Select is lazy and runs when AddRange enumerates it, so errors in wrapping
                    // the records also reach the catch block.
                    var data = RemoteObjects.Invoke<IInventory, IOrderedEnumerable<InventoryItemHistory>>(
                        r => r.ListInventoryItemHistoryForSerialNo(serialNo).OrderByDescending(x => x.HistoryDate))
                    .Select(x => new InventoryItemHistoryViewModel(x));
                    historyItems = new ObservableCollectionFilterConditionsViewModel<InventoryItemHistoryViewModel>();
                    historyItems.AllItems.AddRange(data);

                    // Each filter pairs a display label with the name of the row property it
                    // filters on.
                    historyItems.AddFilterField("Location Number", "LocationNo");
                    historyItems.AddFilterField("Service Category", "ServiceType");
                    historyItems.AddFilterField("Status", "InventoryItemHistoryTypeName");
                    historyItems.AddFilterField("Status Date", "HistoryDate");
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publisher.Publish(ex);
                ShowError();
                HistoryItems = null;
            }
            finally
            {
                // Raised after both success and failure, so bound views pick up either the new
                // list or the null.
                OnPropertyChanged(() => this.HistoryItems);
            }
        }

        private void ShowError()
        {
            string message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Load_Inventory_Item_History_Error);
            messageService.ShowError(message);
        }

        #endregion Public Methods
    }
}
