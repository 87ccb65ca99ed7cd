/*
 * Base controller that turns four UI commands (preview, print, export, email) into asynchronous
 * report generation. Each command runs only while its virtual Can* property is true, and all four
 * go through PrepareReport. PrepareReport checks the inputs, resolves the report from ReportType
 * and GetReportView, and starts a ReportWorker with parameters and data computed on background
 * tasks. The worker held in _currentWorker is part of IsProcessing until the completion callback
 * clears it. Subclasses supply ReportType, GetReportView and GetReportDataCore, and may override
 * GetReportParametersCore.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.Controllers
{
    /// <summary>
    /// Adds report commands on top of the limits controller; BaseLimitOptions from the base is
    /// exported to XML for every report.
    /// </summary>
    public abstract class UmsProcessReportController<T,V> : UmsProcessLimitsController<T, V>, IUmsProcessReportController<T,V>
        where T : class, IUmsViewModel
        where V : IProcessBase
    {
        #region Private Fields
        private ICommand _emailCommand;
        private ICommand _exportCommand;
        private ICommand _previewCommand;
        private ICommand _printCommand;
        /// <summary>
        /// Holds the worker for the report in progress; it is null before the first report and
        /// again after each completion.
        /// </summary>
        private ReportWorker<DataSet> _currentWorker;
        #endregion
        /// <summary>
        /// Gets the report type.
        /// </summary>
        /// <value>The type of the report.</value>
        public abstract ReportTypeEnum ReportType { get; }
        /// <summary>
        /// Gets a <see cref="ReportView"/> based on the <paramref name="action"/>.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>A <see cref="ReportView"/></returns>
        protected abstract ReportView GetReportView(ReportAction action);

        /// <summary>
        /// Gets the report data core.
        /// </summary>
        /// <param name="action">The <see cref="ReportAction"/></param>
        /// <param name="report">The <see cref="ReportList"/></param>
        /// <returns>A <see cref="DataSet"/></returns>
        protected abstract DataSet GetReportDataCore(ReportAction action, ReportList report);

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UmsProcessReportController{T,V}"/> class.
        /// </summary>
        public UmsProcessReportController() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="UmsProcessReportController{T,V}"/> class.
        /// </summary>
        /// <param name="uView">The <see cref="IUmsView"/></param>
        /// <param name="uMsgSvc">The <see cref="IUmsMessageService"/></param>
        /// <param name="uErrSvc">The <see cref="IUmsErrorService"/></param>
        public UmsProcessReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
            // The commands are only created in this constructor; with the parameterless
            // constructor the four command properties return null.
            _emailCommand = new DelegateCommand(DoEmailReport, CanEmailReport);
            _exportCommand = new DelegateCommand(DoExportReport, CanExportReport);
            _previewCommand = new DelegateCommand(DoPreviewReport, CanPreviewReport);
            _printCommand = new DelegateCommand(DoPrintReport, CanPrintReport);
        }
        #endregion
        /// <summary>
        /// Whether the commands are capable of being executed.
        /// </summary>
        public virtual bool CanEmail => true;
        /// <summary>
        /// Whether the commands are capable of being executed.
        /// </summary>
        public virtual bool CanExport => true;
        /// <summary>
        /// Whether the commands are capable of being executed.
        /// </summary>
        public virtual bool CanPreview => true;
        /// <summary>
        /// Whether the commands are capable of being executed.
        /// </summary>
        public virtual bool CanPrint => true;
        #region ICommands
        public ICommand EmailCommand => _emailCommand;
        public ICommand ExportCommand => _exportCommand;
        public ICommand PreviewCommand => _previewCommand;
        public ICommand PrintCommand => _printCommand;
        #endregion

        public override bool IsProcessing
        {
            // A null worker counts as not busy, so IsProcessing then depends only on the base.
            get => base.IsProcessing || (_currentWorker?.IsBusy ?? false);
        }
        #region Protected Routines
        /// <summary>
        /// Both base process hooks are neutral here: completion does nothing and the start returns
        /// Guid.Empty.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status) { }

        protected override Guid OnProcessStart() => Guid.Empty;
        #endregion

        #region Private Routines
        /// <summary>
        /// Each command pair maps to one ReportAction; the can-execute checks ignore the command
        /// parameter and only read the matching Can* property.
        /// </summary>
        private void DoPreviewReport(object commandParameter) => PrepareReport(ReportAction.Preview);
        private bool CanPreviewReport(object commandParameter) => CanPreview;
        private void DoPrintReport(object commandParameter) => PrepareReport(ReportAction.Print);
        private bool CanPrintReport(object commandParameter) => CanPrint;
        private void DoExportReport(object commandParameter) => PrepareReport(ReportAction.Export);
        private bool CanExportReport(object commandParameter) => CanExport;
        private void DoEmailReport(object commandParameter) => PrepareReport(ReportAction.Email);
        private bool CanEmailReport(object commandParameter) => CanEmail;

        private void PrepareReport(ReportAction action)
        {
            // Validation is switched on before IsValid is read, so the check applies even if the
            // user has not touched the inputs yet.
            ValidationEnabled = true;

            if (!IsValid)
            {
                // The error text comes from ErrorService; no report is started while the inputs
                // are invalid.
                if (!(MessageService is null)){
                    MessageService.ShowError(ErrorService.GetErrorMessage(ErrorType.InvalidInputs));
                }
                return;
            }
            // GetReportView is called with the same action here and again when the worker is
            // created, so overrides should return a matching view each time.
            var report = ReportingUtils.GetReportList(ReportType, GetReportView(action));

            // A null report list is treated as no report selected, and a resource message is shown
            // instead.
            if (report is null)
                MessageService?.ShowError(ResourceHolder.GetMessage(ClientExceptionName.ReportNotSelected));
            else
            {
                // Both Task.Run calls start when the arguments are evaluated, so parameters and
                // data are fetched in parallel before GenerateReport receives them.
                _currentWorker = ReportWorker<DataSet>.GenerateReport(report, action, GetReportView(action),
                    GetReportParametersAsync(action, report),
                    GetReportDataAsync(action, report),
                    BaseLimitOptions.Export().GetXml(), false, Owner,
                    OnCompletion, OnError);
                // Raised by hand because IsProcessing is computed from _currentWorker and has no
                // setter to notify.
                OnPropertyChanged("IsProcessing");

            }
        }

        #region Get Report Data & RDAs
        /// <summary>
        /// Runs the subclass's data retrieval on the thread pool so the calling thread is not
        /// blocked.
        /// </summary>
        private Task<DataSet> GetReportDataAsync(ReportAction action, ReportList report) => 
            Task.Run(() => GetReportDataCore(action, report));

        private Task<IEnumerable<ReportParameter>> GetReportParametersAsync(ReportAction action, ReportList report) => 
            Task.Run(() => GetReportParametersCore(action, report));

        /// <summary>
        /// By default no parameters are passed; override to supply report parameters for a given
        /// action.
        /// </summary>
        protected virtual IEnumerable<ReportParameter> GetReportParametersCore(ReportAction action, ReportList report) =>
                                        Enumerable.Empty<ReportParameter>();
        #endregion

        #region Callbacks
        private void OnCompletion(bool success)
        {
            // The worker is cleared whether or not the report succeeded, which makes IsProcessing
            // fall back to the base value.
            _currentWorker = null;
            OnPropertyChanged("IsProcessing");
        }

        private void OnError(Exception ex)
        {
            // The exception is published first, then its message is shown to the user.
            Publisher.Publish(ex);
            MessageService.ShowError(ex.Message);
        }
        #endregion
        #endregion
    }
}
