/*
 * Builds the menu commands for list-style reports and exposes each one as an ICommand property
 * tagged with a MenuItemEntryType value. The class is exported through MEF under
 * IUmsCommandManager. The constructor creates every command up front. Most are
 * ReportFormMenuDelegateCommand<T> instances that pair a report type argument with a
 * ReportTypeEnum value and a UMSActivity value, leaving their behaviour to that generic class. The
 * two AdvancedMenuDelegateCommand instances get their behaviour from private handlers here, which
 * show a controller. Because the fields are readonly and set only in the constructor, each
 * property returns the same command object for the manager's whole lifetime.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// The MEF Export attribute lets System.ComponentModel.Composition discover this class as an
    /// IUmsCommandManager. MEF builds it through the public parameterless constructor below, so
    /// adding constructor parameters would need an ImportingConstructor or would stop composition.
    /// </summary>
    [Export(typeof (IUmsCommandManager))]
    public class ListReportCommandManager : CommandManagerBase
    {
        #region Instance Variables

        /// <summary>
        /// Each report field's type argument selects the report class that its command is built
        /// for. The fields are readonly, so the constructor is the only place they can be assigned.
        /// </summary>
        private readonly ReportFormMenuDelegateCommand<ContactsList> _CustomerContactListCommand;

        private readonly ReportFormMenuDelegateCommand<CustomerList> _CustomerListCommand;
        private readonly ReportFormMenuDelegateCommand<CustomerNotes> _CustomerNotesCommand;
        private readonly ReportFormMenuDelegateCommand<CurrentCustomer> _LocationCurrentCustomerListCommand;
        private readonly ReportFormMenuDelegateCommand<EmergencyContact> _EmergencyContactListCommand;
        private readonly ReportFormMenuDelegateCommand<LocationNotes> _LocationNotesCommand;
        private readonly ReportFormMenuDelegateCommand<LocationServices> _LocationServicesListCommand;
        private readonly ReportFormMenuDelegateCommand<LocationContacts> _LocationContactsListCommand;
        private readonly ReportFormMenuDelegateCommand<LocationVacantList> _LocationVacantListCommand;
        private readonly ReportFormMenuDelegateCommand<CustomerMailingLabels> _MailingLabelsCommand;
        private readonly ReportFormMenuDelegateCommand<MFItemList> _MultipleFixedItemListCommand;
        private readonly ReportFormMenuDelegateCommand<MultiplePropertyGrouping> _MultiplePropertyGroupingListCommand;
        private readonly ReportFormMenuDelegateCommand<RateCodeList> _RateCodeListCommand;
        private readonly ReportFormMenuDelegateCommand<WorkOrderList> _ServiceOrderListCommand;
        private readonly ReportFormMenuDelegateCommand<BankList> _BankListCommand;
        private readonly ReportFormMenuDelegateCommand<AutoPaymentReport> _AutoPaymentCommand;
        private readonly ReportFormMenuDelegateCommand<ResidentEBillRecurringList> _ResidentEBillRecurringListCommand;
        private readonly ReportFormMenuDelegateCommand<GLChartOfAccountsList> _GLChartOfAccountsListCommand;
        private readonly ReportFormMenuDelegateCommand<GLCodeGroupReport> _GLCodeGroupListCommand;
        private readonly ReportFormMenuDelegateCommand<GLCodeAssignmentsReport> _GLCodeAssignmentListCommand;
        private readonly ReportFormMenuDelegateCommand<MissingServiceList> _MissingServicesListCommand;
        private readonly ReportFormMenuDelegateCommand<SpecialConditionList> _SpecialConditionListCommand;
        private readonly ReportFormMenuDelegateCommand<DeletedPaymentList> _DeletedPaymentListCommand;
        private readonly ReportFormMenuDelegateCommand<RefundList> _RefundListCommand;
        private readonly ReportFormMenuDelegateCommand<RebateListReport> _RebateListReportCommand;
        private readonly ReportFormMenuDelegateCommand<InventoryList> _InventoryListCommand;
        private readonly ReportFormMenuDelegateCommand<AccountInactivity> _AccountInactivityCommand;
        private readonly ReportFormMenuDelegateCommand<CYLAVELUserList> _CYLAVELUserListCommand;
        /// <summary>
        /// These two commands carry no report type or ReportTypeEnum value. What they do comes only
        /// from the event handlers the constructor attaches to them.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _CommunicationPreferencesReportCommand;
        private readonly AdvancedMenuDelegateCommand _EmergencyContactListToCustomerContactWizardCommand;

        #endregion

        #region Instance Properties

        /// <summary>
        /// Each property hands out its field only as ICommand, so callers can run or query the
        /// command but cannot reach its report-specific type. The MenuItemEntryType attribute pairs
        /// the property with one menu entry value.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.CustomerContactList)]
        public ICommand CustomerContactListCommand => _CustomerContactListCommand;

        [MenuItemEntryType(MenuItemEntryType.CustomerList)]
        public ICommand CustomerListCommand => _CustomerListCommand;

        [MenuItemEntryType(MenuItemEntryType.CustomerNotesList)]
        public ICommand CustomerNotesCommand => _CustomerNotesCommand;

        [MenuItemEntryType(MenuItemEntryType.LocationCurrentCustomerList)]
        public ICommand LocationCurrentCustomerListCommand => _LocationCurrentCustomerListCommand;

        /// <summary>
        /// The EmergencyContactList menu entry returns the customer contact wizard command.
        /// Choosing it therefore runs _CustomerContactWizardCommand_Execute, and whether it is
        /// enabled follows _CustomerContactWizardCommand_CanExecute.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.EmergencyContactList)]
        public ICommand EmergencyContactListCommand => _EmergencyContactListToCustomerContactWizardCommand;

        [MenuItemEntryType(MenuItemEntryType.SpecialConditionList)]
        public ICommand SpecialConditionListCommand => _SpecialConditionListCommand;

        [MenuItemEntryType(MenuItemEntryType.DeletedPaymentList)]
        public ICommand DeletedPaymentListCommand => _DeletedPaymentListCommand;

        [MenuItemEntryType(MenuItemEntryType.LocationNotesList)]
        public ICommand LocationNotesCommand => _LocationNotesCommand;

        [MenuItemEntryType(MenuItemEntryType.LocationServicesList)]
        public ICommand LocationServicesListCommand => _LocationServicesListCommand;

        [MenuItemEntryType(MenuItemEntryType.LocationContactList)]
        public ICommand LocationContactsListCommand => _LocationContactsListCommand;

        [MenuItemEntryType(MenuItemEntryType.LocationVacantList)]
        public ICommand LocationVacantListCommand => _LocationVacantListCommand;

        [MenuItemEntryType(MenuItemEntryType.MailingLabels)]
        public ICommand MailingLabelsCommand => _MailingLabelsCommand;

        [MenuItemEntryType(MenuItemEntryType.MultipleFixedItemList)]
        public ICommand MultipleFixedItemListCommand => _MultipleFixedItemListCommand;

        [MenuItemEntryType(MenuItemEntryType.MultiplePropertyGroupingList)]
        public ICommand MultiplePropertyGroupingListCommand => _MultiplePropertyGroupingListCommand;

        [MenuItemEntryType(MenuItemEntryType.RateCodeList)]
        public ICommand RateCodeListCommand => _RateCodeListCommand;

        /// <summary>
        /// Names differ along this chain. The WorkOrderList menu entry maps to the
        /// ServiceOrderListCommand property, then to the _ServiceOrderListCommand field. That field
        /// is built with the WorkOrderList type, ReportTypeEnum.WorkOrderList and
        /// UMSActivity.WorkOrderListReport. When renaming, keep the attribute value and the
        /// constructor arguments in step rather than the property name.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.WorkOrderList)]
        public ICommand ServiceOrderListCommand => _ServiceOrderListCommand;

        [MenuItemEntryType(MenuItemEntryType.BankList)]
        public ICommand BankListCommand => _BankListCommand;

        [MenuItemEntryType(MenuItemEntryType.AutoPaymentReport)]
        public ICommand AutoPaymentCommand => _AutoPaymentCommand;

        [MenuItemEntryType(MenuItemEntryType.ResidentEBillRecurringList)]
        public ICommand ResidentEBillRecurringListCommand => _ResidentEBillRecurringListCommand;

        [MenuItemEntryType(MenuItemEntryType.GLChartOfAccountsList)]
        public ICommand GLChartOfAccountsListCommand => _GLChartOfAccountsListCommand;

        [MenuItemEntryType(MenuItemEntryType.GLCodeGroupReport)]
        public ICommand GLCodeGroupListCommand => _GLCodeGroupListCommand;

        [MenuItemEntryType(MenuItemEntryType.GLCodeAssignmentsReport)]
        public ICommand GLCodeAssignmentListCommand => _GLCodeAssignmentListCommand;

        [MenuItemEntryType(MenuItemEntryType.MissingServicesReport)]
        public ICommand MissingServicesListCommand => _MissingServicesListCommand;

        [MenuItemEntryType(MenuItemEntryType.RefundList)]
        public ICommand RefundListCommand => _RefundListCommand;

        /// <summary>
        /// The RebateReport entry is exposed as RebateReportCommand, while its field and report
        /// type use the RebateListReport name.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.RebateReport)]
        public ICommand RebateReportCommand => _RebateListReportCommand;

        [MenuItemEntryType(MenuItemEntryType.InventoryList)]
        public ICommand InventoryListCommand => _InventoryListCommand;

        [MenuItemEntryType(MenuItemEntryType.AccountInactivity)]
        public ICommand AccountInactivityCommand => _AccountInactivityCommand;

        [MenuItemEntryType(MenuItemEntryType.CYLAVELUserList)]
        public ICommand CYLAVELUserListCommand => _CYLAVELUserListCommand;

        /// <summary>
        /// This entry is backed by an AdvancedMenuDelegateCommand, not a report form command. Its
        /// action is CommunicationPreferencesReportCommand_Execute.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.CommunicationPreferencesReport)]
        public ICommand CommunicationPreferencesReportCommand => _CommunicationPreferencesReportCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// Each readonly command field that backs a property is assigned here before any property
        /// can be read. Every report command gets two arguments: a ReportTypeEnum value that
        /// identifies the report and a UMSActivity value tied to that entry. The two advanced
        /// commands get only an activity, and their events are subscribed right after they are
        /// created.
        /// </summary>
        public ListReportCommandManager()
        {
            _CustomerContactListCommand = new ReportFormMenuDelegateCommand<ContactsList>(
                ReportTypeEnum.ListCustomerContacts, UMSActivity.CustomerContactListReport);
            _CustomerListCommand = new ReportFormMenuDelegateCommand<CustomerList>(
                ReportTypeEnum.ListCustomer, UMSActivity.CustomerListReport);
            _CustomerNotesCommand = new ReportFormMenuDelegateCommand<CustomerNotes>(
                ReportTypeEnum.CustomerNotesList, UMSActivity.CustomerNotesListReport);
            _LocationCurrentCustomerListCommand = new ReportFormMenuDelegateCommand<CurrentCustomer>(
                ReportTypeEnum.LocationCurrentCustomerList, UMSActivity.LocationCurrentCustomerListReport);
            
            // The wizard command is created with UMSActivity.WizardCustomerContact. It is then
            // given both a CanExecute and an Execute handler, so its enabled state and its action
            // are both decided in this class.
            _EmergencyContactListToCustomerContactWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.WizardCustomerContact);
            // The CanExecute handler must be attached for the access check to apply. Without it,
            // the command's enabled state depends only on AdvancedMenuDelegateCommand's own
            // default.
            _EmergencyContactListToCustomerContactWizardCommand.CanExecute += _CustomerContactWizardCommand_CanExecute;
            _EmergencyContactListToCustomerContactWizardCommand.Execute += _CustomerContactWizardCommand_Execute;

            _LocationNotesCommand = new ReportFormMenuDelegateCommand<LocationNotes>(
                ReportTypeEnum.LocationNotesList, UMSActivity.LocationNotesListReport);
            _LocationServicesListCommand = new ReportFormMenuDelegateCommand<LocationServices>(
                ReportTypeEnum.LocationServicesList, UMSActivity.LocationServicesListReport);
            _LocationContactsListCommand = new ReportFormMenuDelegateCommand<LocationContacts>(
                ReportTypeEnum.LocationContactsList, UMSActivity.LocationContactsListReport);
            _LocationVacantListCommand = new ReportFormMenuDelegateCommand<LocationVacantList>(
                ReportTypeEnum.LocationVacantList, UMSActivity.LocationVacantListReport);
            _MailingLabelsCommand = new ReportFormMenuDelegateCommand<CustomerMailingLabels>(
                ReportTypeEnum.MailingLabels, UMSActivity.MailingLabelsReport);
            _MultipleFixedItemListCommand = new ReportFormMenuDelegateCommand<MFItemList>(
                ReportTypeEnum.MultipleFixedItemList, UMSActivity.MultipleFixedItemListReport);
            // The ReportTypeEnum member here is MultiplePropertyGroupList, while the report type
            // and activity use the MultiplePropertyGrouping name.
            _MultiplePropertyGroupingListCommand = new ReportFormMenuDelegateCommand<MultiplePropertyGrouping>(
                ReportTypeEnum.MultiplePropertyGroupList, UMSActivity.MultiplePropertyGroupingReport);
            _RateCodeListCommand = new ReportFormMenuDelegateCommand<RateCodeList>(
                ReportTypeEnum.RateCodeList, UMSActivity.RateCodeListReport);
            _ServiceOrderListCommand = new ReportFormMenuDelegateCommand<WorkOrderList>(
                ReportTypeEnum.WorkOrderList, UMSActivity.WorkOrderListReport);
            _BankListCommand = new ReportFormMenuDelegateCommand<BankList>(
                ReportTypeEnum.BankList, UMSActivity.BankListReport);
            _AutoPaymentCommand = new ReportFormMenuDelegateCommand<AutoPaymentReport>(
                ReportTypeEnum.AutoPaymentList, UMSActivity.AutoPaymentReport);
            _ResidentEBillRecurringListCommand = new ReportFormMenuDelegateCommand<ResidentEBillRecurringList>(
                ReportTypeEnum.ResidentEBillRecurringList, UMSActivity.ResidentEBillRecurringListReport);
            _GLChartOfAccountsListCommand = new ReportFormMenuDelegateCommand<GLChartOfAccountsList>(
                ReportTypeEnum.GLChartOfAccountsList, UMSActivity.GLChartOfAccountsListReport);
            // The ReportTypeEnum member for this command is GLGroupCodeList. Its activity,
            // GLCodeGroupReport, has the same name as the report type argument.
            _GLCodeGroupListCommand = new ReportFormMenuDelegateCommand<GLCodeGroupReport>(
                ReportTypeEnum.GLGroupCodeList, UMSActivity.GLCodeGroupReport);
            _GLCodeAssignmentListCommand = new ReportFormMenuDelegateCommand<GLCodeAssignmentsReport>(
                ReportTypeEnum.GLCodeAssignmentsList, UMSActivity.GLCodeAssignmentsReport);
            _MissingServicesListCommand = new ReportFormMenuDelegateCommand<MissingServiceList>(
                ReportTypeEnum.MissingServicesList, UMSActivity.MissingServicesReport);
            // This command and the next three use UMSActivity members named like the report itself
            // (SpecialConditionList, DeletedPaymentList, RefundList, RebateReport) rather than the
            // ...Report pattern used above.
            _SpecialConditionListCommand = new ReportFormMenuDelegateCommand<SpecialConditionList>(
                ReportTypeEnum.SpecialConditionsList, UMSActivity.SpecialConditionList);
            _DeletedPaymentListCommand = new ReportFormMenuDelegateCommand<DeletedPaymentList>(
                ReportTypeEnum.DeletedPaymentList, UMSActivity.DeletedPaymentList);
            _RefundListCommand = new ReportFormMenuDelegateCommand<RefundList>(
                ReportTypeEnum.RefundList, UMSActivity.RefundList);
            _RebateListReportCommand = new ReportFormMenuDelegateCommand<RebateListReport>(
                ReportTypeEnum.RebateReport, UMSActivity.RebateReport);
            _InventoryListCommand = new ReportFormMenuDelegateCommand<InventoryList>(
                ReportTypeEnum.InventoryList, UMSActivity.InventoryListReport);
            _AccountInactivityCommand = new ReportFormMenuDelegateCommand<AccountInactivity>(
                ReportTypeEnum.AccountInactivity, UMSActivity.AccountInactivityListReport);
            _CYLAVELUserListCommand = new ReportFormMenuDelegateCommand<CYLAVELUserList>(
                ReportTypeEnum.CYLAVELUserList, UMSActivity.CYLAVELUserListReport);

            // Only an Execute handler is attached to this command. No CanExecute handler is
            // subscribed in this class.
            _CommunicationPreferencesReportCommand = new AdvancedMenuDelegateCommand(UMSActivity.CommunicationPreferences);
            _CommunicationPreferencesReportCommand.Execute += CommunicationPreferencesReportCommand_Execute;
        }

        /// <summary>
        /// The handler ignores its sender and event data and calls the static Show on
        /// CommunicationPreferencesReportController. The full namespace is written out because
        /// NORDABEX.UMS.Client.Controllers.Reports is not among the using directives.
        /// </summary>
        private void CommunicationPreferencesReportCommand_Execute(object sender, EventArgs<object> e)
        {
            NORDABEX.UMS.Client.Controllers.Reports.CommunicationPreferencesReportController.Show();
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// The handler ignores its arguments and opens the customer contact wizard through its
        /// controller. It passes the same UMSActivity.WizardCustomerContact value that the command
        /// was constructed with, so the activity the wizard is shown with matches the activity the
        /// command was built for.
        /// </summary>
        private void _CustomerContactWizardCommand_Execute(object sender, EventArgs<object> e)
        {
            CustomerContactWizardController.Show(UMSActivity.WizardCustomerContact);
        }

        /// <summary>
        /// The handler sets e.CanExecute to the result of AccessHelper.CanDelete for the wizard
        /// activity. The EmergencyContactList entry therefore runs only when that check returns
        /// true for UMSActivity.WizardCustomerContact.
        /// </summary>
        private void _CustomerContactWizardCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            e.CanExecute = AccessHelper.CanDelete(UMSActivity.WizardCustomerContact);
        }

        #endregion
    }
}
