/*
 * Drives the annual overage calculation screen. Show builds the host window and wires a new
 * controller to the embedded view as its data context. It then initializes the controller and
 * opens the window as an MDI child. Initialize creates the view model with its default dates and
 * allowance, plus fresh limit options. OnProcessStart sends the limit options as XML, together
 * with the view model's dates, the allowance and the current user's ID, to the remote
 * CalculateOverage call, and hands the Guid it gets back to the base controller.
 * OnProcessCompleted then shows either a three-column error report or a success message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Server.AnnualOverage.Common;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Server.AnnualOverage.Client
{
    public class AnnualOverageController : UmsProcessLimitsController<AnnualOverageViewModel, IAnnualOverage>
    {
        #region Class Variables.

        private const string EXPORT_SUCCESS_MESSAGE = "MSG_DATA_EXPORTED_SUCCESSFULLY";
        private const string MULTIPLE_RESULT_SETS_MESSAGE = "MSG_MULTIPLE_RESULT_SET_DETECTED";
        private const string NO_RESULTS_MESSAGE = "MSG_NO_RESULTS";

        /// <summary>
        /// Set in Initialize and read by OnProcessStart, so Initialize must run before a process
        /// starts.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get; set; }

        #endregion

        #region Constructors.

        public AnnualOverageController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            // By convention a controller must accept a reference to
            // it's view and create or associate any services and controllers
            // that should be shared.
        }

        #endregion

        #region Static Builders.

        public static void Show(IInterfaceManager interfaceManager)
        {
            var host = new AnnualOverageCalculationHost();
            var controller = new AnnualOverageController((host.ElementHost.Child as IUmsView), new UmsMessageService(host), new UmsErrorService(host)); ;

            (host.ElementHost.Child as IUmsView).DataContext = controller;
            (host.ElementHost.Child as IUmsView).Presenter = host;

            // Runs after DataContext and Presenter are set and before ShowMDI, so the view model
            // exists when the window first appears.
            controller.Initialize();
            interfaceManager.ShowMDI(host);
        }

        #endregion

        #region Events.        

        public override bool Initialize()
        {
            ViewModel = new AnnualOverageViewModel();
            BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            // The view is bound before Initialize runs, so it is told of the new limit options.
            OnPropertyChanged(() => BaseLimitOptionsViewModel);
            TotalRecords = 100;

            return true;
        }

        #endregion

        protected override Guid OnProcessStart()
        {
            // The lambda builds the parameters when Invoke calls it, so it picks up whatever the
            // user last entered in the view model.
            return RemoteObjects.Invoke((IAnnualOverage svc) => svc.CalculateOverage(new AnnualOverageParameters()
            {
                Limits = BaseLimitOptionsViewModel.Export().GetXml(),
                FromDate = ViewModel.FromDate,
                ToDate = ViewModel.ToDate,
                OverageDate = ViewModel.OverageDate,
                AnnualAllowance = ViewModel.AnnualAllowance,
                UserAltered = AccessManager.UserIDNo
            }));
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // A null status, a null result or a result of another type all give null here, and the
            // code falls through to the success message, as does an empty collection.
            var errorResults = (status?.Result as ModelCollection<AnnualOverageError>);
            if (errorResults?.Count > 0)
            {
                ShowErrorResults(errorResults);
            }
            else
            {
                MessageService.ShowInformation(Globalization.GetMessage(Constants.MSG_PROCESS_COMPLETE_SUCCESS));
            }
        }

        private void ShowErrorResults(IEnumerable<AnnualOverageError> data)
        {
            // Each error becomes one report row holding its serial number, its error code as text
            // and its message.
            var errorMsgs = data.Select(t => new ThreeStrings(t.SerialNo, t.ErrorCode.ToString(), t.ErrorMessage));
            // The report title and all three column headers come from resource keys, and Owner is
            // passed as the report's owner.
            ReportingUtils.ShowGenericThreeColumnReport(ResourceHolder.GetReportColumns("lblAnnualOverageErrorReport"),
                ResourceHolder.GetReportColumns("lblSerialNo"), ResourceHolder.GetReportColumns("lblErrorCode"), ResourceHolder.GetReportColumns("lblErrorMsg"), errorMsgs, Owner);
        }

    }
}
