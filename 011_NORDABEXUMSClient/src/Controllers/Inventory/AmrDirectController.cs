using NORDABEX.UMS.Client.Common.Extensions;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using AccessManager = NORDABEX.UMS.FWK.UI.AccessManager;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// The Controller for the AmrDirectView.
    /// </summary>
    public class AmrDirectController : UmsProcessController<AmrDirectViewModel, IProcess>
    {
        private DelegateCommand reportCommand;

        private readonly AmrDirectProvider _provider;

        public ICommand ReportCommand { get { return reportCommand; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="AmrDirectController"/> class.
        /// </summary>
        public AmrDirectController(AmrDirectProvider provider, IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService)
            : base(view, messageService, errorService)
        {
            // The report can run only after processing ends and some results exist; see
            // CanShowReport.
            reportCommand = new DelegateCommand(ShowReport, CanShowReport);

            _provider = provider;
        }

        /// <summary>
        /// Displays an instance of the view corresponding to the specified provider
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="provider"></param>
        /// <param name="filterXml"></param>
        public static void Show(System.Windows.Forms.IWin32Window owner, AmrDirectProvider provider, string filterXml)
        {
            // Validate provider
            if (!provider.IsValidProvider())
            {
                // The view is never created for an invalid provider, so the controller below can
                // rely on a usable provider.
                System.Windows.Forms.MessageBox.Show(owner, string.Format(Globalization.GetMessage(ClientExceptionName.IASMissingRequiredArgument), "provider"), Globalization.GetString("mnuPrepareMeterReads"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            AmrDirectHost form = new(provider);

            AmrDirectController controller = new(provider, form.ElementHost.Child as IUmsView, new UmsMessageService(owner), new UmsErrorService(form));
            form.FormClosing += (sender, e) =>
            {
                // Closing is cancelled while the import is still running, because the unload
                // command is disabled during processing.
                if (!controller.UnloadCommand.CanExecute(null))
                {
                    e.Cancel = true;
                }
            };

            //build the view model from the results of processing (if there are any)
            controller.ViewModel = new AmrDirectViewModel(provider, filterXml);

            controller.Initialize();

            // The form is disposed here only when it was shown modally; an MDI child stays open
            // after this method returns.
            form.ShowMdiUnlessOwnerIsModal(owner, false, out bool disposeOnClose);

            if (disposeOnClose)
            {
                form.Dispose();
            }
        }

        public override bool Initialize()
        {
            // The controller itself is the data context, so the view binds to ReportCommand and
            // the view model through it.
            View.DataContext = this;

            return true;
        }

        /// <summary>
        /// Process the returned result
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            ProcessedRecords = 0;
            //get the restult object
            var response = status?.Result as ModelCollection<AmrDirectResponse> ?? new ModelCollection<AmrDirectResponse>();
            ViewModel.Results = response;
            if (!response.Any())
            {
                //notify the user, and get out
                MessageService.ShowError(Globalization.GetMessage(ClientExceptionName.AllZeroRecordsProcessed), Globalization.GetString("mnuPrepareMeterReads"));
                return;
            }

            //if there are any failures, report on them
            if (response.Any(r => !r.Succeeded))
            {
                // When any record failed, only the failed ones are reported and the success count
                // message is skipped.
                ShowReport(response.Where(x => !x.Succeeded));
                return;
            }

            //otherwise simply notify the user of the total records processed
            MessageService.ShowInformation($"Process complete. {status.ProcessedRecordCount} records processed successfully.");
        }

        /// <summary>
        /// Kicks off the orchestration with a progress query.
        /// This is a useful process if your process has multiple steps.
        /// However, it requires an API method to be exposed to obtain process status.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            ProcessedRecords = 0;
            // The total starts at 1 so progress has a nonzero denominator until the server reports
            // the real count.
            TotalRecords = 1;

            //call the remote service to start processing the file
            Guid processID = RemoteObjects.Invoke((IProcess p) => p.AmrDirectImportAsync(AccessManager.CompanyID, ViewModel.Provider, ViewModel.FilterXml, AccessManager.UserIDNo));

            //query the status so we can track our batch process
            QueryStatus(processID);
            return processID;
        }

        /// <summary>
        /// Can the window be unloaded or closed
        /// </summary>
        protected override bool CanUnload()
        {
            // Unloading is blocked for the whole import so the window cannot close while status is
            // still being polled.
            return !IsProcessing;
        }

        protected override void OnProgressChanged(ProcessStatus result)
        {
            // Partial results are pushed on every progress tick so the report command can show
            // failures collected so far; the cast yields null if the result is not an
            // AmrDirectResponse collection.
            ViewModel.Results = result.Result as ModelCollection<AmrDirectResponse>;
            base.OnProgressChanged(result);
        }

        /// <summary>
        /// Show the report (MDI)
        /// </summary>
        void ShowReport() => ShowReport(ViewModel.Results);

        /// <summary>
        /// returns true if the report can be displayed
        /// </summary>
        bool CanShowReport() => !IsProcessing && ViewModel.Results.Any();

        /// <summary>
        /// report on the failed import records
        /// </summary>
        void ShowReport(IEnumerable<AmrDirectResponse> records)
        {
            // The records go through the default collection view, so the report rows follow that
            // view's order and filtering rather than the raw sequence. Each row maps to the four
            // column headers passed below, in the same order.
            var dataRows = CollectionViewSource.GetDefaultView(records)
                                               .Cast<AmrDirectResponse>()
                                               .Select(x => new FourStrings(x.Request.MeterSerialNumber, x.Request.ReadMeasurementTypeCode, x.Request.TransmitterSerialNumber, x.Message));

            ReportingUtils.ShowGenericFourColumnReport(
                $"{ DescriptiveEnum<AmrDirectProvider>.Entries[_provider]} Import",
                "Serial Number",
                "Read Measurement Type Code",
                "Transmitter Serial Number",
                "Message",
                dataRows,
                Owner);
        }
    }
}
