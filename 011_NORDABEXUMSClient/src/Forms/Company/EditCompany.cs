/*
 * EditCompany is the edit form for company settings, built on NordabexBaseEditForm and holding the
 * designer-created tab pages, group boxes, check boxes, grids and lookup buttons as fields, along
 * with the data tables and flags those controls work with. The constructor first runs
 * InitializeComponent so that every control field exists. It then gives the add-demographic button
 * an image and shows the GL posting check box only for a live accounting licence. Next it places
 * an external help link in the deferred charges group and turns on the add, edit and delete
 * buttons of the arrangement warnings and fiscal periods grids, wiring the fiscal period ones to
 * handlers. Dispose releases the designer component container before the base form cleans up.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Common;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.Common;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using NordabexFWK = NORDABEX.UMS.FWK;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
        // Data object that is used to create XML that contains the company information
        private DataSet dsCompanyDetails = new DataSet();

        // Company id
        private int intCompanyID = NORDABEXInit.CompanyID;

        // is text case always upper case
        private bool IsTextUpperCase = NORDABEXInit.IsTextUpperCase;

        // String that contains the Warning Numbers
        private string strWarningNo = string.Empty;

        /// <summary>
        /// The tab pages split the company settings into sections; they are created and filled by
        /// InitializeComponent, so they are null until the constructor has called it.
        /// </summary>
        private NordabexTabPage tpgCompanyDetails;
        private NordabexTabPage tpgContactDetails;
        private NordabexTabPage tpgCompanyOptions;
        private NordabexTabPage tpgArrangements;
        private NordabexTabPage tpgAdditionalOptions;
        private NordabexGroupBox grpCompanyName;
        private NordabexGroupBox grpInternetInformation;
        private NordabexGroupBox grpContactNumbers;
        private NordabexLblStrTxtGrp ltgCompanyURL;
        private NordabexGroupBox grpOtherCalculations;
        private NordabexGroupBox grpTaxDetails;
        private NordabexTabControl tabEditCompany;
        /// <summary>
        /// Container for designer-created components, disposed in Dispose when disposing is true;
        /// it may be null, which Dispose checks before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NordabexLblStrTxtGrp ltgCompany;
        private NordabexLblStrTxtGrp ltgCompanyBillURL;
        private NordabexLblStrTxtGrp ltgCompanyEmail;
        private NordabexLblStrTxtGrp ltgCompanyData;
        private NordabexLblStrTxtGrp ltgCompanyFax;
        private NordabexLblStrTxtGrp ltgCompanyPhone;
        private NordabexCheckBox chkWillCalcShutOff;
        private NordabexCheckBox chkWillCalcLien;
        private NordabexCheckBox chkWillCalcSurcharge;
        private NordabexCheckBox chkWillCalcDiscount;
        private NordabexCheckBox chkWillCalcSupplimental;
        private NordabexCheckBox chkWillCalcInterestDaily;
        private NordabexCheckBox chkWillCalcInterest;
        private NordabexCheckBox chkWillCalcPenalty;
        private NordabexCheckBox chkWillSuspendCCProcess;
        private NordabexCheckBox chkWillCalcFedTax;
        private NordabexCheckBox chkWillCalcCountyTax;
        private NordabexCheckBox chkWillCalcOtherTax;
        private NordabexCheckBox chkWillCalcStateTax;
        private NordabexCheckBox chkWillCalcCityTax;
        private NordabexCheckBox chkAutoGenerateAccountNo;
        private NordabexCheckBox chkAutoGenerateLocationNo;
        private NordabexCheckBox chkMakeFinalBillInactive;
        private NordabexCheckBox chkWillCreateExcessAsOpenCredit;
        private NordabexCheckBox chkIsTextUpperCase;
        private NordabexCheckBox chkShowCustomerBalance;
        private NordabexCheckBox chkShowLocationBalance;
        private NordabexCheckBox chkWillApplyCredit;
        private NordabexCheckBox chkWillRequireGLToPost;
        private NordabexCheckBox chkRequireAdjustmentReasonCodes;
        private NordabexCheckBox chkWillApplyOverPaymentToUnbilledContract;
        private NordabexCheckBox chkIncludeECheckInAutoBatching;
        private NordabexCheckBox chkAutoBatchEchecksSeparate;
        private NordabexCheckBox chkRemoveRecurringPaymentDetailsOnFinalBill;
        private NordabexCheckBox chkHideOldRateTiers;
        /// <summary>
        /// Cut-off time for automatic credit card batching; it pairs with a second picker and time
        /// zone combo for eChecks further down.
        /// </summary>
        private NordabexLblDatePickerControl dtpAutoBatchShutOffTime;
        private NordabexLabel ldpShutOfftime;
        private NordabexGroupBox grpOtherDetails;
        /// <summary>
        /// Grid of fee distribution rows shown in the fee distribution group.
        /// </summary>
        private NordabexDataGridBaseEx grdFeeDistribution;
        private NordabexButtonBase btnEdit;
        private NordabexGroupBox grpAddressDetails;
        private NordabexGroupBox grpCompanyLogo;
        private NordabexGroupBox grpEndorsements;
        private NordabexGroupBox grpBatchElectronicPayments;
        private ImageButton btnAddCheckEndorsement;
        private ImageButton btnAddPaymentStubEndorsement;
        private NordabexLblComboGrp lcgCheckEndorsements;
        private NordabexLblComboGrp lcgPaymentStubEndorsements;
        /// <summary>
        /// Rows backing the check endorsement combo; it stays null until something assigns it,
        /// because this field has no initializer.
        /// </summary>
        private DataTable dtbCheckEndorsements;
        private DataTable dtbPaymentStubEndorsements;
        /// <summary>
        /// Endorsement type value; its default is whatever the enum's zero value is until it is
        /// set.
        /// </summary>
        private EndtTypeID endtTypeID;
        /// <summary>
        /// Counters for added check and payment stub endorsements; as int fields they start at zero
        /// for every new form instance.
        /// </summary>
        private int checkEndorsementAdded;
        private int paymentStubEndorsementAdded;
        private NordabexImagePreview imgCompanyLogo;
        private NordabexLblComboGrp lcgCountyID;
        private NordabexLblComboGrp lcgCountryID;
        private NordabexLblStrTxtGrp ltgCompanyZip;
        private NordabexLblComboGrp lcgStateID;
        private NordabexLblStrTxtGrp ltgCompanyCity;
        private NordabexLblStrTxtGrp ltgCompanyAdrs3;
        private NordabexLblStrTxtGrp ltgCompanyAdrs2;
        private NordabexLblStrTxtGrp ltgCompanyAdrs1;
        /// <summary>
        /// Company information data set; unlike dsCompanyDetails it has no initializer, so it is
        /// null until assigned.
        /// </summary>
        private DataSet dsCompanyInfo;
        private AddNewButton btnCountryLookUp;
        private AddNewButton btnStateLookUp;
        private AddNewButton btnCountyLookUp;
        /// <summary>
        /// Initialized to an empty table so that code reading counties before any load finds zero
        /// rows rather than a null reference.
        /// </summary>
        private DataTable dtbCounty = new DataTable();
        private NordabexGroupBox grpMeterReadingAutomation;
        private NordabexCheckBox chkWillAutomateReading;
        private NordabexLblIntTxtGrp ltgWindowDays;
        private NordabexTabPage tpgPaymentOptions;
        private NordabexGroupBox grpPaymentGateways;
        private NordabexLblComboGrp lcgCreditCardGateway;
        private NordabexLblComboGrp lcgECheckGateway;
        private NordabexButtonBase btnSave;
        private NordabexCheckBox chkExemptInterestandpenalty;
        /// <summary>
        /// Gateway lists for the credit card and eCheck combos; both are null until assigned.
        /// </summary>
        private DataTable dtbGateWay;
        private DataTable dtbGateWayEcheck;
        private NordabexTabPage tpgCreditReview;
        private NordabexTabPage tpgCommunicationOptions;
        private System.Windows.Forms.Button btnSetupCommPrefMessageTemplates;
        private NordabexGroupBox grpCommunicationOptions;
        private NordabexGroupBox grpCreditReview;
        private NordabexLblComboGrp lcgCreditReviewProviderID;
        private NordabexButtonBase btnConfigureCreditReview;
        private NordabexGroupBox grpSystemUserNotification;
        private NordabexCheckBox chkIsEmailOnShutOffPayment;
        private NordabexCheckBox chkIsEmailOnAutoPaySignUp;
        private NordabexGroupBox grpUserShutOffNotification;
        private NordabexGroupBox grpUserAutoPaySignUpNotification;
        private NordabexCheckedListBox lstUserEmailForShutOff;
        private NordabexCheckedListBox lstUserEmailForAutopay;
        private System.Windows.Forms.Button btnSetupCommPrefDefaults;
        /// <summary>
        /// Declared as object, so it can hold any credit review configuration type and code reading
        /// it must cast to the concrete type.
        /// </summary>
        private object objCreditReviewConfiguration;
        private NordabexCheckBox chkIsCommLocationAssociation;
        private NordabexGroupBox grpPaymentArrangements;
        private NordabexCheckBox chkEnablePaymentArrangements;
        private NordabexLblIntTxtGrp ltgMaximumNoOfPayments;
        private NordabexLblComboGrp lcgDelinquencyType;
        private NordabexGroupBox grpArrangementWarning;
        /// <summary>
        /// Arrangement warnings grid; the constructor makes its add, edit and delete buttons
        /// visible.
        /// </summary>
        private NordabexDataGridTbg grdArrangementWarnings;
        /// <summary>
        /// Tables for delinquency types, preferred date types and the preferred dates tied to the
        /// company; none has an initializer.
        /// </summary>
        private DataTable dtbDeliquency;
        private DataTable dtbPreferredDateTypes;
        private DataTable dtbAssociatedPreferredDates;
        /// <summary>
        /// Holders for removed preferred dates, fiscal periods and arrangement warnings, kept
        /// separate from the visible grid rows; each starts null.
        /// </summary>
        private DataTable dtbDeletedPreferredDates;
        private DataTable dtbDeletedFiscalPeriods;
        /// <summary>
        /// Untyped ArrayList of removed preferred dates, so items come back as object and need a
        /// cast.
        /// </summary>
        private System.Collections.ArrayList arlDeletedPreferredDates;
        private DataTable dtbArrangementWarning;
        private DataTable dtbDeletedArrangementWarnings;
        private NordabexGroupBox grpPostingDateRange;
        private NordabexLblDatePickerControl ldpDateRangeFinal;
        private NordabexLblDatePickerControl ldpDateRangeInitial;
        private NordabexGroupBox grpPreferredDates;
        private NordabexDataGridBaseEx grdPreferredDates;
        private NordabexButtonBase btnPreferredDateLkUp;
        private NordabexCheckBox chkIsLocationDescRequired;
        private NordabexCheckBox chkRequireBatchForPayments;
        /// <summary>
        /// The underscore-prefixed table layout panels only arrange other controls into rows and
        /// columns inside their group boxes or tab pages.
        /// </summary>
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _CashOnlyAfterLayout;
        private NordabexLabel lblCashOnlyAfter;
        private NordabexLabel lblCashOnlyAfterDisconnects;
        private NordabexFWK.UI.TextBox.IntegerTextBox txtCashOnlyAfter;
        private NordabexFWK.UI.TextBox.IntegerTextBox txtCashOnlyAfterDisconnects;
        private NordabexCheckBox chkRestrictPaymentsOnShutoffAcc;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _PaymentOptionsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _GatewayOptionsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _CreditCardOptionsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _MiscPaymentOptionsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _CreditCardGatewayLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _EndorsementsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _CheckEndorsementsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _PaymentStubEndorsementsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _BatchElectronicPaymentsLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _BatchCheckboxLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _BatchCutoffLayout;
        private NordabexLblComboGrp lcgRelayClientCredentials;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _eCheckGatewayLayout;
        private NordabexGroupBox grpFeeDistribution;        
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _FeeDistributionLayout;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _DateOptionsLayout;
        private NordabexFWK.UI.Panel.NordabexPanel _PostingDateRangePanel;
        private NordabexFWK.UI.Panel.NordabexPanel _PreferredDatesPanel;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _AdditionalOptionsLayout;
        private NordabexTabPage tpgCompanyBackflow;
        private NordabexGroupBox grpTestResultRules;
        private NordabexGroupBox grpTestKitRules;
        private NordabexCheckBox chkIsTestKitRequired;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _TestKitRecalibrationLayout;
        private NordabexLabel lblTestKitsRecalibrated;
        private NordabexFWK.UI.TextBox.IntegerTextBox txtTestKitRecalibrationMonths;
        private NordabexLabel lblMonths;
        private NordabexGroupBox grpCertificateRules;
        private NordabexCheckBox chkIsActiveCertRequired;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _ConfigureGatewayLayout;
        private System.Windows.Forms.Button btnConfigureGateways;
        private NordabexCheckBox chkWillCreateBillingCreditAsOC;
        private NordabexGroupBox grpFiscalPeriods;
        private NordabexFWK.UI.Panel.NordabexPanel _FiscalPeriodsPanel;
        /// <summary>
        /// Fiscal periods grid; the constructor turns on its three buttons and subscribes its
        /// AddClick, EditClick and DeleteClick events.
        /// </summary>
        private NordabexDataGridTbg grdFiscalPeriods;
        private NordabexCheckBox chkUseAdvancedAccounting;        
        private NordabexLblStrTxtGrp ltgCode;
        private NordabexLblStrTxtGrp ltgLocationCode;
        private NordabexLblStrTxtGrp ltgGeoCode;
        private ImageButton imgGeoCode;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _ArrangementsLayout;
        private NordabexGroupBox grpDefaultAccountStatus;
        private NordabexComboBox cmbDefaultAccountStatus;
        private NordabexGroupBox grpAMSPaymentOptions;
        private NordabexCheckBox chkIncludeDeferredChargesInAutoPayAmount;
        private NordabexCheckBox chkIncludeOptionalDeferredChargesInAutoPayAmount;
        private NordabexGroupBox grpDeferredCharges;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel amsAndDeferredChargesPanel;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel _AMSPaymentOptionsLayout;
        private NordabexLblComboGrp lcgAMSCreditCardPayMethod;
        private NordabexLblComboGrp lcgAMSCheckPayMethod;
        private NordabexLblComboGrp lcgTimeZone;
        private NordabexCheckBox chkAutoPostExternalPayments;
        private NordabexCheckBox chkAutoPostCreditCards;
        private NordabexTabPage tpgCompanyDeposit;
        private NordabexGroupBox grpDepositNumber;
        private NordabexCheckBox chkAutoGenerateDepositNo;
        private NordabexLabel lblNextDepNumber;
        private NordabexFWK.UI.TextBox.IntegerTextBox txtNextDepositNo;
        private NordabexGroupBox grpDepositArrangements;        
        private NordabexCheckBox chkEnableDepositArrangements;
        private NordabexLabel lblMaximumInstallments;
        private NordabexFWK.UI.TextBox.IntegerTextBox txtMaxInstallments;
        /// <summary>
        /// Starts true for each new form, unlike the other bool fields, which start false.
        /// </summary>
        private bool _enableAutoGenerateDepositNo = true;
        private NordabexGroupBox grpDepositOptions;
        private NordabexFWK.UI.Panel.NordabexTableLayoutPanel depositOptionsFullLayout;
        private NordabexFWK.UI.Panel.NordabexFlowLayoutPanel depositOptionsLeftLayout;
        private NordabexFWK.UI.Panel.NordabexFlowLayoutPanel depositOptionsRightLayout;
        private NordabexLabel lblMaxDepositHoldingPerCustomer;
        private NordabexFWK.UI.TextBox.CurrencyTextBox txtMaxDepositHoldingPerCustomer;
        private NordabexCheckBox chkPopulateHPF;
        private NordabexCheckBox chkAllowServFeeOnAutopay;
        private NordabexGroupBox grpResetCustomerLoginText;
        private NordabexLblStrTxtGrp ltgResetCustomerLoginText;
        private NordabexCheckBox chkAllowBillSuppression;
        /// <summary>
        /// False by default for a new instance; nothing in the constructor sets it.
        /// </summary>
        private bool IsFormLoaded;
        private NordabexCheckBox chkSendCardDraftNotification;
        private NordabexCheckBox chkSendBankDraftNotification;
        private NordabexCheckBox chkRemoveNSFServiceFee;
        private NordabexCheckBox chkBatchElectronicPaymentsAuto;
        private NordabexCheckBox chkIsReferenceFieldMandatory;
        private NordabexCheckBox chkUseAccountBudgets;
        private NordabexLblComboGrp lcgAccountBudgetsDemographicItemID;
        private AddNewButton btnAddDemographicCategory;
        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        private bool _hasDeposits;
        private NordabexLblComboGrpColorPicker lcgMenuBackgroundColor;
        private NordabexCheckBox chkAllowMiscStatementPostAndCreate;
        /// <summary>
        /// WinForms host for the external help link; the constructor creates it, positions it and
        /// adds it to the deferred charges group.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost _externalHelpLinkControl;
        private NordabexLblDatePickerControl dtpAutoBatchShutOffTime_eCheck;
        private NordabexLblComboGrp lcgTimeZone_eCheck;
        /// <summary>
        /// Plain panel, form element host and circular progress bar; the constructor does not
        /// create them, so they are null until assigned.
        /// </summary>
        private System.Windows.Forms.Panel _panel;
        private FormElementHost _host;
        private CircularProgressBar _progress;

        /// <summary>
        /// Runs InitializeComponent first because every later statement dereferences
        /// designer-created controls, which would still be null and throw a NullReferenceException
        /// if the order were changed.
        /// </summary>
        public EditCompany()
            : base()
        {
            // This call is required by the Win Form Designer.
            InitializeComponent();
            (this.btnAddDemographicCategory as ImageButton).Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            // Both conditions must hold: a licensed interface that has expired still hides the
            // check box, and so does an unexpired but unlicensed one.
            this.chkWillRequireGLToPost.Visible = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired;

            // The ?. chain yields null instead of throwing when the remote settings or their
            // Zendesk section is missing, and that value is what is passed as the help link
            // target.
            _externalHelpLinkControl = NORDABEX.UMS.Client.Common.Controls.Common.ExternalHelpLinkControl.CreateWinFormsControl(NORDABEX.UMS.Shared.Settings.RemoteSettingsManager.GetRemoteSettings()?.Zendesk?.DeferredChargesInAutoPayUri);
            // The point is relative to grpDeferredCharges, because the control is added to that
            // group's Controls and not to the form.
            _externalHelpLinkControl.Location = new System.Drawing.Point(165, 17);
            _externalHelpLinkControl.TabIndex = 30;
            // TabStop false keeps the help link out of keyboard tab order, so the TabIndex above
            // only orders it among its siblings.
            _externalHelpLinkControl.TabStop = false;
            // Making the group box the parent means the link moves, hides and is disposed together
            // with that group box.
            this.grpDeferredCharges.Controls.Add(_externalHelpLinkControl);

            // Only the button visibility is set for the warnings grid here; no click handlers are
            // attached in this constructor.
            grdArrangementWarnings.AddBtnVisible = true;
            grdArrangementWarnings.DeleteBtnVisible = true;
            grdArrangementWarnings.EditBtnVisible = true;

            grdFiscalPeriods.AddBtnVisible = true;
            grdFiscalPeriods.DeleteBtnVisible = true;
            grdFiscalPeriods.EditBtnVisible = true;
            // Handlers are attached once per form instance in the constructor, so each click
            // raises one call of the matching fiscal period handler.
            grdFiscalPeriods.AddClick += grdFiscalPeriods_AddClick;
            grdFiscalPeriods.EditClick += grdFiscalPeriods_EditClick;
            grdFiscalPeriods.DeleteClick += grdFiscalPeriods_DeleteClick; 
        }
        /// <summary>
        /// Standard Windows Forms dispose pattern: managed resources are freed only when disposing
        /// is true, that is when called from Dispose() and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check covers forms whose designer code never created the components
                // container.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called, whatever the value of disposing, so the base form releases its own
            // controls and handle even when no components container exists.
            base.Dispose(disposing);
        }
    }
}
