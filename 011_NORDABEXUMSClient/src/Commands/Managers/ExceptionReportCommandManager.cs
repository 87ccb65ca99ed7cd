/*
 * Supplies the exception report menu commands and is exported through MEF as an
 * IUmsCommandManager. Billing exceptions, meter exceptions and the exemption list are report-form
 * commands, each pairing a report type with the activity that governs access to it. The adjusted
 * prior reads report instead uses an advanced command whose Execute event is handled in this
 * class. Choosing that entry therefore calls the report controller directly rather than opening a
 * form through a generic command.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;
using NORDABEX.UMS.Client.Commands;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.Controllers.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Commands.Managers {
    [Export(typeof(IUmsCommandManager))]
    public class ExceptionReportCommandManager : CommandManagerBase {
        readonly ReportFormMenuDelegateCommand<BillingExceptions> _BillingExceptionsCommand;
        readonly ReportFormMenuDelegateCommand<MeterExceptions> _MeterExceptionsCommand;
        readonly ReportFormMenuDelegateCommand<ExemptionList> _ExemptionListCommand;
        readonly AdvancedMenuDelegateCommand _AdjustedPriorReadsCommand;

        public ExceptionReportCommandManager() {
            // Billing exceptions is tied to the general ExceptionReports activity, while the meter
            // and exemption reports each have an activity of their own.
            _BillingExceptionsCommand = new ReportFormMenuDelegateCommand<BillingExceptions>(ReportTypeEnum.BillingExceptions, UMSActivity.ExceptionReports);
            _MeterExceptionsCommand = new ReportFormMenuDelegateCommand<MeterExceptions>(ReportTypeEnum.MeterExceptions, UMSActivity.MeterExceptionReport);
            _ExemptionListCommand = new ReportFormMenuDelegateCommand<ExemptionList>(ReportTypeEnum.ExemptionListReport, UMSActivity.ExemptionListReport);
            _AdjustedPriorReadsCommand = new AdvancedMenuDelegateCommand(UMSActivity.AdjustedPriorReadsReport);
            // This command is built only from its activity, so this subscription, made once in the
            // constructor, supplies its action.
            _AdjustedPriorReadsCommand.Execute += AdjustedPriorReads_Execute;
        }

        [MenuItemEntryType(MenuItemEntryType.BillingExceptions)]
        public ICommand BillingExceptionsCommand { get { return _BillingExceptionsCommand; } }

        [MenuItemEntryType(MenuItemEntryType.MeterException)]
        public ICommand MeterExceptionsCommand { get { return _MeterExceptionsCommand;}}

        [MenuItemEntryType(MenuItemEntryType.ExemptionList)]
        public ICommand ExemptionListCommand { get { return _ExemptionListCommand; } }


        [MenuItemEntryType(MenuItemEntryType.AdjustedPriorReadsReport)]
        public ICommand AdjustedPriorReadsCommand { get { return _AdjustedPriorReadsCommand; } }

        /// <summary>
        /// Ignores both sender and arguments and opens the report through the controller's static
        /// Show method.
        /// </summary>
        void AdjustedPriorReads_Execute(object sender, EventArgs<object> e) {
            AdjustedPriorReadsReportController.Show();
        }
    }
}
