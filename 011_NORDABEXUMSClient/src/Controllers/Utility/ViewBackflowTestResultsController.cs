/*
 * Loads the backflow test results of one location into a filterable collection for display. The
 * caller sets the location with SetContext before Load or LoadAsync, which runs Load on a new
 * task. Load queries IDeviceUtils with the current company and user IDs and the location, creates
 * a new collection through ThreadingHelper, registers seven filter fields, adds one view model per
 * result and then announces the change. A task counter updated with Interlocked drives
 * IsProcessing. A FacadeException shows its own message and leaves the earlier collection in
 * place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.Utility
{
    public class ViewBackflowTestResultsController : FormViewModelBase
    {
        private IUmsMessageService messageService;
        private int locationID;
        private ObservableCollectionFilterConditionsViewModel<BackflowTestResultViewModel> backflowTestResults;
        private int numTasks;

        public ViewBackflowTestResultsController(IUmsMessageService messageService)
        {
            this.messageService = messageService;
        }

        public bool IsProcessing
        {
            get { return numTasks != 0; }
        }

        /// <summary>
        /// Read-only; the view learns of a new collection only through the change Load raises.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<BackflowTestResultViewModel> BackflowTestResults
        {
            get
            {
                return backflowTestResults;
            }
        }

        public Task LoadAsync()
        {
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
                    var backflowTestingResults = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<BackflowTestResult>>(delegate (IDeviceUtils objDeviceUtils)
                    {
                        // Besides the location, the query passes the company and user IDs from
                        // AccessManager.
                        return objDeviceUtils.ListBackflowTestingResultsForLocation(AccessManager.CompanyID, AccessManager.UserIDNo, locationID);
                    });

                    // Created only after the remote call returns, so a failed fetch keeps the
                    // previous collection.
                    ThreadingHelper.SyncInvoke(delegate ()
                    {
                        return backflowTestResults = new ObservableCollectionFilterConditionsViewModel<BackflowTestResultViewModel>();
                    });
                    backflowTestResults.AddFilterField("Test Date", "TestDate");
                    backflowTestResults.AddFilterField("Test Company", "TestingCompanyName");
                    backflowTestResults.AddFilterField("Serial Number", "DeviceSerialNo");
                    backflowTestResults.AddFilterField("Result", "TestResult");
                    backflowTestResults.AddFilterField("Cert. No.", "CertificateNo");
                    backflowTestResults.AddFilterField("Open PSI", "OpenPSI");
                    backflowTestResults.AddFilterField("Close PSI", "ClosePSI");

                    var backflowTestResultViewModels = from x in backflowTestingResults
                                                       select new BackflowTestResultViewModel(x);

                    backflowTestResults.AllItems.AddRange(backflowTestResultViewModels);


                    // Raised only on success; a failed load raises no change for this property.
                    OnPropertyChanged(() => BackflowTestResults);
                }
            }
            catch (FacadeException fex)
            {
                // Shows the exception's own message; other exception types leave Load, ending up
                // in the task when started through LoadAsync.
                messageService.ShowError(fex.Message);
            }
            finally
            {
                NotifyTaskFinished();
            }
        }


        /// <summary>
        /// Must be called before Load; until then locationID is 0.
        /// </summary>
        public void SetContext(int locationID)
        {
            this.locationID = locationID;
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
