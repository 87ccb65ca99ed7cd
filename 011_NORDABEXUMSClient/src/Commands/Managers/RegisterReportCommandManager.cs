/*
 * Builds six register and totals report commands and exports the class through MEF as an
 * IUmsCommandManager, so a container can collect it with the other command managers. The
 * constructor pairs each report model type with a ReportTypeEnum value and a UMSActivity and keeps
 * the command in a readonly field. Each property returns that instance as an ICommand tagged with
 * its MenuItemEntryType.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.UI;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    [Export(typeof(IUmsCommandManager))]
    public class RegisterReportCommandManager : CommandManagerBase
    {
        /// <summary>
        /// Each generic argument is the report model class for one register. The field and property
        /// names follow the model, for example BillRegister becomes BillRegisterCommand.
        /// </summary>
        private readonly ReportFormMenuDelegateCommand<BillRegister> _BillRegisterCommand;
        private readonly ReportFormMenuDelegateCommand<CollectionRegister> _CollectionRegisterCommand;
        private readonly ReportFormMenuDelegateCommand<DepositRegister> _DepositRegisterCommand;
        private readonly ReportFormMenuDelegateCommand<RevenueClassTotals> _RevenueClassTotalsCommand;
        private readonly ReportFormMenuDelegateCommand<ChargeRegister> _ChargeRegisterCommand;
        private readonly ReportFormMenuDelegateCommand<DelinqRegister> _DelinqRegisterCommand;

        [MenuItemEntryType(MenuItemEntryType.BillRegisterReport)]
        public ICommand BillRegisterCommand
        {
            get { return _BillRegisterCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.CollectionRegisterReport)]
        public ICommand CollectionRegisterCommand
        {
            get { return _CollectionRegisterCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.DepositRegisterReport)]
        public ICommand DepositRegisterCommand
        {
            get { return _DepositRegisterCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.RevenueClassTotalsReport)]
        public ICommand RevenueClassTotalsCommand
        {
            get { return _RevenueClassTotalsCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.ChargeRegisterReport)]
        public ICommand ChargeRegisterCommand
        {
            get { return _ChargeRegisterCommand; }
        }

        /// <summary>
        /// The menu entry is DelinquentRegisterReport, but the property, field, model and report
        /// type all use the shortened Delinq.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.DelinquentRegisterReport)]
        public ICommand DelinqRegisterCommand
        {
            get { return _DelinqRegisterCommand; }
        }

        /// <summary>
        /// Only three activities cover the six reports, so changing one activity value here affects
        /// every report built with it.
        /// </summary>
        public RegisterReportCommandManager()
        {
            // Bill register, revenue class totals and charge register all use BillingReports.
            _BillRegisterCommand = new ReportFormMenuDelegateCommand<BillRegister>(ReportTypeEnum.BillRegister, UMSActivity.BillingReports);
            // Collection register and delinquent register both use CollectionReport.
            _CollectionRegisterCommand = new ReportFormMenuDelegateCommand<CollectionRegister>(ReportTypeEnum.CollectionRegister, UMSActivity.CollectionReport);
            // The deposit register is the only report here with an activity of its own,
            // DepositRegisterReport.
            _DepositRegisterCommand = new ReportFormMenuDelegateCommand<DepositRegister>(ReportTypeEnum.DepositRegister, UMSActivity.DepositRegisterReport);
            _RevenueClassTotalsCommand = new ReportFormMenuDelegateCommand<RevenueClassTotals>(ReportTypeEnum.RevenueClassTotals, UMSActivity.BillingReports);
            _ChargeRegisterCommand = new ReportFormMenuDelegateCommand<ChargeRegister>(ReportTypeEnum.ChargeRegister, UMSActivity.BillingReports);
            _DelinqRegisterCommand = new ReportFormMenuDelegateCommand<DelinqRegister>(ReportTypeEnum.DelinqRegister, UMSActivity.CollectionReport);
        }
    }
}
