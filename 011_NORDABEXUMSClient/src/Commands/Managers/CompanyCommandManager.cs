/*
 * Builds the menu commands for company-level setup screens and offers them through MEF as an
 * IUmsCommandManager. The constructor creates one readonly command object per public property and
 * wires it up. StandardFormMenuDelegateCommand<T> instances get only a form type and a
 * UMSActivity. AdvancedMenuDelegateCommand instances get an Execute handler that calls a
 * controller's static Show. A few commands also get VerifyLicense or CanExecute handlers, which
 * read license flags from the event args or the company selection from AccessManager. The ICommand
 * properties, each tagged with a MenuItemEntryType value, return those fields, and the override at
 * the end re-raises CanExecuteChanged on the one command whose availability depends on the company
 * selection.
 */
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Forms;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.Controllers.Admin;
using NORDABEX.UMS.Client.Common.Forms.Company;
using NORDABEX.UMS.Client.Controllers.Admin;
using NORDABEX.UMS.Client.Common.Controllers.Companies;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Controllers.Common;
using NORDABEX.UMS.Client.Controllers.Deposits;
using NORDABEX.UMS.Client.Forms.Rates;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Controllers.Portal;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.ServiceOrders;
using NORDABEX.UMS.Client.Controllers.Reports;
using NORDABEX.UMS.Client.Controllers.PhoneTypes;
using NORDABEX.UMS.Client.Forms.CodeLibrary;



namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// The MEF Export attribute registers this class under the IUmsCommandManager contract, so a
    /// container importing that contract can build it through the public parameterless constructor,
    /// the only constructor declared here.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class CompanyCommandManager : CommandManagerBase
    {
        #region Variables
        /// <summary>
        /// Every field is readonly and assigned once in the constructor, so each command object and
        /// the handlers subscribed to it live as long as this manager. The declared type tells how
        /// a command runs: AdvancedMenuDelegateCommand fields get an Execute handler,
        /// StandardFormMenuDelegateCommand&lt;T&gt; fields carry a form type instead, and
        /// AdminFormMenuDelegateCommand&lt;T&gt; is used only for document types.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _setupUsageVarianceCommand;
        private readonly StandardFormMenuDelegateCommand<SetupTaxCodes> _SetupTaxCodesCommand;
        private readonly StandardFormMenuDelegateCommand<SetupPenaltyInterestShutoffCodes> _SetupDelinquencyCommand;
        private readonly AdvancedMenuDelegateCommand _SetupDepositCommand;
        private readonly StandardFormMenuDelegateCommand<SetupDiscount> _SetupPaymentDiscountCommand;
        private readonly AdvancedMenuDelegateCommand _SetupRecurringItemsCommand;
        private readonly StandardFormMenuDelegateCommand<SetupLienCodes> _SetupLienCodesCommand;
        private readonly StandardFormMenuDelegateCommand<SetupPaymentPlan> _SetupPaymentPlanCommand;
        private readonly StandardFormMenuDelegateCommand<SetupPayOffOrder> _SetupPayoffOrderCommand;
        private readonly StandardFormMenuDelegateCommand<SetupUsageFactorType> _SetupUsageFactorTypeCommand;
        private readonly StandardFormMenuDelegateCommand<SetupUsageFactor> _SetupUsageFactorCommand;
        private readonly StandardFormMenuDelegateCommand<SetupRate> _SetupRatesCommand;
        private readonly StandardFormMenuDelegateCommand<SetupNSFFee> _SetupNSFCodeCommand;
        private readonly StandardFormMenuDelegateCommand<SetupMiscFee> _SetupMiscFeeCommand;
        private readonly StandardFormMenuDelegateCommand<SetupCollectionCode> _SetupCollectionCodeCommand;
        private readonly StandardFormMenuDelegateCommand<SetupConvenienceFee> _SetupServiceFeeCommand;
        private readonly StandardFormMenuDelegateCommand<SetupDailyAvgTemp> _SetupAverageTemperatureCommand;
        private readonly StandardFormMenuDelegateCommand<SetupCompanyNotes> _SetupNotesCommand;
        private readonly AdminFormMenuDelegateCommand<SetupDocumentType> _SetupDocumentTypesCommand;
        private readonly StandardFormMenuDelegateCommand<SetupPreferredDate> _SetupPreferredDatesCommand;
        private readonly AdvancedMenuDelegateCommand _SetupACHCommand;
        private readonly StandardFormMenuDelegateCommand<SetupMessageTemplate> _MessageTemplateCommand;
        private readonly StandardFormMenuDelegateCommand<ManageBroadcasts> _ManageBroadcastsCommand;
        private readonly StandardFormMenuDelegateCommand<AMSCallStatusList> _AMSCallStatusListCommand;
        private readonly AdvancedMenuDelegateCommand _ConfigureStatementsCommand;
        private readonly StandardFormMenuDelegateCommand<PostingDateRange> _PostingDateRangeCommand;
        private readonly AdvancedMenuDelegateCommand _SetupDeferredChargeCommand;
        private readonly StandardFormMenuDelegateCommand<ReadingExceptionSuppression> _ReadingExceptionSuppressionCommand;
        private readonly StandardFormMenuDelegateCommand<SetupSpecialConditions> _SetupSpecialConditionsCommand;
        private readonly AdvancedMenuDelegateCommand _SetupChallengeQuestionCommand;
        private readonly StandardFormMenuDelegateCommand<SetupCompanyStockOptions> _SetupCompanyStockOptionsCommand;
        private readonly AdvancedMenuDelegateCommand _SetupInventoryItemTypeCommand;
        private readonly AdvancedMenuDelegateCommand _setupMeterSizeCommand;
        private readonly AdvancedMenuDelegateCommand _setupReadMeasurementTypeCommand;
        private readonly AdvancedMenuDelegateCommand _setupManufacturerCommand;
        private readonly AdvancedMenuDelegateCommand setupInventoryModelCommand;
        private readonly StandardFormMenuDelegateCommand<TwilioSMSMessagingReport> _MobileMessagingReportCommand;
        private readonly AdvancedMenuDelegateCommand _PortalConfigurationCommand;
        private readonly AdvancedMenuDelegateCommand _setupFormulaCommand;
        private readonly AdvancedMenuDelegateCommand _SetupVariablesCommand;
        private readonly AdvancedMenuDelegateCommand _ConfigureEbillCommand;
        private readonly AdvancedMenuDelegateCommand _SetupHazardLevelCommand;
        private readonly AdvancedMenuDelegateCommand _SetupIsolationConditionCommand;
        private readonly AdvancedMenuDelegateCommand _SetupPhoneTypeCommand;
        private readonly AdvancedMenuDelegateCommand _SetupServiceOrderProvidersCommand;
        private readonly AdvancedMenuDelegateCommand _setupUserReportsCommand;
        private readonly AdvancedMenuDelegateCommand _configureEsriCommand;

        #endregion

        #region Properties/Indexers


        /// <summary>
        /// Gets the command for performing the Setup Usage Variance action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationUserAccountsUsageVariance)]
        public ICommand SetupUsageVarianceCommand
        {
            // Returns the AdvancedMenuDelegateCommand built for UMSActivity.SetupUsageVariance;
            // its Execute handler calls SetupUsageVarianceController.Show with no arguments.
            get
            {
                return _setupUsageVarianceCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Tax Codes action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoTaxCodes)]
        public ICommand SetupTaxCodesCommand
        {
            // Returns a StandardFormMenuDelegateCommand typed on the SetupTaxCodes form. No
            // handler is attached to it in this class, so what it does when run is left to that
            // command type, working from the form type and the activity.
            get
            {
                return _SetupTaxCodesCommand;
            }
        }


        /// <summary>
        ///   Gets the command for performing the Setup Late/Interest/Shutoff Codes action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoPenaltyInterests)]
        public ICommand SetupDelinquencyCommand
        {
            // The backing command is typed on the SetupPenaltyInterestShutoffCodes form but
            // created with UMSActivity.SetupPenaltyInterestCodes, so the form name, activity name
            // and property name all differ when tracing this entry.
            get
            {
                return _SetupDelinquencyCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Deposit action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoRefundableDeposits)]
        public ICommand SetupDepositCommand
        {
            // Returns an AdvancedMenuDelegateCommand created for UMSActivity.SetupDepositCodes;
            // its handler calls SetupDepositCodeController.Show() without passing that activity
            // along.
            get
            {
                return _SetupDepositCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Payment Discounts action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoPaymentDiscounts)]
        public ICommand SetupPaymentDiscountCommand
        {
            // Backed by a command typed on the SetupDiscount form and created with
            // UMSActivity.SetupDiscounts; no extra handlers are attached.
            get
            {
                return _SetupPaymentDiscountCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Recurring Items action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoRecurringItems)]
        public ICommand SetupRecurringItemsCommand
        {
            // Its Execute handler passes UMSActivity.SetupRecurringItems to the controller, the
            // same activity the command itself was created with.
            get
            {
                return _SetupRecurringItemsCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Lien Codes action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoLienCodes)]
        public ICommand SetupLienCodesCommand
        {
            // Plain form command on SetupLienCodes with UMSActivity.SetupLienCodes; no license or
            // CanExecute handler is attached.
            get
            {
                return _SetupLienCodesCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Payment Plan action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoPaymentPlans)]
        public ICommand SetupPaymentPlanCommand
        {
            // Form command on SetupPaymentPlan, created with the plural activity
            // UMSActivity.SetupPaymentPlans.
            get
            {
                return _SetupPaymentPlanCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Payoff Order action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoPayoffPriorities)]
        public ICommand SetupPayoffOrderCommand
        {
            // Form command typed on SetupPayOffOrder with UMSActivity.SetupPayOffOrder; the
            // property and field spell it "Payoff", the form and activity "PayOff".
            get
            {
                return _SetupPayoffOrderCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Usage Factor Type action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsCalcMetSetupFactorTypes)]
        public ICommand SetupUsageFactorTypeCommand
        {
            // Form command on SetupUsageFactorType; it is separate from the usage factor command
            // below, and each has its own activity and menu entry.
            get
            {
                return _SetupUsageFactorTypeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Usage Factors action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsCalcMetSetupFactors)]
        public ICommand SetupUsageFactorCommand
        {
            // Form command on SetupUsageFactor with UMSActivity.SetupUsageFactor.
            get
            {
                return _SetupUsageFactorCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Rates action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTRates)]
        public ICommand SetupRatesCommand
        {
            // Form command typed on SetupRate and created with UMSActivity.SetupRates.
            get
            {
                return _SetupRatesCommand;
            }
        }


        /// <summary>
        ///   Gets the command for performing the Setup NSF Code action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoNSFFees)]
        public ICommand SetupNSFCodeCommand
        {
            // The field is named for NSF codes, but the command is typed on the SetupNSFFee form
            // with UMSActivity.SetupNSFCodes.
            get
            {
                return _SetupNSFCodeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Misc Fee action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoMiscFees)]
        public ICommand SetupMiscFeeCommand
        {
            // Form command on SetupMiscFee with UMSActivity.SetupMiscFees.
            get
            {
                return _SetupMiscFeeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Collection Code action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoCollectionFees)]
        public ICommand SetupCollectionCodeCommand
        {
            // Form command on SetupCollectionCode; its menu entry value is
            // ROOTAccountsInfoCollectionFees.
            get
            {
                return _SetupCollectionCodeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Service Fee action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoConvenienceFees)]
        public ICommand SetupServiceFeeCommand
        {
            // The property says service fee, but the backing command is typed on
            // SetupConvenienceFee with UMSActivity.SetupConvenienceFees, which matches its
            // ConvenienceFees menu entry.
            get
            {
                return _SetupServiceFeeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Average Temperature action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoDailyAverageTemperature)]
        public ICommand SetupAverageTemperatureCommand
        {
            // Form command on SetupDailyAvgTemp, created with UMSActivity.SetupAveTemperature.
            get
            {
                return _SetupAverageTemperatureCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Notes action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoCompanyNotes)]
        public ICommand SetupNotesCommand
        {
            // Form command on SetupCompanyNotes with UMSActivity.SetupCompanyNotes.
            get
            {
                return _SetupNotesCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Document Types action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationOptionsDocumentTypes)]
        public ICommand SetupDocumentTypesCommand
        {
            // The only AdminFormMenuDelegateCommand here and the only command with a CanExecute
            // handler: it reports executable only while AccessManager.IsCompanySelected is true,
            // and OnIsCompanySelectedChanged raises CanExecuteChanged so the menu re-reads that
            // state.
            get
            {
                return _SetupDocumentTypesCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Preferred Date action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoPreferredDates)]
        public ICommand SetupPreferredDatesCommand
        {
            // Form command typed on SetupPreferredDate but created with
            // UMSActivity.SetupBillDates.
            get
            {
                return _SetupPreferredDatesCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup ACH action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoPaymentDraftConfiguration)]
        public ICommand SetupACHCommand
        {
            // Advanced command whose Execute handler calls SetupACHController.Show with
            // UMSActivity.SetupPaymentDraftConfiguration, the activity it was created with.
            get
            {
                return _SetupACHCommand;
            }
        }

        /// <summary>
        /// Backed by the only command in this class built with a second argument,
        /// AccessPermission.View, which goes to the StandardFormMenuDelegateCommand constructor
        /// together with the activity.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationOptionsEmailSMSTemplate)]
        public ICommand MessageTemplateCommand
        {
            get
            {
                return _MessageTemplateCommand;
            }
        }

        /// <summary>
        /// Backed by a form command gated by AMS_VerifyLicense, so its license check passes only
        /// when the manager in the event args reports IsAMSInterfaceLicensed.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationOptionsFieldAgentManageBroadcasts)]
        public ICommand ManageBroadcastsCommand
        {
            get
            {
                return _ManageBroadcastsCommand;
            }
        }

        /// <summary>
        /// Shares AMS_VerifyLicense with the broadcasts command, so both entries follow the same
        /// single license flag.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTReports_AccountsInfoFieldAgentContactHistory)]
        public ICommand AMSCallStatusListCommand
        {
            get
            {
                return _AMSCallStatusListCommand;
            }
        }

        /// <summary>
        /// Its Execute handler reaches ConfigureStatementsController through the partly qualified
        /// path Forms.Wizards.ConfigureStatements, which C# resolves against the enclosing
        /// namespaces because no using directive imports it.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConfigurationConfigureStatements)]
        public ICommand ConfigureStatementsCommand
        {
            get
            {
                return _ConfigureStatementsCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Posting Date Range action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoPostingDateRange)]
        public ICommand PostingDateRangeCommand
        {
            // Form command on PostingDateRange, created with UMSActivity.SetupPostingDateRange.
            get
            {
                return _PostingDateRangeCommand;
            }
        }

        /// <summary>
        /// Advanced command whose handler passes UMSActivity.SetupDeferredCharges to
        /// SetupDeferredChargeController.Show.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoDeferredCharges)]
        public ICommand SetupDeferredChargeCommand
        {
            get
            {
                return _SetupDeferredChargeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Reading Exception Suppression Setup action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTAccountsInfoReadingExceptionSuppression)]
        public ICommand ReadingExceptionSuppressionCommand
        {
            // Form command on ReadingExceptionSuppression with an activity of the same name.
            get
            {
                return _ReadingExceptionSuppressionCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Special Condition Setup action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationSpecialConditions)]
        public ICommand SetupSpecialConditionsCommand
        {
            // Form command on SetupSpecialConditions with UMSActivity.SetupSpecialConditions.
            get
            {
                return _SetupSpecialConditionsCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Challenge Question Setup action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConfigurationOptionsChallengeQuestions)]
        public ICommand SetupChallengeQuestionCommand
        {
            // This command has both an Execute handler, which passes
            // UMSActivity.SetupChallengeQuestion to its controller, and a VerifyLicense handler
            // tied to IsChallengeQuestionsLicensed.
            get
            {
                return _SetupChallengeQuestionCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Stock Setup action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationOptionsStock)]
        public ICommand SetupCompanyStockOptionsCommand
        {
            // Form command gated by a VerifyLicense handler that reads IsStockModuleLicensed from
            // the event args' manager.
            get
            {
                return _SetupCompanyStockOptionsCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Portal Configuration action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConfigurationConfigurePortal)]
        public ICommand PortalConfigurationCommand
        {
            // Advanced command whose handler calls PortalConfigurationController.Show() with no
            // activity argument.
            get
            {
                return _PortalConfigurationCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Inventory Item Type Setup action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationInventoryItemType)]
        public ICommand SetupInventoryItemTypeCommand
        {
            // Advanced command; its handler calls SetupInventoryItemTypeController.Show().
            get
            {
                return _SetupInventoryItemTypeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Meter Size action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationMeterSize)]
        public ICommand SetupMeterSizeCommand
        {
            // Advanced command; its handler calls SetupMeterSizeController.Show().
            get
            {
                return _setupMeterSizeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup reading Measurement Type action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationReadMeasurementType)]
        public ICommand SetupReadMeasurementTypeCommand
        {
            // Advanced command; its handler calls SetupReadMeasurementTypeController.Show().
            get
            {
                return _setupReadMeasurementTypeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Manufacturer action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationManufacturer)]
        public ICommand SetupManufacturerCommand
        {
            // Advanced command; its handler calls SetupManufacturerController.Show().
            get
            {
                return _setupManufacturerCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the SetupInventoryModel action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationInventoryModel)]
        public ICommand SetupInventoryModelCommand
        {
            // Returns setupInventoryModelCommand, the one field without a leading underscore; its
            // handler calls SetupInventoryModelController.Show().
            get
            {
                return setupInventoryModelCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the SetupFormula action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsFormulasDefinitionFormula)]
        public ICommand SetupFormulaCommand
        {
            // Advanced command; its handler calls SetupFormulaController.Show().
            get
            {
                return _setupFormulaCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Variables action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsFormulasDefinitionVariables)]
        public ICommand SetupVariablesCommand
        {
            // Advanced command; its handler calls SetupVariablesController.Show().
            get
            {
                return _SetupVariablesCommand;
            }
        }

        /// <summary>
        /// Backed by a form command typed on TwilioSMSMessagingReport whose license check needs two
        /// flags at once, as described at MobileMessaging_VerifyLicense.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsFieldAgentManageSMS)]
        public ICommand MobileMessagingReportCommand
        {
            get
            {
                return _MobileMessagingReportCommand;
            }
        }

        /// <summary>
        /// The property is spelled ConfigureEbillCOmmand, so anything that looks it up by name has
        /// to use that exact spelling. It returns _ConfigureEbillCommand, whose handler calls
        /// ConfigureEbillController.Show().
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationOptions)]
        public ICommand ConfigureEbillCOmmand
        {
            get
            {
                return _ConfigureEbillCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup HazardLevel action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationHazardLevel)]
        public ICommand SetupHazardLevelCommand
        {
            // Advanced command; its handler calls SetupHazardLevelController.Show().
            get
            {
                return _SetupHazardLevelCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup IsolationCondition action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationIsolationCondition)]
        public ICommand SetupIsolationConditionCommand
        {
            // Advanced command; its handler calls SetupIsolationConditionController.Show().
            get
            {
                return _SetupIsolationConditionCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup Phone Types action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.PhoneTypes)]
        public ICommand SetupPhoneTypesCommand
        {
            // The plural property SetupPhoneTypesCommand returns the singular field
            // _SetupPhoneTypeCommand, whose handler calls SetupPhoneTypesController.Show().
            get
            {
                return _SetupPhoneTypeCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup ServiceOrderProvider action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTCompanyServiceOrderProviders)]
        public ICommand SetupServiceOrderProvidersCommand
        {
            // The only command created with a ShowWindowStyle, Modal, passed as the second
            // constructor argument; its handler calls
            // SetupServiceOrderProviderConfigurationsController.Show().
            get
            {
                return _SetupServiceOrderProvidersCommand;
            }
        }

        /// <summary>
        ///   Gets the command for performing the Setup User Reports action.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ROOTConnectionsConfigurationSetupUserReports)]
        public ICommand SetupUserReportsCommand
        {
            // Advanced command; its handler calls SetupUserReportsController.Show().
            get
            {
                return _setupUserReportsCommand;
            }
        }

        /// <summary>
        /// The property name ConfigureEsri has no Command suffix, unlike its neighbours; it returns
        /// _configureEsriCommand, whose handler calls EsriConfigurationController.Show().
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ConfigureEsriIntegration)]
        public ICommand ConfigureEsri
        {
            get
            {
                return _configureEsriCommand;
            }
        }


        #endregion


        #region Constructor

        /// <summary>
        /// Creates every command and subscribes its handlers in one pass. The handlers are instance
        /// methods, and C# field initializers cannot reference instance members, so the wiring has
        /// to happen here. Each block touches only its own field, so the order of the blocks does
        /// not matter.
        /// </summary>
        public CompanyCommandManager()
        {

            // Advanced pattern: construct with the UMSActivity, then subscribe an Execute handler.
            // In this class that handler is the only path from the command to its controller.
            _setupUsageVarianceCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupUsageVariance);
            _setupUsageVarianceCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupUsageVarianceCommand_Execute);

            // Form pattern: only the form type, as the generic argument, and the activity are
            // supplied. Nothing more is attached unless the entry needs a license check.
            _SetupTaxCodesCommand = new StandardFormMenuDelegateCommand<SetupTaxCodes>(UMSActivity.SetupTaxCodes);

            _SetupDelinquencyCommand = new StandardFormMenuDelegateCommand<SetupPenaltyInterestShutoffCodes>(UMSActivity.SetupPenaltyInterestCodes);

            _SetupDepositCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupDepositCodes);
            _SetupDepositCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_SetupDepositCommand_Execute);

            _SetupPaymentDiscountCommand = new StandardFormMenuDelegateCommand<SetupDiscount>(UMSActivity.SetupDiscounts);

            _SetupRecurringItemsCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupRecurringItems);
            _SetupRecurringItemsCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupRecurringItemsCommand_Execute);

            _SetupLienCodesCommand = new StandardFormMenuDelegateCommand<SetupLienCodes>(UMSActivity.SetupLienCodes);

            _SetupPaymentPlanCommand = new StandardFormMenuDelegateCommand<SetupPaymentPlan>(UMSActivity.SetupPaymentPlans);

            _SetupPayoffOrderCommand = new StandardFormMenuDelegateCommand<SetupPayOffOrder>(UMSActivity.SetupPayOffOrder);

            _SetupUsageFactorTypeCommand = new StandardFormMenuDelegateCommand<SetupUsageFactorType>(UMSActivity.SetupUsageFactorType);

            _SetupUsageFactorCommand = new StandardFormMenuDelegateCommand<SetupUsageFactor>(UMSActivity.SetupUsageFactor);

            _SetupRatesCommand = new StandardFormMenuDelegateCommand<SetupRate>(UMSActivity.SetupRates);

            _SetupNSFCodeCommand = new StandardFormMenuDelegateCommand<SetupNSFFee>(UMSActivity.SetupNSFCodes);

            _SetupMiscFeeCommand = new StandardFormMenuDelegateCommand<SetupMiscFee>(UMSActivity.SetupMiscFees);

            _SetupCollectionCodeCommand = new StandardFormMenuDelegateCommand<SetupCollectionCode>(UMSActivity.SetupCollectionCode);
            
            _SetupServiceFeeCommand = new StandardFormMenuDelegateCommand<SetupConvenienceFee>(UMSActivity.SetupConvenienceFees);

            _SetupAverageTemperatureCommand = new StandardFormMenuDelegateCommand<SetupDailyAvgTemp>(UMSActivity.SetupAveTemperature);

            _SetupNotesCommand = new StandardFormMenuDelegateCommand<SetupCompanyNotes>(UMSActivity.SetupCompanyNotes);

            _SetupDocumentTypesCommand = new AdminFormMenuDelegateCommand<SetupDocumentType>(UMSActivity.SetupDocumentType);
            // The CanExecute result comes from AccessManager each time this handler runs, so it
            // reflects the selection at that moment; OnIsCompanySelectedChanged prompts the
            // re-check.
            _SetupDocumentTypesCommand.CanExecute += new EventHandler<SDK.Common.CanExecuteEventArgs<object>>(IsCompanySelected_CanExecute);

            _SetupPreferredDatesCommand = new StandardFormMenuDelegateCommand<SetupPreferredDate>(UMSActivity.SetupBillDates);

            _SetupACHCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupPaymentDraftConfiguration);
            _SetupACHCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupACHCommand_Execute);

            // AccessPermission.View is passed only here; every other form command uses the
            // one-argument constructor.
            _MessageTemplateCommand = new StandardFormMenuDelegateCommand<SetupMessageTemplate>(UMSActivity.SetupMessageTemplate, AccessPermission.View);

            _ManageBroadcastsCommand = new StandardFormMenuDelegateCommand<ManageBroadcasts>(UMSActivity.ManageBroadcasts);
            // This command and the call status list below share AMS_VerifyLicense, so turning that
            // one flag off affects both.
            _ManageBroadcastsCommand.VerifyLicense += new EventHandler<VerifyLicenseEventArgs>(AMS_VerifyLicense);

            _AMSCallStatusListCommand = new StandardFormMenuDelegateCommand<AMSCallStatusList>(UMSActivity.AMSCallStatusList);
            _AMSCallStatusListCommand.VerifyLicense += new EventHandler<VerifyLicenseEventArgs>(AMS_VerifyLicense);

            _MobileMessagingReportCommand = new StandardFormMenuDelegateCommand<TwilioSMSMessagingReport>(UMSActivity.TwilioSMSMessagingReport);
            // Method-group subscription, with the same effect as the explicit new
            // EventHandler<...> form used on the other lines.
            _MobileMessagingReportCommand.VerifyLicense += MobileMessaging_VerifyLicense;

            _ConfigureStatementsCommand = new AdvancedMenuDelegateCommand(UMSActivity.ConfigureStatements);
            _ConfigureStatementsCommand.Execute += ConfigureStatementsCommand_Execute;

            _PostingDateRangeCommand = new StandardFormMenuDelegateCommand<PostingDateRange>(UMSActivity.SetupPostingDateRange);

            _SetupDeferredChargeCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupDeferredCharges);
            _SetupDeferredChargeCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupDeferredChargeCommand_Execute);

            _ReadingExceptionSuppressionCommand = new StandardFormMenuDelegateCommand<ReadingExceptionSuppression>(UMSActivity.ReadingExceptionSuppression);

            _SetupSpecialConditionsCommand = new StandardFormMenuDelegateCommand<SetupSpecialConditions>(UMSActivity.SetupSpecialConditions);

            _SetupChallengeQuestionCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupChallengeQuestion);
            _SetupChallengeQuestionCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupChallengeQuestionCommand_Execute);
            // A single command can carry both an Execute and a VerifyLicense subscription; this is
            // the only advanced command here with a license check.
            _SetupChallengeQuestionCommand.VerifyLicense += new EventHandler<VerifyLicenseEventArgs>(SetupChallengeQuestionCommand_VerifyLicense);

            _SetupCompanyStockOptionsCommand = new StandardFormMenuDelegateCommand<SetupCompanyStockOptions>(UMSActivity.SetupCompanyStockOptions);
            // The stock options form command gets a license check but no Execute handler, in line
            // with the other form commands.
            _SetupCompanyStockOptionsCommand.VerifyLicense += _SetupCompanyStockOptionsCommand_VerifyLicense;

            _PortalConfigurationCommand = new AdvancedMenuDelegateCommand(UMSActivity.PortalConfiguration);
            _PortalConfigurationCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_PortalConfigurationCommand_Execute);

            _SetupInventoryItemTypeCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupInventoryItemType); ;
            _SetupInventoryItemTypeCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupInventoryItemTypeCommand_Execute);

            _setupMeterSizeCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupMeterSize);
            _setupMeterSizeCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupMeterSizeCommand_Execute);

            _setupReadMeasurementTypeCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupReadMeasurementType); ;
            _setupReadMeasurementTypeCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupReadMeasurementTypeCommand_Execute);

            _setupManufacturerCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupManufacturer); ;
            _setupManufacturerCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupManufacturerCommand_Execute);

            setupInventoryModelCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupInventoryModel);
            setupInventoryModelCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupInventoryModelCommand_Execute);

            _setupFormulaCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupFormula);
            _setupFormulaCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_setupFormulaCommand_Execute);

            _SetupVariablesCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupVariables);
            _SetupVariablesCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(SetupVariablesCommand_Execute);

            _ConfigureEbillCommand = new AdvancedMenuDelegateCommand(UMSActivity.ConfigureEbill);
            _ConfigureEbillCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(ConfigureEbillCommand_Execute);

            _SetupHazardLevelCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupHazardLevel);
            _SetupHazardLevelCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_SetupHazardLevelCommand_Execute);

            _SetupIsolationConditionCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupIsolationCondition);
            _SetupIsolationConditionCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_SetupIsolationConditionCommand_Execute);

            _SetupPhoneTypeCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupPhoneTypes);
            _SetupPhoneTypeCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_SetupPhoneTypeCommand_Execute);

            // ShowWindowStyle.Modal is the second constructor argument here; the other advanced
            // commands are built with the activity alone.
            _SetupServiceOrderProvidersCommand = new AdvancedMenuDelegateCommand(UMSActivity.ServiceOrderProviders, ShowWindowStyle.Modal);
            _SetupServiceOrderProvidersCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_SetupServiceOrderProvidersCommand_Execute);
            
            _setupUserReportsCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupUserReports);
            _setupUserReportsCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(_SetupUserReportsCommand_Execute);

            _configureEsriCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupPaymentDraftConfiguration);
            _configureEsriCommand.Execute += new EventHandler<SDK.Common.EventArgs<object>>(ConfigureEsriCommand_Execute);

        }

        #endregion

        /// <summary>
        /// Copies the AMS interface flag from the manager in the event args into IsValid. The
        /// method keeps no state, so it can serve both commands it is attached to.
        /// </summary>
        private void AMS_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            e.IsValid = e.Manager.IsAMSInterfaceLicensed;
        }

        /// <summary>
        /// Both licenses are required: with mobile messaging licensed but the AMS interface not,
        /// true &amp;&amp; false leaves IsValid false.
        /// </summary>
        private void MobileMessaging_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            e.IsValid = e.Manager.IsMobileMessagingServiceLicensed && e.Manager.IsAMSInterfaceLicensed;
        }

        /// <summary>
        /// Puts AccessManager.IsCompanySelected into CanExecute each time it runs; the document
        /// types command is the only one subscribed to it.
        /// </summary>
        private void IsCompanySelected_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
        {
            e.CanExecute = AccessManager.IsCompanySelected;
        }

        void SetupRecurringItemsCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Passes the same activity the command was built with. The handlers further down call
            // Show with no arguments instead.
            SetupRecurringItemsController.Show(UMSActivity.SetupRecurringItems);
        }

        void SetupACHCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // The activity passed here matches the one given to _SetupACHCommand in the
            // constructor.
            SetupACHController.Show(UMSActivity.SetupPaymentDraftConfiguration);
        }

        private void ConfigureStatementsCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Fully qualified through the Forms.Wizards namespace, since that namespace is not
            // imported at the top of the file.
            Forms.Wizards.ConfigureStatements.ConfigureStatementsController.Show(UMSActivity.ConfigureStatements);
        }

        private void SetupDeferredChargeCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Passes UMSActivity.SetupDeferredCharges, the same activity
            // _SetupDeferredChargeCommand was created with.
            SetupDeferredChargeController.Show(UMSActivity.SetupDeferredCharges);
        }

        private void SetupChallengeQuestionCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Passes the command's own activity, UMSActivity.SetupChallengeQuestion, to the
            // controller.
            SetupChallengeQuestionController.Show(UMSActivity.SetupChallengeQuestion);
        }

        private void SetupChallengeQuestionCommand_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // Reads only IsChallengeQuestionsLicensed; the AMS interface flag plays no part here.
            e.IsValid = e.Manager.IsChallengeQuestionsLicensed;
        }

        private void _SetupCompanyStockOptionsCommand_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // IsValid follows IsStockModuleLicensed alone.
            e.IsValid = e.Manager.IsStockModuleLicensed;
        }

        private void _SetupDepositCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // From here down, each Execute handler calls a static parameterless Show. No Execute
            // handler in this class reads sender or e, so any command parameter carried in the
            // event args is dropped before reaching the controller.
            SetupDepositCodeController.Show();
        }

        private void _PortalConfigurationCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Show() gets no activity, unlike the handlers above that pass one in.
            PortalConfigurationController.Show();
        }

        private void SetupInventoryItemTypeCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Called with no arguments, like the neighbouring inventory handlers.
            SetupInventoryItemTypeController.Show();
        }

        private void SetupMeterSizeCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupMeterSizeController.Show();
        }

        private void SetupReadMeasurementTypeCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupReadMeasurementTypeController.Show();
        }

        private void SetupManufacturerCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupManufacturerController.Show();
        }
        
        private void SetupInventoryModelCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupInventoryModelController.Show();
        }

        private void _setupFormulaCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupFormulaController.Show();
        }

        private void _SetupHazardLevelCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupHazardLevelController.Show();
        }

        private void _SetupIsolationConditionCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupIsolationConditionController.Show();
        }

        private void SetupVariablesCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupVariablesController.Show();
        }

        private void ConfigureEbillCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            ConfigureEbillController.Show();
        }

        private void _SetupPhoneTypeCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupPhoneTypesController.Show();
        }

        private void _SetupServiceOrderProvidersCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // The controller name adds "Configurations" to the command name; this is the handler
            // subscribed to the modal command.
            SetupServiceOrderProviderConfigurationsController.Show();
        }

        private void SetupUsageVarianceCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Subscribed first in the constructor, although it is declared near the end.
            SetupUsageVarianceController.Show();
        }

        private void _SetupUserReportsCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            SetupUserReportsController.Show();
        }

        private void ConfigureEsriCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
        {
            // Handler for _configureEsriCommand; like the others it ignores its arguments.
            EsriConfigurationController.Show();
        }
        #region Events

        /// <summary>
        /// Runs the base behaviour first, then raises CanExecuteChanged on the document types
        /// command so its enabled state is re-read against IsCompanySelected. No other command here
        /// has a CanExecute handler, so none other is raised.
        /// </summary>
        protected override void OnIsCompanySelectedChanged()
        {
            base.OnIsCompanySelectedChanged();

            _SetupDocumentTypesCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
