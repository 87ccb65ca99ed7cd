/*
 * Drives the DrabeRio distribution screen. Show builds the hosting form, wires a new controller
 * into its WPF view as data context, initializes the view model and limit options, and opens the
 * form as an MDI child. When the process command runs, the limit options are exported to XML and
 * sent with the view model's two dates to the remote IDrabeRio service. It then reports either no
 * records, full success, or a failure count followed by a five-column error report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.LorviRen;
using NORDABEX.UMS.Client.Controllers;

using NORDABEX.UMS.Client.DrabeRioClient;

using NORDABEX.UMS.ExceptionManager;

using Client = NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.DrabeRioClient
{
    public class Controller : UmsControllerBase<ViewModel>
    {
        private const string SUCCESS = "MSG_PROCESS_COMPLETE_SUCCESS";
        /// <summary>
        /// Message key passed to Globalization.GetMessage when the service returns no rows.
        /// </summary>
        private const string NORECORDS = "344";

        #region Properties

        /// <summary>
        /// Gets the limit options view model.
        /// </summary>
        /// <value>The limit options view model.</value>
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel { get; set; }

        public ICommand ProcessCommand { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Controller"/> class.
        /// </summary>
        /// <param name="view">The IUmsView.</param>
        /// <param name="messageService">The message service.</param>
        /// <param name="errorService">The error service.</param>
        public Controller(IUmsView view,
                          IUmsMessageService messageService,
                          IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            // The process button binds to this command, which runs Process.
            ProcessCommand = new DelegateCommand(Process);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Order matters: the view must get its data context before Initialize raises property
        /// changes, and Initialize must finish before the form is shown so bindings find a
        /// populated view model.
        /// </summary>
        public static void Show(IInterfaceManager interfaceManager)
        {
            var host = new DrabeRioHost();
            // The message and error services are tied to the host form, so dialogs they raise are
            // owned by that window.
            var ctrl = new Controller(host.ElementHost.Child as IUmsView,
                                     new Client.Services.UmsMessageService(host),
                                     new Client.Services.UmsErrorService(host));
            (host.ElementHost.Child as IUmsView).DataContext = ctrl;
            (host.ElementHost.Child as IUmsView).Presenter = host;

            ctrl.Initialize();
            
            interfaceManager.ShowMDI(host);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override bool Initialize()
        {
            // view model populated in Controller
            ViewModel = new ViewModel();

            BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
            // The view is bound before Initialize runs, so it is told of the new limit options.
            OnPropertyChanged(() => BaseLimitOptionsViewModel);

            return true;
        }
        
        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override bool Save()
        {
            return false;
        }

        #endregion

        #region Protected/Private Methods
        /// <summary>
        /// Processes this instance.
        /// </summary>
        protected void Process()
        {
            TryExecute(async () =>
                             {
                                 try
                                 {
                                // The current limit selections are serialized to XML because the
                                // service takes them as a single string.
                                string limitOptionsXml = BaseLimitOptionsViewModel.Export().GetXml();

                                // Blocking remote call; the two dates come straight from the view
                                // model bound to the screen.
                                var results = RemoteObjects.Invoke<IDrabeRio, ModelCollection<Result>>( i => i.GetData(limitOptionsXml, this.ViewModel.DueBeforeDate, this.ViewModel.LienFeeDate));

                                // The ?? "" fallbacks mean a missing message key shows an empty
                                // box instead of throwing.
                                if (results.Count() <= 0)
                                    MessageService.ShowInformation(Globalization.GetMessage(NORECORDS) ?? "");
                                else
                                {
                                    // Any nonzero ReturnCode counts as a failure. For example,
                                    // with 10 results of which 3 are nonzero, the user sees "3
                                    // records failed to process" and a report with 3 rows.
                                    var errorRecords = results.Where( r => r.ReturnCode != 0);
                                    if (errorRecords.Count() > 0)
                                    {
                                        MessageService.ShowWarning($"{errorRecords.Count()} records failed to process. Click OK to view an error report.");
                                        ShowErrorResults(errorRecords);
                                    }
                                    else
                                        MessageService.ShowInformation(Globalization.GetMessage(SUCCESS) ?? "");
                                }
                                 }
                                 catch (AggregateException aggregateException)
                                 {
                                     // Flatten collapses nested aggregates so the shown message
                                     // comes from one level, while the original exception is the
                                     // one published.
                                     var flattened = aggregateException.Flatten();
                                     MessageService.ShowError(flattened.Message);
                                     Publisher.Publish(aggregateException);
                                 }
                                 catch (Exception ex)
                                 {
                                     // Errors are handled inside the delegate, so they are shown
                                     // to the user and published rather than passed back to
                                     // TryExecute.
                                     MessageService.ShowError(ex.Message);
                                     Publisher.Publish(ex);
                                 }
                             }
                );
        }

        private void ShowErrorResults(IEnumerable<Result> data)
        {
            // Rows are sorted by account, then location, then service, and each field is placed in
            // the same order as the column headers below.
            var records = data.OrderBy(d => d.AccountNo).ThenBy(d => d.LocationNo).ThenBy(d => d.ServiceID)
                .Select(t => new FiveStrings(t.AccountNo, t.LocationNo, t.ServiceID.ToString(), t.UtilityID.ToString(), t.ErrorMsg));

            // Three headers come from resources, ServiceID and UtilityID are literal, and Owner
            // parents the report window.
            ReportingUtils.ShowGenericFiveColumnReport(
                "DrabeRio Distribution Error Report",
                ResourceHolder.GetReportColumns("lblAccountNo"), ResourceHolder.GetReportColumns("lblLocationNo"), 
                "ServiceID", "UtilityID", ResourceHolder.GetReportColumns("lblErrorMsg"),
                records, Owner);
        }
        #endregion
    }
}
