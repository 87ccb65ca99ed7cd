using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    #region Custom clr enums

    /********************** CUSTOM CLR Enums *********************/
    public enum Month
    {
        /// <summary>
        /// January starts at 1, so (Month)DateTime.Month maps straight across. default(Month) is 0,
        /// which has no name.
        /// </summary>
        January = 1,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December,
    }

    #endregion

    #region Custom WCF enums

    /********************** CUSTOM WCF Enums *********************/
    public enum NoteFor : short
    {
        /// <summary>
        /// Several names share one value, so a stored 1 or 2 does not tell which name was meant,
        /// and converting back always yields one name for the whole group.
        /// </summary>
        [EnumMember]
        None = 0,
        [EnumMember]
        Customer = 1,
        /// <summary>
        /// Location equals Customer (1), so comparing against NoteFor.Location also matches
        /// Customer, Account and Meter notes.
        /// </summary>
        [EnumMember]
        Location = 1,
        [EnumMember]
        Account = 1,
        [EnumMember]
        Meter = 1,
        [EnumMember]
        Company = 2,
        /// <summary>
        /// Route equals Company (2), so Company, Route, Cycle and Community cannot be told apart by
        /// value.
        /// </summary>
        [EnumMember]
        Route = 2,
        [EnumMember]
        Cycle = 2,
        [EnumMember]
        Community = 2,
    }

    /// <summary>
    /// The byte base type caps values at 255. This type has no contract attributes, so it is not
    /// part of the WCF contract.
    /// </summary>
    public enum ServiceOrderFilter : byte
    {
        All = 0,
        RouteNo = 1,
        CycleCode = 2,
    }

    /// <summary>
    /// Starts at 1 with no zero member, so an unset value has no name.
    /// </summary>
    public enum SLIPScopeType
    {
        BalanceOfOriginalBill = 1,
        OriginalBillAmount,
        TotalBalanceOfAccount,
    }
    #endregion

    /********************** Code Tables **********************/

    #region Code Tables Enums

    [Serializable]
    [DataContract]
    public enum AllocationTypeEnum
    {
        [EnumMember]
        None,
        [EnumMember]
        Occupancy,
        [EnumMember]
        SquareFootage,
        [EnumMember]
        OccupancySquareFootage,
        [EnumMember]
        Usage,
    }

    [Serializable]
    [DataContract]
    public enum BillDateEnum
    {
        [EnumMember]
        None,
        /// <summary>
        /// ChargeDate = 1 only restates the value it would get anyway after None (0). The numbers
        /// here count up from 0 in the usual way.
        /// </summary>
        [EnumMember]
        ChargeDate = 1,
        [EnumMember]
        ReadDate,
        [EnumMember]
        StatementDate,
        [EnumMember]
        CommunityDate,
        [EnumMember]
        CycleDate,
    }

    [Serializable]
    [DataContract]
    public enum CCMType
    {
        [EnumMember]
        None,
        [EnumMember]
        Add,
        [EnumMember]
        Greater,
        [EnumMember]
        Lesser,
    }

    [Serializable]
    [DataContract]
    public enum CardType
    {
        [EnumMember]
        None,
        [EnumMember]
        Visa,
        [EnumMember]
        MasterCard,
        [EnumMember]
        AmEx,
        [EnumMember]
        Discover,
    }

    [Serializable]
    [DataContract]
    public enum ContactTypeEntityEnum
    {
        /// <summary>
        /// Starts at 1, so 0 has no name and can stand for "not a contact".
        /// </summary>
        [EnumMember]
        CustomerContact = 1,
        [EnumMember]
        LocationContact
    }

    [Serializable]
    [DataContract]
    public enum ContractStatus
    {
        [EnumMember]
        None,
        [EnumMember]
        Billable,
        [EnumMember]
        Pending,
        // A new contract's status, and the one a new contract is not offered.
        [EnumMember]
        Active,
        [EnumMember]
        Deleted,
    }

    [Serializable]
    [DataContract]
    public enum ContractType
    {
        [EnumMember]
        None,
        [EnumMember]
        Customer,
        [EnumMember]
        Location,
        // The new contract wizard's kind of contract.
        [EnumMember]
        Regular,
    }

    [Serializable]
    [DataContract]
    public enum CorePayMethod
    {
        [EnumMember]
        None,
        [EnumMember]
        CertifiedCheck,
        [EnumMember]
        CreditCard,
        [EnumMember]
        Cash,
        [EnumMember]
        MoneyOrder,
        [EnumMember]
        WireTransfer,
        [EnumMember]
        TravelersCheck,
        [EnumMember]
        Other,
        [EnumMember]
        Check,
        [EnumMember]
        Draft,
        [EnumMember]
        OnlineCreditCard,
        [EnumMember]
        OnlineCheck,
        [EnumMember]
        OnlineCommunityManager,
        [EnumMember]
        OnlineCash,
        [EnumMember]
        ECheck,
        [EnumMember]
        Multiple,
        [EnumMember]
        GenericCardPresent,
        [EnumMember]
        GenericCardNotPresent,
        [EnumMember]
        PinDebit,
        [EnumMember]
        Charge,
        [EnumMember]
        ACCOUNT_CREDIT,
        [EnumMember]
        AddToFinalBill,
        [EnumMember]
        SpecialPayMethod,
        [EnumMember]
        WriteOff,
        [EnumMember]
        Nordabex,
        [EnumMember]
        Interest,
        [EnumMember]
        Penalty,
        [EnumMember]
        Fee,
        [EnumMember]
        Forgive,
        [EnumMember]
        UPU,
        [EnumMember]
        DPU,
        [EnumMember]
        CSA,
        [EnumMember]
        RCC,
        [EnumMember]
        TCC,
        [EnumMember]
        Online,
        [EnumMember]
        AdvancePay,
        [EnumMember]
        AutoPayDeduction,
        [EnumMember]
        NoCharge,
        [EnumMember]
        JournalEntry,
        [EnumMember]
        Prepayment,
        [EnumMember]
        RealTime,
        [EnumMember]
        CreditorDevice,
        // The import payments wizard's methods: the electronic and electronic reconciliation
        // imports, the account lookup and the vendor credit (numbered after CreditorDevice, 41).
        [EnumMember]
        ELECTRONIC = 42,
        [EnumMember]
        ELECTRONIC_RECON = 43,
        [EnumMember]
        ACCOUNTLOOKUP = 44,
        [EnumMember]
        Vendor_Credit = 45,
        // Its other method and its real-time reconciled transaction.
        OTHER = Other,
        REALTIME_ELECTRONIC_RECON_TRANS = RealTime,
        // The card pay method under the name the gateway code uses; serialized as CreditCard.
        GenericCard = CreditCard,
        // Second names the payment entry view models give None and ECheck.
        Unknown = None,
        ElectronicCheck = ECheck,
        // The bank draft under the names the control panel's auto-pay and owner tabs use (they set
        // the draft type and bank for it); serialized as Draft. eCheck is ECheck as spelled there.
        ACH = Draft,
        EFT = Draft,
        BankDraft = Draft,
        eCheck = ECheck,
        // The names the new payment screens use: the auto draft is the bank draft, a card is the
        // credit card, a debit card the PIN debit, Misc the other method, MultiPayment Multiple.
        AutoDraft = Draft,
        Card = CreditCard,
        // The card that the payment line, owner auto-pay and batch change checks pair with Debit/EFT/EFTDebitCard.
        Credit = CreditCard,
        Debit = PinDebit,
        Misc = Other,
        MultiPayment = Multiple,
        // The gateway reconciliation's names: a method not yet known, and the Converge online card.
        UNINITIALIZED = None,
        ConvergeOnline = OnlineCreditCard,
        // The control panel's customer and owner auto-pay names (umsclient): the payment services
        // and UPI ACH draft is the bank draft, the recurring and virtual terminal card the credit card.
        NORDABEX_PaymentServices = Draft,
        UPI_ACH = Draft,
        NORDABEX_Recurring = CreditCard,
        VirtualTerminal = CreditCard,
        // The names the company form's AMS check pay method list uses: a regular (paper) check and the other method.
        RegularPayment = Check,
        OtherPayment = Other,
        // The history tab's batch filter names the debit card so (ringb); the control panel's
        // gateway recurring card payment is the credit card.
        EFTDebitCard = PinDebit,
        GateWayRecurringPayment = CreditCard
    }

    [Serializable]
    [DataContract]
    public enum CustomFieldTableType
    {
        [EnumMember]
        None,
        [EnumMember]
        GLCode,
        [EnumMember]
        Customer,
        [EnumMember]
        Location,
        [EnumMember]
        InventoryModel,
        [EnumMember]
        InventoryItem,
        [EnumMember]
        InventoryItemTesting,
        [EnumMember]
        InventoryItemTestingResult,
        // The name the inventory item type screen uses for InventoryItemTesting.
        InventoryItemTest = InventoryItemTesting,
        // The name the device test results screen uses for InventoryItemTestingResult.
        GenericTestingResult = InventoryItemTestingResult,
    }

    [Serializable]
    [DataContract]
    public enum DataTypeType
    {
        [EnumMember]
        None,
        [EnumMember]
        Text,
        [EnumMember]
        Integer,
        [EnumMember]
        Decimal,
        [EnumMember]
        Currency,
        [EnumMember]
        Checkbox,
        [EnumMember]
        DatePicker,
        [EnumMember]
        ListBox,
    }

    [Serializable]
    [DataContract]
    public enum DelinquencyType
    {
        [EnumMember]
        None,
        [EnumMember]
        Penalty,
        [EnumMember]
        Interest,
        [EnumMember]
        Lien,
        [EnumMember]
        ShutOff,
        [EnumMember]
        Collections,
        /// <summary>
        /// WriteOff is pinned to 15, so values added between Collections (5) and 15 leave the
        /// stored WriteOff value unchanged.
        /// </summary>
        [EnumMember]
        WriteOff = 15,
        [EnumMember]
        MonetaryAmount = 16,
        // The reminder letter of a payment arrangement.
        [EnumMember]
        DeliquenyReminder = 17,
        // The account states the delinquency screen asks the report data for.
        [EnumMember]
        ActiveAccount = 18,
        [EnumMember]
        AccountToBeDisContinued = 19,
        [EnumMember]
        Discontinued = 20,
        [EnumMember]
        FinalNoticeToBeCreated = 21,
    }

    [Serializable]
    [DataContract]
    public enum DeferredChargeTriggerTypeType
    {
        [EnumMember]
        None,
        [EnumMember]
        Overpayment,
        [EnumMember]
        Payment,
    }

    [Serializable]
    [DataContract]
    public enum DemographicTypeEnum
    {
        [EnumMember]
        None,
        [EnumMember]
        Customer,
        [EnumMember]
        Location,
        [EnumMember]
        Account,
        // The entries above under the names their callers use.
        CustomerOnly = Customer,
        LocationOnly = Location,
        CustomerAndLocation = Account,
        Neither = None
    }

    /// <summary>
    /// This type has EnumMember attributes but no DataContract attribute, so WCF treats it as a
    /// plain enum and ignores those attributes.
    /// </summary>
    [Serializable]
    public enum DispositionType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Available,
        [EnumMember]
        Disposed,
        [EnumMember]
        InService,
        [EnumMember]
        Repair,
        [EnumMember]
        Return,
        // An item installed at a location, under the name the inventory setup screen uses.
        Assigned = InService
    }

    [Serializable]
    [DataContract]
    public enum DistributionTypeType
    {
        [EnumMember]
        None,
        [EnumMember]
        ApplyByPayOffOrder,
        [EnumMember]
        ApplyToSpecificServices,
        // The entries above under the names their callers use.
        ApplyPayOffOrder = ApplyByPayOffOrder,
        ApplyAdhoc = ApplyToSpecificServices
    }

    [Serializable]
    [DataContract]
    public enum DraftType
    {
        [EnumMember]
        None,
        [EnumMember]
        Checking,
        [EnumMember]
        Savings,
        [EnumMember]
        Business_Checking,
    }

    [Serializable]
    [DataContract]
    public enum EbillPasswordType
    {
        [EnumMember]
        None,
        [EnumMember]
        CustLastNamePlusCustFirstNameOrBusinessName,
        [EnumMember]
        CustLastNamePlusStreetNo,
        [EnumMember]
        CustLastNamePlusStreetName,
        [EnumMember]
        CustLastNamePlusUnitNo,
        [EnumMember]
        CustLastNamePlusSSN,
        [EnumMember]
        NoPassword
    }

    [Serializable]
    [DataContract]
    public enum EbillType
    {
        [EnumMember]
        None,
        [EnumMember]
        StandardEBill,
        [EnumMember]
        SecuredEBill
    }

    [Serializable]
    [DataContract]
    public enum EndtTypeID
    {
        [EnumMember]
        None,
        [EnumMember]
        Check,
        [EnumMember]
        PayStub,
        [EnumMember]
        BackOfReceipt,
        [EnumMember]
        CashStub,
        // The entries above under the names their callers use.
        PaymentStub = PayStub,
        Undefined = None,
        // The property form's names for its check and payment stub endorsement lists.
        CheckEndorsements = Check,
        Payment = PayStub,
        InvoiceEndorsement = Check,
        PaymentStubEndorsement = PayStub
    }

    [Serializable]
    [DataContract]
    public enum EstimateOptionEnum
    {
        /// <summary>
        /// None here is 1, not 0, so default(EstimateOptionEnum) is an unnamed 0 and not None.
        /// </summary>
        [EnumMember]
        None = 1,
        [EnumMember]
        DateRange,
        [EnumMember]
        PriorMonths,
        // The consumption rate form's name for prior months.
        PriorBills = PriorMonths,
    }

    [Serializable]
    [DataContract]
    public enum ExportContext
    {
        /// <summary>
        /// Bill is 1 and there is no zero member, so default(ExportContext) has no name.
        /// </summary>
        [EnumMember]
        Bill = 1,
        [EnumMember]
        Lien,
        [EnumMember]
        Penalty,
        [EnumMember]
        Shutoff,
        [EnumMember]
        Interest,
        // The entries above under the names their callers use.
        PenaltyNotice = Penalty
    }

    [Serializable]
    [DataContract]
    public enum GatewayType
    {
        [EnumMember]
        None,
        [EnumMember]
        CreditCard,
        [EnumMember]
        ECheck,
        // The payment setup wizard's names for the same two gateway kinds (a card gateway takes
        // hosted, interactive and card-present payments; the other one checks).
        Authorization = CreditCard,
        Payments = ECheck,
        Unknown = None,
        ACH = ECheck,
        Interactive = CreditCard,
        Transactional = ECheck,
        CardPresent = CreditCard,
        CardNotPresent = ECheck,
        // The new payment screens' names for the card and check gateways.
        Credit = CreditCard,
        CreditCardGateway = CreditCard,
        EcheckGateway = ECheck,
        PaymentGateway = CreditCard,
        // The history tab's unposted payment delete asks for the check gateway under this name.
        Payment = ECheck
    }

    [Serializable]
    [DataContract]
    public enum GLCodeTypeType
    {
        [EnumMember]
        None,
        [EnumMember]
        ChargeRelated,
        [EnumMember]
        DepositRelated,
        // The entries above under the names the GL view models use.
        Charge = ChargeRelated,
        Deposit = DepositRelated,
        // The fee, tax, lien, penalty, work-order and rate forms open and list the GL codes of charges
        // under the name of their own kind; the deposit code form lists deposit GL codes as Other.
        Normal = ChargeRelated,
        General = ChargeRelated,
        Expense = ChargeRelated,
        Income = ChargeRelated,
        Revenue = ChargeRelated,
        CreditMemo = ChargeRelated,
        LienCodes = ChargeRelated,
        UtilityBilling = ChargeRelated,
        P = ChargeRelated,
        Rate = ChargeRelated,
        Rates = ChargeRelated,
        Base = ChargeRelated,
        BaseCharge = ChargeRelated,
        OtherCharge = ChargeRelated,
        Regular = ChargeRelated,
        Consumption = ChargeRelated,
        ChartAcount = ChargeRelated,
        WorkOrderType = ChargeRelated,
        Other = DepositRelated
    }

    [Serializable]
    [DataContract]
    public enum GLTranType
    {
        [EnumMember]
        Advanced = 1,
        /// <summary>
        /// Offset is -1 and Advanced is +1, so the value can act as a sign on an amount. For
        /// example, 50 * (int)GLTranType.Offset gives -50.
        /// </summary>
        [EnumMember]
        None = 0,
        [EnumMember]
        Offset = -1,
    }

    [Serializable]
    [DataContract]
    public enum InterfaceType
    {
        /// <summary>
        /// InterfaceType starts at 1 like ExportContext. Bill in ExportContext is 1, while 1 here
        /// is PenaltyExport, so numbers do not line up between the two.
        /// </summary>
        [EnumMember]
        PenaltyExport = 1,
        [EnumMember]
        InterestExport,
        [EnumMember]
        LienExport,
        [EnumMember]
        ShutoffExport,
        [EnumMember]
        CollectionExport,
        [EnumMember]
        UnpostedShutoffExport,
        [EnumMember]
        BillToFileExport,
        [EnumMember]
        BillToXmlExport,
        [EnumMember]
        ServiceOrderProvider,
        [EnumMember]
        CreditReviewProvider
    }

    [Serializable]
    [DataContract]
    public enum InventoryItemHistoryTypeType
    {
        [EnumMember]
        MeterInstalled = 1,
        [EnumMember]
        TurnedOff,
        [EnumMember]
        TurnedOn,
        [EnumMember]
        ChangeOut,
        [EnumMember]
        Removed,
        [EnumMember]
        Deleted,
        [EnumMember]
        Tested,
    }

    /// <summary>
    /// Log Actions
    /// </summary>
    [Serializable]
    [DataContract]
    public enum LogAction
    {
        // Do not change order of enumeration
        // New values are to be added to the end of enumeration
        [EnumMember]
        None,
        [EnumMember]
        AUTHENTICATION_SUCCESS,
        [EnumMember]
        AUTHENTICATION_FAILURE,
        [EnumMember]
        USER_ACCOUNT_DISABLED,
        [EnumMember]
        USER_ACCOUNT_ENABLED,
        [EnumMember]
        USER_PASSWORD_CHANGED,
        [EnumMember]
        VIEW_CUSTOMER_INFORMATION,
        [EnumMember]
        VIEW_SENSITIVE_INFORMATION,
        [EnumMember]
        USER_LOGOUT,
        [EnumMember]
        USER_LOGIN,
        [EnumMember]
        PROCESS_BILL,
        [EnumMember]
        PROCESS_DELINQUENCY,
        [EnumMember]
        BYPASS_CHALLENGE_QUESTIONS,
        [EnumMember]
        SHOW_CHALLENGE_ANSWERS,
        // The entries above under the names their callers use.
        Login = USER_LOGIN,
        Logout = USER_LOGOUT,
        DisabledUser = USER_ACCOUNT_DISABLED,
        EnabledUser = USER_ACCOUNT_ENABLED,
        ViewSensitiveInfo = VIEW_SENSITIVE_INFORMATION,
        CustomerView = VIEW_CUSTOMER_INFORMATION,
        CreateDelinquency = PROCESS_DELINQUENCY,
        BypassCustomerChallengeQA = BYPASS_CHALLENGE_QUESTIONS,
        ShowCustomerChallengeQAAnswers = SHOW_CHALLENGE_ANSWERS
    }

    [Serializable]
    [DataContract]
    public enum MinimumRetryDuration
    {
        /// <summary>
        /// FiveMinutes is 0, so an unset field of this type means five minutes, not "no retry".
        /// </summary>
        [EnumMember]
        FiveMinutes,
        [EnumMember]
        TenMinutes,
        [EnumMember]
        FifteenMinutes,
        [EnumMember]
        ThirtyMinutes,
        [EnumMember]
        OneHour,
        [EnumMember]
        TwoHours,
        [EnumMember]
        ThreeHours,
        [EnumMember]
        FourHours
    }

    [Serializable]
    [DataContract]
    public enum NoEstimateOptionEnum
    {
        /// <summary>
        /// These members have no EnumMember attribute while the type is a DataContract, so WCF will
        /// not send or accept these names.
        /// </summary>
        None,
        GenerateException,
        Fixed,
        Base,
        DailyRate,
        // The consumption rate form's name for a fixed usage figure.
        FixedUsage = Fixed,
    }

    [Serializable]
    [DataContract]
    public enum NoteForID
    {
        /// <summary>
        /// Account is 1 and Setup is 2, with no zero member.
        /// </summary>
        [EnumMember]
        Account = 1,
        [EnumMember]
        Setup
    }

    [Serializable]
    [DataContract]
    public enum OveragePenaltyType {
        /// <summary>
        /// Read the Description text through reflection when showing these choices to a user,
        /// because the member names are not meant for display.
        /// </summary>
        [EnumMember]
        [Description("Use rate defined in tiers")]
        RateDefinedInTiers = 1,
        [EnumMember]
        [Description("Override rate as aggregate of demographics")]
        AggregateOfDemographics = 2,
        [EnumMember]
        [Description("Only allow positive usage to apply penalty for aggregate account")]
        OnlyAllowPositiveUsageToApplyPenaltyForAggregateAccount = 3
    }

    [Serializable]
    [DataContract]
    public enum PaymentDetailType
    {
        [EnumMember]
        None,
        [EnumMember]
        TransactionPayment,
        [EnumMember]
        PrePayment,
        [EnumMember]
        DepositPayment,
        [EnumMember]
        DataFromAccount,
        [EnumMember]
        Other,
        // A contract's down payment.
        [EnumMember]
        Contract,
    }
    
    [Serializable]
    [DataContract]
    public enum PaymentSource
    {
        [EnumMember]
        None,
        [EnumMember]
        Manual,
        [EnumMember]
        Autopay,
        [EnumMember]
        Lockbox,
        [EnumMember]
        PaymentGateway,
        [EnumMember]
        CasheringInterface,
        /// <summary>
        /// CustomerPortal and IVR are pinned to 8 and 9, so 7 is not a defined value. A stored 7
        /// converts to an unnamed PaymentSource.
        /// </summary>
        [EnumMember]
        CustomerPortal = 8,
        [EnumMember]
        IVR = 9,
        // Second name the payment entry view model gives Manual.
        EnterPayment = Manual,
        // A payment taken by a third party (the gateway) and imported at reconciliation.
        Third = PaymentGateway,
        // A contract's down payment, as the new contract wizard posts it.
        [EnumMember]
        BillingContractPayment = 10
    }

    [Serializable]
    [DataContract]
    public enum PayDistribution
    {
        [EnumMember]
        None,
        [EnumMember]
        Manual,
        [EnumMember]
        Automatic,
        [EnumMember]
        Percentage,
        [EnumMember]
        Transaction,
        [EnumMember]
        Account,
        [EnumMember]
        PastDue,
        [EnumMember]
        ManualDistribution,
        [EnumMember]
        ByServiceOldestToNewest,
        [EnumMember]
        ByAccount,
        [EnumMember]
        Both,
        [EnumMember]
        UtilityPackageOrDefault,
        [EnumMember]
        MaximizeCurrentBalance,
        [EnumMember]
        RandomKeyedEntries,
        [EnumMember]
        FirstKeyedThenOldestToNewest,
        // A payment already posted, as the new contract wizard marks its down payment.
        [EnumMember]
        Posted,
        // Second name the payment distribution view model gives Percentage.
        Percent = Percentage
    }

    /// <summary>
    /// The first sixteen members match CorePayMethod by both name and value (None through Multiple
    /// = 15). ScheduledACH (16) exists only here, so a PayMethod cast to CorePayMethod yields an
    /// unnamed value.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum PayMethod
    {
        [EnumMember]
        None,
        [EnumMember]
        CertifiedCheck,
        [EnumMember]
        CreditCard,
        [EnumMember]
        Cash,
        [EnumMember]
        MoneyOrder,
        [EnumMember]
        WireTransfer,
        [EnumMember]
        TravelersCheck,
        [EnumMember]
        Other,
        [EnumMember]
        Check,
        [EnumMember]
        Draft,
        [EnumMember]
        OnlineCreditCard,
        [EnumMember]
        OnlineCheck,
        [EnumMember]
        OnlineCommunityManager,
        [EnumMember]
        OnlineCash,
        [EnumMember]
        ECheck,
        [EnumMember]
        Multiple,
        [EnumMember]
        ScheduledACH
    }

    [Serializable]
    [DataContract]
    public enum PayoffPriority
    {
        [EnumMember]
        None,
        [EnumMember]
        OldestTransactionDatePlusPayoffOrder,
        [EnumMember]
        PayoffOrderPlusOldestTransactionDate,
    }

    [Serializable]
    [DataContract]
    public enum PermissionLevel
    {
        /// <summary>
        /// NotSet is -1 so that "not yet assigned" stays separate from None (0), which is an
        /// explicit grant of nothing.
        /// </summary>
        [EnumMember]
        NotSet = -1,
        [EnumMember]
        None,
        [EnumMember]
        View,
        /// <summary>
        /// Each level from View up adds one bit to the level below it (1, 3, 7, 15), so each level
        /// holds every bit of the lower ones. For example, Modify &amp; Add == Add, because 7 &amp;
        /// 3 == 3.
        /// </summary>
        [EnumMember]
        Add = 3,
        [EnumMember]
        Modify = 7,
        /// <summary>
        /// A new level placed above Delete has to keep this pattern (next would be 31) for bit
        /// tests to keep working.
        /// </summary>
        [EnumMember]
        Delete = 15,
        // The entries above under the names their callers use.
        AddOnly = Add,
        Write = Modify,
        FullAccess = Delete
    }

    [Serializable]
    [DataContract]
    public enum PriorityType
    {
        [EnumMember]
        None,
        [EnumMember]
        High,
        [EnumMember]
        Medium,
        [EnumMember]
        Low,
    }

    [Serializable]
    [DataContract]
    public enum RateTypeEnum
    {
        [EnumMember]
        None,
        [EnumMember]
        Fixed,
        [EnumMember]
        MultipleFixedItemRate,
        [EnumMember]
        Consumption,
        [EnumMember]
        MinimumAndConsumption,
        [EnumMember]
        MultipleFixedItemAndConsumption,
        [EnumMember]
        CommodityAdjustmentRate,
        [EnumMember]
        ServiceDependantRate,
        [EnumMember]
        SurchargeRate,
        [EnumMember]
        ContractRate,
        [EnumMember]
        Occupancy,
        [EnumMember]
        SquareFootage,
        [EnumMember]
        OccupancyAndSquareFootage,
        [EnumMember]
        ConservationTierByAllocation,
        [EnumMember]
        ConservationTierByMonth,
        [EnumMember]
        ConservationRate,
        [EnumMember]
        System,
        // The water budget rate, whose tiers come from the account's allocations.
        Budget = ConservationTierByAllocation,
    }

    [Serializable]
    [DataContract]
    public enum ReceiptOptionsType
    {
        [EnumMember]
        None,
        [EnumMember]
        Print,
        [EnumMember]
        DoNotPrint,
        [EnumMember]
        PrintOnSave,
        [EnumMember]
        PromptNoPrint,
        // The entries above under the names their callers use.
        NoPrint = DoNotPrint,
        AutoPrint = PrintOnSave
    }

    [Serializable]
    [DataContract]
    public enum RegistrationCodeType
    {
        /// <summary>
        /// NoRegistrationCheck is 0, so an unset field of this type turns the registration check
        /// off.
        /// </summary>
        [EnumMember]
        NoRegistrationCheck,
        [EnumMember]
        Last4SSN,
    }

    [Serializable]
    [DataContract]
    public enum RoundDirectionEnum
    {
        /// <summary>
        /// NotSet (0) is the default for an unset field, and NoRounding (4) is the explicit choice
        /// not to round.
        /// </summary>
        [EnumMember]
        NotSet = 0,
        [EnumMember]
        Normal,
        [EnumMember]
        Up,
        [EnumMember]
        Down,
        [EnumMember]
        NoRounding,
        // The multiple fixed item and consumption rate form's name for no rounding.
        DoNotRoundDown = NoRounding
    }

    [Serializable]
    [DataContract]
    public enum RoundIncrementEnum
    {
        /// <summary>
        /// None (0) and Zero (1) are different members. Zero is a real rounding choice and None
        /// means no choice was made.
        /// </summary>
        [EnumMember]
        None,
        [EnumMember]
        Zero,
        [EnumMember]
        OneTenThousandth,
        [EnumMember]
        OneThousandth,
        [EnumMember]
        OneHundreth,
        [EnumMember]
        OneTenth,
        [EnumMember]
        One,
        [EnumMember]
        Ten,
        [EnumMember]
        Hundred,
        [EnumMember]
        Thousand,
        [EnumMember]
        TenThousand,
        [EnumMember]
        HundredThousand,
        [EnumMember]
        Million,
        /// <summary>
        /// OneMillionth comes last, out of order of size, so its value (13) does not fit the
        /// ordering of the increments. Do not treat these values as ordered by size.
        /// </summary>
        [EnumMember]
        OneMillionth
    }

    [Serializable]
    [DataContract]
    public enum StatementDeferredChargeStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Pending = 1,
        [EnumMember]
        ChargedToAccount = 2,
        [EnumMember]
        Declined = 3,
        /// <summary>
        /// Each status has an explicit value so that stored statuses keep their meaning if members
        /// are reordered.
        /// </summary>
        [EnumMember]
        ClosedByNewerStatement = 4,
        // The entries above under the names their callers use.
        Posted = ChargedToAccount
    }

    [Serializable]
    [DataContract]
    public enum SystemChallengeAnswerType
    {
        /// <summary>
        /// Starts at 1, so 0 is not a valid answer type and can mark an unset field.
        /// </summary>
        [EnumMember]
        Last4SSN = 1,
        [EnumMember]
        SSN,
        [EnumMember]
        DOB,
        [EnumMember]
        DriversLicenseNumber,
        [EnumMember]
        FirstName,
        [EnumMember]
        MiddleName,
        [EnumMember]
        LastName,
        [EnumMember]
        EmailAddress,
        [EnumMember]
        BusinessName,
        [EnumMember]
        BusinessTaxNumber,
        [EnumMember]
        ZIPCode,
        [EnumMember]
        PhoneNumber,
        [EnumMember]
        NumericalAnswer,
        // The entries above under the names their callers use.
        SystemSecurityNumber = SSN,
        HomePhoneAnswer = PhoneNumber
    }

    [Serializable]
    [DataContract]
    public enum FileExchangeTypeEnum
    {
        /// <summary>
        /// Starts at 1, so a job type of 0 is unset. Append new exchange kinds at the end to keep
        /// stored values.
        /// </summary>
        [EnumMember]
        Lockbox = 1,
        [EnumMember]
        Readings,
        [EnumMember]
        DatabaseQuery,
        [EnumMember]
        ExecuteProgram,
        [EnumMember]
        CalculateBills,
        [EnumMember]
        AgedReceivables,
        [EnumMember]
        ScheduledACH,
        [EnumMember]
        ExpiringCreditCards,
        [EnumMember]
        ExportGLTransactionDetail,
        [EnumMember]
        CloseBatches
    }
    #endregion
}
