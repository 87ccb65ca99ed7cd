/*
 * Lists the generic test results recorded for one location, excluding backflow results, in a
 * filterable collection, and opens a details window for the selected result. SetContext must be
 * called before Load or LoadAsync, because Load reads the stored location ID when it queries the
 * remote device service. LoadAsync runs Load on a background task. Load builds the filter
 * collection on the UI thread, then fills it and raises a change notification. A counter adjusted
 * around each load drives IsProcessing, so a busy indicator can stay up while loads overlap.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Utility;
using NORDABEX.UMS.Client.Common.Windows.Utility;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class ViewDeviceTestResultsController : FormViewModelBase
    {
        private IUmsMessageService messageService;

        /// <summary>
        /// Stays 0 until SetContext sets it.
        /// </summary>
        private int locationID;

        public ViewDeviceTestResultsController(IUmsMessageService messageService)
        {
            this.messageService = messageService;
            ViewTestCommand = new DelegateCommand(ViewTest);
        }

        public ICommand ViewTestCommand { get; private set; }
        /// <summary>
        /// A count rather than a flag, so overlapping loads keep this true until the last finishes:
        /// two running loads give 2, and after one ends the count is 1 and this is still true.
        /// </summary>
        public bool IsProcessing => numTasks != 0;

        private int numTasks;
        private ObservableCollectionFilterConditionsViewModel<GenericTestResultViewModel> deviceTestResults;
        public ObservableCollectionFilterConditionsViewModel<GenericTestResultViewModel> DeviceTestResults
        {
            get { return deviceTestResults; }
        }
        public GenericTestResultViewModel SelectedTestResult { get; set; }
        /// <summary>
        /// The task is started at once on the default scheduler, and the caller receives it to
        /// await or observe.
        /// </summary>
        public Task LoadAsync()
        {
            var task = new Task(Load);
            task.Start();
            return task;
        }

        public void Load()
        {
            try
            {
                // Incremented inside the try, so the decrement in finally always pairs with it.
                NotifyTaskStarted();

                using (DeferUpdate())
                {
                    var results = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<GenericTestResult>>(
                       objDeviceUtils => objDeviceUtils.ListGenericTestingResultsForLocation(AccessManager.CompanyID, AccessManager.UserIDNo, locationID));
                    // The filter is lazy and is only evaluated when the view models are added
                    // below.
                    var AllTestResults = results.Where(n => !n.IsBackflow);
                    // Only the creation of the collection is marshalled to the UI thread; the
                    // filter fields and items are added afterwards on the calling thread.
                    ThreadingHelper.SyncInvoke(() =>
                        deviceTestResults = new ObservableCollectionFilterConditionsViewModel<GenericTestResultViewModel>()
                    );
                    // Each call pairs a display label with the result property it filters on.
                    this.deviceTestResults.AddFilterField("Test Date", "TestDate");
                    this.deviceTestResults.AddFilterField("Test Company", "TestingCompanyName");
                    this.deviceTestResults.AddFilterField("Serial Number", "DeviceSerialNo");
                    this.deviceTestResults.AddFilterField("Result", "TestResult");
                    var viewModels = AllTestResults.Select(x => new GenericTestResultViewModel(x));
                    this.DeviceTestResults.AllItems.AddRange(viewModels);
                    // Raised after filling, so bindings pick up the new, populated collection.
                    OnPropertyChanged(() => this.DeviceTestResults);
                }
            }
            catch (FacadeException ex)
            {
                messageService.ShowError(ex.Message);
            }
            finally
            {
                NotifyTaskFinished();
            }
        }
        /// <summary>
        /// Must be called before loading; it has no effect on results that are already loaded.
        /// </summary>
        public void SetContext(int locationID)
        {
            this.locationID = locationID;
        }
        private void ViewTest()
        {
            // Without a selected result the command does nothing.
            if (SelectedTestResult == null)
                return;

            try
            {
                using (var vm = new EditTestResultDetailsViewModel(false))
                {
                    vm.ActiveTestResult = new GenericTestResultViewModel(SelectedTestResult.Model);
                    // Custom fields are looked up by the selected result's ID and its item type,
                    // then copied onto the new result view model as models.
                    var customFields = new EditCustomFieldsViewModel(CustomFieldTableType.GenericTestingResult, SelectedTestResult.InventoryItemTestingResultID, true, SelectedTestResult.ItemTested.InventoryItemType.InventoryItemTypeID);
                    vm.ActiveTestResult.CustomFields = customFields.Links.Select(x => x.Model).ToModelCollection();

                    using (var window = new EditTestResultDetailsWindow())
                    {
                        window.ViewModel = vm;
                        // ShowDialog blocks until the window closes, after which the using blocks
                        // dispose both the window and its view model.
                        window.OwnerForm = OwnerForm;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.ShowDialog();
                    }
                }
            }
            catch (FacadeException ex)
            {
                messageService.ShowError(ex.Message);
            }
        }
        private void NotifyTaskStarted()
        {
            System.Threading.Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }

        private void NotifyTaskFinished()
        {
            System.Threading.Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }
    }
}
