/*
 * Loads the inventory item history of one location into a filterable collection and prints it as a
 * report. The caller sets the location with SetContext before Load or LoadAsync. Load fetches the
 * location's number, which the report later uses, and the history list newest first, then creates
 * the collection through ThreadingHelper, fills it and registers its filter fields. A task counter
 * updated with Interlocked drives IsProcessing, so the view can show a busy state while loads
 * overlap. PrintCommand is enabled only while the collection's AllItemsView yields items, and
 * printing sends those items with the location number and company to the report viewer.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Inventory.ViewModels;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class ViewItemHistoryController : FormViewModelBase
    {
        private IUmsMessageService messageService;
        private ObservableCollectionFilterConditionsViewModel<InventoryItemHistoryViewModel> historyItems;
        private int locationID;
        /// <summary>
        /// Set by Load from the LocationNo column; stays null until a load gets that far.
        /// </summary>
        private object locationNo;
        /// <summary>
        /// Number of Load calls in progress; changed only through Interlocked.
        /// </summary>
        private int numTasks;

        public ViewItemHistoryController(IUmsMessageService messageService)
        {
            this.messageService = messageService;
            // CanDoPrint builds the full print list each time just to test its count.
            PrintCommand = new DelegateCommand(() => DoPrint(), () => CanDoPrint());
        }

        public ICommand PrintCommand { get; private set; }

        public bool IsProcessing
        {
            get { return numTasks != 0; }
        }

        public ObservableCollectionFilterConditionsViewModel<InventoryItemHistoryViewModel> HistoryItems
        {
            get
            {
                return historyItems;
            }
            set
            {
                // Raises a change only when a different instance is assigned.
                if (historyItems != value)
                {
                    this.historyItems = value;
                    OnPropertyChanged(() => HistoryItems);
                }
            }
        }

        public void SetContext(int locationID)
        {
            this.locationID = locationID;
        }

        public Task LoadAsync()
        {
            // Runs Load on a new task and returns it; an exception other than FacadeException
            // leaves Load and ends up in the returned task.
            var task = new Task(() => Load());
            task.Start();
            return task;
        }

        public void Load()
        {
            try
            {
                NotifyTaskStarted();
                using (DeferUpdate())
                {
                    // Takes the first row; an empty table throws IndexOutOfRangeException, which
                    // the FacadeException handler does not catch.
                    var location = RemoteObjects.Invoke<ILocationUtils, DataTable>(delegate (ILocationUtils objLocationUtils)
                    {
                        return objLocationUtils.GetLocationBasicInfo(locationID);
                    }).Rows[0];

                    locationNo = location.Field<String>("LocationNo");

                    // Clearing the collection first raises a change, so the view drops the old
                    // history before the reload.
                    HistoryItems = null;

                    // Sorted by HistoryDate descending so the newest entry comes first; the Select
                    // runs only when AddRange enumerates it.
                    var items = RemoteObjects.Invoke<IInventory, IOrderedEnumerable<InventoryItemHistory>>(delegate (IInventory objInventory)
                    {
                        return objInventory.ListInventoryItemHistoryForLocation(locationID).OrderByDescending(x => x.HistoryDate);
                    }).Select(x => new InventoryItemHistoryViewModel(x));                   


                    // Assigns the field, not the property, so no change is raised here; the
                    // finally block raises it once the collection is filled.
                    ThreadingHelper.SyncInvoke(delegate ()
                    {
                        return historyItems = new ObservableCollectionFilterConditionsViewModel<InventoryItemHistoryViewModel>();
                    });

                    historyItems.AllItems.AddRange(items);

                    // Each filter pairs a display label with the view model property it filters
                    // on.
                    historyItems.AddFilterField("Serial Number", "SerialNumber");
                    historyItems.AddFilterField("Service Category", "ServiceType");
                    historyItems.AddFilterField("Status", "InventoryItemHistoryTypeName");
                    historyItems.AddFilterField("Status Date", "HistoryDate");
                }
            }
            catch (FacadeException fex)
            {
                // After publishing the exception and showing a fixed message, the collection is
                // cleared, which also disables printing.
                Publisher.Publish(fex);
                ShowError();
                HistoryItems = null;
            }
            finally
            {
                // Raised on both success and failure, before the task count drops.
                OnPropertyChanged(() => HistoryItems);
                NotifyTaskFinished();
            }
        }

        private bool CanDoPrint()
        {
            return GetItemsAsPrintModels().Count > 0;
        }

        private void DoPrint()
        {
            // Prints the same items CanDoPrint counted, with the location number from the last
            // Load.
            var ds = new ReportDataSource("InventoryItemHistory", GetItemsAsPrintModels());
            var parameters = new List<ReportParameter>();
            parameters.Add(new ReportParameter("LocationNumber", locationNo));
            parameters.Add(new ReportParameter("Company", AccessManager.Company));

            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.InventoryItemHistoryReport, ReportView.Web, ds, parameters, OwnerForm);
        }

        private List<InventoryItemHistoryPrintModel> GetItemsAsPrintModels()
        {
            if (historyItems == null)
            {
                return new List<InventoryItemHistoryPrintModel>();
            }
            // Items come from AllItemsView, and each print model wraps the underlying model of its
            // view model.
            return historyItems.AllItemsView.Cast<InventoryItemHistoryViewModel>().Select(o => new InventoryItemHistoryPrintModel(o.Model)).ToList();
        }

        private void ShowError()
        {
            string msg = ResourceHolder.GetMessage(ClientExceptionName.Cus00790);
            messageService.ShowError(msg);
        }

        private void NotifyTaskStarted()
        {
            // Interlocked keeps the count right when loads overlap; IsProcessing is true while any
            // load is running.
            Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }

        private void NotifyTaskFinished()
        {
            Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }
    }
}
