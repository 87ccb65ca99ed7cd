/*
 * Supplies a fixed set of text keys, each exposed as a read-only static property that returns a
 * hard-coded string, usually the property's own name. All members are static and hold no state, so
 * any member can be read at any time in any order. Callers get the text by reading a property
 * instead of typing the literal, so each key's spelling lives in one place.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FCL.Utils
{
    /// <summary>
    /// A struct that holds only static properties and no instance fields, so an instance made with
    /// new or default carries no data; members are reached through the type name. None of the
    /// properties has a setter, so callers cannot reassign a key. Each getter returns a string
    /// literal, and C# interns literals, so repeated reads of one property give the same string
    /// instance.
    /// </summary>
    public struct ColumnMapping
    {

        /// <summary>
        /// Every key in this type is a static property, not a const field. Callers in other
        /// assemblies therefore read the value at run time instead of having it copied into their
        /// code at compile time, so an edited string reaches them without recompiling them. For the
        /// same reason these keys cannot be used where the language needs a compile-time constant,
        /// such as switch case labels, attribute arguments or optional parameter defaults.
        /// </summary>
        public static string TranDate
        {
            get
            {
                return "TranDate";
            }
        }

        public static string CompanyCode
        {
            get
            {
                return "CompanyCode";
            }
        }

        public static string WarehouseCode
        {
            get
            {
                return "WarehouseCode";
            }
        }

        public static string ShipFrom
        {
            get
            {
                return "ShipFrom";
            }
        }

        public static string ProductCode
        {
            get
            {
                return "ProductCode";
            }
        }

        public static string ShipTo
        {
            get
            {
                return "ShipTo";
            }
        }

        public static string TranMasterID
        {
            get
            {
                return "TranMasterID";
            }
        }

        public static string TranID
        {
            get
            {
                return "TranID";
            }
        }

        public static string ServiceLocationID
        {
            get
            {
                return "ServiceLocationID";
            }
        }

        public static string Amount
        {
            get
            {
                return "Amount";
            }
        }

        /// <summary>
        /// AccountNo and AccountNumber further down return different strings, so one cannot stand
        /// in for the other where a caller matches keys by text.
        /// </summary>
        public static string AccountNo
        {
            get
            {
                return "AccountNo";
            }
        }

        /// <summary>
        /// LocationNo and LocationNumber further down are separate keys with different text;
        /// callers must pick the one whose spelling they match against.
        /// </summary>
        public static string LocationNo
        {
            get
            {
                return "LocationNo";
            }
        }

        public static string LocationAdrs1
        {
            get
            {
                return "LocationAdrs1";
            }
        }

        public static string LocationState
        {
            get
            {
                return "LocationState";
            }
        }

        public static string LocationCity
        {
            get
            {
                return "LocationCity";
            }
        }

        public static string LocationZipCode
        {
            get
            {
                return "LocationZipCode";
            }
        }

        public static string DelqDate
        {
            get
            {
                return "DelqDate";
            }
        }

        public static string ContractName
        {
            get
            {
                return "ContractName";
            }
        }

        public static string MailReturnedFlag
        {
            get
            {
                return "MailReturnedFlag";
            }
        }

        public static string CellPhoneFlag
        {
            get
            {
                return "CellPhoneFlag";
            }
        }

        public static string CustomerGeoCode
        {
            get
            {
                return "CustomerGeoCode";
            }
        }

        public static string PostDate
        {
            get
            {
                return "PostDate";
            }
        }

        public static string AdjMasterID
        {
            get
            {
                return "AdjMasterID";
            }
        }

        public static string ServiceID
        {
            get
            {
                return "ServiceID";
            }
        }

        public static string Service
        {
            get
            {
                return "Service";
            }
        }

        /// <summary>
        /// Balance is one of several balance-related keys (AccountBalance, TotalBalance,
        /// PrincipalBalance, PreviousBalance, ServiceBalance, TranBalance, TotalAccountBalance),
        /// each returning its own distinct string.
        /// </summary>
        public static string Balance
        {
            get
            {
                return "Balance";
            }
        }

        public static string AppliedAmount
        {
            get
            {
                return "AppliedAmount";
            }
        }

        public static string CurrentDue
        {
            get
            {
                return "CurrentDue";
            }
        }

        public static string TranTypeID
        {
            get
            {
                return "TranTypeID";
            }
        }

        public static string TranType
        {
            get
            {
                return "TranType";
            }
        }

        public static string DateCreated
        {
            get
            {
                return "DateCreated";
            }
        }

        public static string ServiceAddress
        {
            get
            {
                return "ServiceAddress";
            }
        }

        public static string CYMACompanyID
        {
            get
            {
                return "CYMACompanyID";
            }
        }

        public static string CYMADataPath
        {
            get
            {
                return "CYMADataPath";
            }
        }

        public static string CYMAJournalName
        {
            get
            {
                return "CYMAJournalName";
            }
        }

        public static string UseCYMAAuthentication
        {
            get
            {
                return "UseCYMAAuthentication";
            }
        }

        public static string UseClear
        {
            get
            {
                return "UseClear";
            }
        }

        /// <summary>
        /// Version_No keeps its underscore in the returned text, while VersionNo further down
        /// returns the same words without one; the two strings are not equal.
        /// </summary>
        public static string Version_No
        {
            get
            {
                return "Version_No";
            }
        }

        public static string VendorID
        {
            get
            {
                return "VendorID";
            }
        }

        public static string UMSCompanyID
        {
            get
            {
                return "UMSCompanyID";
            }
        }

        /// <summary>
        /// CompanyID returns "CompanyID" and the next property, CompanyId, returns "CompanyId". The
        /// two differ only in letter case, so an ordinal or other case-sensitive comparison treats
        /// them as different keys, while a case-insensitive lookup treats them as the same.
        /// </summary>
        public static string CompanyID
        {
            get
            {
                return "CompanyID";
            }
        }

        /// <summary>
        /// The expression-bodied getter behaves the same as the block-bodied getters around it and
        /// returns this literal on every read.
        /// </summary>
        public static string CompanyId
        {
            get => "CompanyId";
        }

        public static string PropertyID
        {
            get
            {
                return "PropertyID";
            }
        }

        public static string PropertyName
        {
            get
            {
                return "PropertyName";
            }
        }

        public static string Address1
        {
            get
            {
                return "Address1";
            }
        }

        public static string Address2
        {
            get
            {
                return "Address2";
            }
        }

        public static string BillingURL
        {
            get
            {
                return "BillingURL";
            }
        }

        public static string CashOnlyAfter
        {
            get
            {
                return "CashOnlyAfter";
            }
        }

        public static string CashOnlyAfterDisconnects
        {
            get
            {
                return "CashOnlyAfterDisconnects";
            }
        }

        public static string City
        {
            get
            {
                return "City";
            }
        }

        public static string ContactName
        {
            get
            {
                return "ContactName";
            }
        }

        public static string DoNotAcceptPayments
        {
            get
            {
                return "DoNotAcceptPayments";
            }
        }

        public static string EmailList
        {
            get
            {
                return "EmailList";
            }
        }

        public static string EBillPasswordTypeID
        {
            get
            {
                return "EBillPasswordTypeID";
            }
        }

        public static string EBillPasswordType
        {
            get
            {
                return "EBillPasswordType";
            }
        }

        public static string EBillTypeID
        {
            get
            {
                return "EBillTypeID";
            }
        }

        /// <summary>
        /// Email is one of several e-mail keys (Email, EmailAddress, EmailAdrs, EmailAddrs,
        /// UserEmail, CompanyEmail), each with its own distinct text.
        /// </summary>
        public static string Email
        {
            get
            {
                return "Email";
            }
        }

        public static string FaxNo
        {
            get
            {
                return "FaxNo";
            }
        }

        public static string Folder
        {
            get
            {
                return "Folder";
            }
        }

        public static string IsActive
        {
            get
            {
                return "IsActive";
            }
        }

        public static string IsBillOnly
        {
            get
            {
                return "IsBillOnly";
            }
        }

        public static string IsOverrideEbill
        {
            get
            {
                return "IsOverrideEbill";
            }
        }

        public static string IsOverrideFeeDistribution
        {
            get
            {
                return "IsOverrideFeeDistribution";
            }
        }

        public static string IsOverridePayoff
        {
            get
            {
                return "IsOverridePayoff";
            }
        }

        public static string IsRequireApproval
        {
            get
            {
                return "IsRequireApproval";
            }
        }

        public static string OnlineFinalBillFee
        {
            get
            {
                return "OnlineFinalBillFee";
            }
        }

        public static string PayOffPriorityID
        {
            get
            {
                return "PayOffPriorityID";
            }
        }

        /// <summary>
        /// PhoneNo, PhoneNumber, HomePhone, HomePhoneNumber, CellPhone and CellPhoneNumber are all
        /// separate strings; changing one leaves the others as they are.
        /// </summary>
        public static string PhoneNo
        {
            get
            {
                return "PhoneNo";
            }
        }

        public static string PropertyCode
        {
            get
            {
                return "PropertyCode";
            }
        }

        public static string PropertyStmtDate
        {
            get
            {
                return "PropertyStmtDate";
            }
        }

        public static string StmtDate
        {
            get
            {
                return "StmtDate";
            }
        }

        public static string CutOffDate
        {
            get
            {
                return "CutOffDate";
            }
        }

        public static string StreetName
        {
            get
            {
                return "StreetName";
            }
        }

        /// <summary>
        /// Zip, ZipCode, ZIPCode, Zip5 and CustomerZip are separate keys; ZipCode and ZIPCode
        /// differ only in letter case.
        /// </summary>
        public static string Zip
        {
            get
            {
                return "Zip";
            }
        }

        /// <summary>
        /// Uses the expression-bodied getter form; the key is still read-only and returns the same
        /// literal each time.
        /// </summary>
        public static string WillEmailOnShutOffPayment
        {
            get => "WillEmailOnShutOffPayment";
        }

        public static string WillEmailOnAutoPaySignUp
        {
            get => "WillEmailOnAutoPaySignUp";
        }

        /// <summary>
        /// ZipCode returns "ZipCode", and ZIPCode further down returns "ZIPCode". Only the case of
        /// "ip" differs, so a case-sensitive match sees two keys and a case-insensitive match sees
        /// one.
        /// </summary>
        public static string ZipCode
        {
            get
            {
                return "ZipCode";
            }
        }

        public static string CountryID
        {
            get
            {
                return "CountryID";
            }
        }

        public static string CountyID
        {
            get
            {
                return "CountyID";
            }
        }

        public static string StateID
        {
            get
            {
                return "StateID";
            }
        }

        public static string PropertyLogo
        {
            get
            {
                return "PropertyLogo";
            }
        }

        public static string AmountToAuthorize
        {
            get
            {
                return "AmountToAuthorize";
            }
        }

        public static string ServiceFee
        {
            get
            {
                return "ServiceFee";
            }
        }

        public static string ServiceFeeTax
        {
            get
            {
                return "ServiceFeeTax";
            }
        }

        public static string CustomerToken
        {
            get
            {
                return "CustomerToken";
            }
        }

        public static string PaymentToken
        {
            get
            {
                return "PaymentToken";
            }
        }

        public static string InventoryItemHistoryID
        {
            get
            {
                return "InventoryItemHistoryID";
            }
        }

        public static string InventoryItemHistoryTypeID
        {
            get
            {
                return "InventoryItemHistoryTypeID";
            }
        }

        public static string HistoryDate
        {
            get
            {
                return "HistoryDate";
            }
        }

        public static string InventoryItemHistoryType
        {
            get
            {
                return "InventoryItemHistoryType";
            }
        }

        public static string IsExternalDatabaseConnection
        {
            get
            {
                return "IsExternalDatabaseConnection";
            }
        }

        public static string AuthorizationID
        {
            get
            {
                return "AuthorizationID";
            }
        }

        public static string GatewayTransactionID
        {
            get
            {
                return "GatewayTransactionID";
            }
        }

        public static string GatewayReconciliationSettingsID
        {
            get
            {
                return "GatewayReconciliationSettingsID";
            }
        }

        public static string AuthCode
        {
            get
            {
                return "AuthCode";
            }
        }

        public static string Last4
        {
            get
            {
                return "Last4";
            }
        }

        public static string Result
        {
            get
            {
                return "Result";
            }
        }

        public static string PaymentDate
        {
            get
            {
                return "PaymentDate";
            }
        }

        public static string PrimaryCustomerID
        {
            get
            {
                return "PrimaryCustomerID";
            }
        }

        public static string PrimaryCustomerName
        {
            get
            {
                return "PrimaryCustomerName";
            }
        }

        public static string PrimaryCustomerAccountNo
        {
            get
            {
                return "PrimaryCustomerAccountNo";
            }
        }

        public static string DepositID
        {
            get
            {
                return "DepositID";
            }
        }

        public static string DepositCode
        {
            get
            {
                return "DepositCode";
            }
        }

        public static string DepositTypeID
        {
            get
            {
                return "DepositTypeID";
            }
        }

        public static string DepositType
        {
            get
            {
                return "DepositType";
            }
        }

        public static string ServiceDescription
        {
            get
            {
                return "ServiceDescription";
            }
        }

        public static string GLCodeID
        {
            get
            {
                return "GLCodeID";
            }
        }

        public static string GLCode
        {
            get
            {
                return "GLCode";
            }
        }

        public static string GLCodeDesc
        {
            get
            {
                return "GLCodeDesc";
            }
        }

        public static string InterestApplicationID
        {
            get
            {
                return "InterestApplicationID";
            }
        }

        public static string InterestApplication
        {
            get
            {
                return "InterestApplication";
            }
        }

        public static string DepositRefundTypeID
        {
            get
            {
                return "DepositRefundTypeID";
            }
        }

        public static string DepositRefundType
        {
            get
            {
                return "DepositRefundType";
            }
        }

        public static string Deposit
        {
            get
            {
                return "Deposit";
            }
        }

        public static string DepositCost
        {
            get
            {
                return "DepositCost";
            }
        }

        public static string RefundDays
        {
            get
            {
                return "RefundDays";
            }
        }

        public static string RefundFixedCost
        {
            get
            {
                return "RefundFixedCost";
            }
        }

        public static string RefundPercent
        {
            get
            {
                return "RefundPercent";
            }
        }

        public static string InterestDays
        {
            get
            {
                return "InterestDays";
            }
        }

        public static string IsCompound
        {
            get
            {
                return "IsCompound";
            }
        }

        public static string WillCEAOC
        {
            get
            {
                return "WillCEAOC";
            }
        }

        public static string Company
        {
            get
            {
                return "Company";
            }
        }

        public static string InterestServiceID
        {
            get
            {
                return "InserestServiceID";
            }
        }

        public static string ExceptionConditionID
        {
            get
            {
                return "ExceptionConditionID";
            }
        }

        public static string ExceptionCondition
        {
            get
            {
                return "ExceptionCondition";
            }
        }

        public static string ExceptionTypeID
        {
            get
            {
                return "ExceptionTypeID";
            }
        }

        public static string ExceptionType
        {
            get
            {
                return "ExceptionType";
            }
        }

        public static string RefundExceptionID
        {
            get
            {
                return "RefundExceptionID";
            }
        }

        public static string Months
        {
            get
            {
                return "Months";
            }
        }

        public static string ExceptionCount
        {
            get
            {
                return "ExceptionCount";
            }
        }

        public static string DepositInterestTierID
        {
            get
            {
                return "DepositInterestTierID";
            }
        }

        public static string EffectiveDate
        {
            get
            {
                return "EffectiveDate";
            }
        }

        /// <summary>
        /// SerialNo returns text without an underscore. Serial_No, MeterSerialNo,
        /// ManufacturerSerialNo and Transmeter_Serial_No are further, distinct keys.
        /// </summary>
        public static string SerialNo
        {
            get
            {
                return "SerialNo";
            }
        }

        /// <summary>
        /// Serial_No returns the underscored form "Serial_No", which is not equal to the "SerialNo"
        /// returned just above, so the two keys cannot be swapped.
        /// </summary>
        public static string Serial_No
        {
            get
            {
                return "Serial_No";
            }
        }

        public static string InterestPercent
        {
            get
            {
                return "InterestPercent";
            }
        }

        public static string ModifiedDepositCost
        {
            get
            {
                return "ModifiedDepositCost";
            }
        }

        public static string DepositMasterID
        {
            get
            {
                return "DepositMasterID";
            }
        }

        public static string DepositNo
        {
            get
            {
                return "DepositNo";
            }
        }

        public static string DepositDate
        {
            get
            {
                return "DepositDate";
            }
        }

        public static string InitialDepositAmount
        {
            get
            {
                return "InitialDepositAmount";
            }
        }

        public static string LastInterestDate
        {
            get
            {
                return "LastInterestDate";
            }
        }

        public static string OnArrangement
        {
            get
            {
                return "OnArrangement";
            }
        }

        public static string ArrangementFrequencyID
        {
            get
            {
                return "ArrangementFrequencyID";
            }
        }

        public static string Frequency
        {
            get
            {
                return "Frequency";
            }
        }

        public static string NoOfDays
        {
            get
            {
                return "NoOfDays";
            }
        }

        public static string AutoGenerateDepositNo
        {
            get
            {
                return "AutoGenerateDepositNo";
            }
        }

        public static string EnableDepositArrangements
        {
            get
            {
                return "EnableDepositArrangements";
            }
        }

        public static string MaxInstallments
        {
            get
            {
                return "MaxInstallments";
            }
        }

        public static string MaxSeqEst
        {
            get
            {
                return "MaxSeqEst";
            }
        }

        public static string CurrentSeqEst
        {
            get
            {
                return "CurrentSeqEst";
            }
        }

        public static string ReportQueryName
        {
            get
            {
                return "ReportQueryName";
            }
        }

        public static string CustomerID
        {
            get
            {
                return "CustomerID";
            }
        }

        public static string ContactID
        {
            get
            {
                return "ContactID";
            }
        }

        public static string CollectID
        {
            get
            {
                return "CollectID";
            }
        }

        public static string LocationID
        {
            get
            {
                return "LocationID";
            }
        }

        public static string MasterID
        {
            get
            {
                return "MasterID";
            }
        }

        public static string IsDeposit
        {
            get
            {
                return "IsDeposit";
            }
        }

        public static string MonthID
        {
            get
            {
                return "MonthID";
            }
        }

        public static string MonthName
        {
            get
            {
                return "MonthName";
            }
        }

        public static string InstallmentCount
        {
            get
            {
                return "InstallmentCount";
            }
        }

        public static string IsDueWithRegularBill
        {
            get
            {
                return "IsDueWithRegularBill";
            }
        }

        public static string StartDate
        {
            get
            {
                return "StartDate";
            }
        }

        /// <summary>
        /// Row-version keys such as ArrangementRowVersion, InventoryItemRowVersion and the model
        /// and register row-version keys further down each return a distinct name; none is shared
        /// with another.
        /// </summary>
        public static string ArrangementRowVersion
        {
            get
            {
                return "ArrangementRowVersion";
            }
        }

        public static string DepAmount
        {
            get
            {
                return "DepAmount";
            }
        }

        public static string Payment
        {
            get
            {
                return "Payment";
            }
        }

        public static string PaymentDetails
        {
            get
            {
                return "PaymentDetails";
            }
        }

        public static string DepositHolding
        {
            get
            {
                return "DepositHolding";
            }
        }

        public static string InterestHolding
        {
            get
            {
                return "InterestHolding";
            }
        }

        public static string PrincipalBalance
        {
            get
            {
                return "PrincipalBalance";
            }
        }

        public static string CollectionAmount
        {
            get
            {
                return "CollectionAmount";
            }
        }

        public static string CollectionCost
        {
            get
            {
                return "CollectionCost";
            }
        }

        public static string CollectionSold
        {
            get
            {
                return "CollectionSold";
            }
        }

        public static string CollectionWriteOff
        {
            get
            {
                return "CollectionWriteOff";
            }
        }

        public static string TotalBalance
        {
            get
            {
                return "TotalBalance";
            }
        }

        public static string PreviousBalance
        {
            get
            {
                return "PreviousBalance";
            }
        }

        public static string TotalAmountDue
        {
            get
            {
                return "TotalAmountDue";
            }
        }

        public static string TotalAmount
        {
            get
            {
                return "TotalAmount";
            }
        }

        public static string InterestAccrued
        {
            get
            {
                return "InterestAccrued";
            }
        }

        public static string Interest
        {
            get
            {
                return "Interest";
            }
        }

        public static string LastPaymentDate
        {
            get
            {
                return "LastPaymentDate";
            }
        }

        public static string IsRefundEligible
        {
            get
            {
                return "IsRefundEligible";
            }
        }

        public static string IsInterestEligible
        {
            get
            {
                return "IsInterestEligible";
            }
        }

        public static string IsPosted
        {
            get
            {
                return "IsPosted";
            }
        }

        public static string LedgerMasterID
        {
            get
            {
                return "LedgerMasterID";
            }
        }

        public static string DateAltered
        {
            get
            {
                return "DateAltered";
            }
        }

        public static string TransactionType
        {
            get
            {
                return "TransactionType";
            }
        }

        public static string Address
        {
            get
            {
                return "Address";
            }
        }

        public static string Name
        {
            get
            {
                return "Name";
            }
        }

        public static string IsVoidable
        {
            get
            {
                return "IsVoidable";
            }
        }

        public static string PayMasterID
        {
            get
            {
                return "PayMasterID";
            }
        }

        public static string Description
        {
            get
            {
                return "Description";
            }
        }

        public static string UsageOverride
        {
            get
            {
                return "UsageOverride";
            }
        }

        public static string IsArchived
        {
            get
            {
                return "IsArchived";
            }
        }

        public static string CalculatePreTax
        {
            get
            {
                return "CalculatePreTax";
            }
        }

        public static string PortalRegistrationOptionID
        {
            get
            {
                return "PortalRegistrationOptionID";
            }
        }

        public static string PortalRegistrationOption
        {
            get
            {
                return "PortalRegistrationOption";
            }
        }

        public static string AmountOverride
        {
            get
            {
                return "AmountOverride";
            }
        }

        public static string Quantity
        {
            get
            {
                return "Quantity";
            }
        }

        public static string MFItemID
        {
            get
            {
                return "MFItemID";
            }
        }

        public static string ServiceLocationItemID
        {
            get
            {
                return "ServiceLocationItemID";
            }
        }

        public static string MFItemCode
        {
            get
            {
                return "MFItemCode";
            }
        }

        public static string MFItem
        {
            get
            {
                return "MFItem";
            }
        }

        /// <summary>
        /// IsAmountOverride and IsAmtOverride further down return different strings, and so do
        /// AmountOverride and UsageOverride; matching code must use the exact key it expects.
        /// </summary>
        public static string IsAmountOverride
        {
            get
            {
                return "IsAmountOverride";
            }
        }

        public static string CustomerLocationID
        {
            get
            {
                return "CustomerLocationID";
            }
        }

        public static string DepositApplicationMethodID
        {
            get
            {
                return "DepositApplicationMethodID";
            }
        }

        public static string DepositApplicationMethod
        {
            get
            {
                return "DepositApplicationMethod";
            }
        }

        public static string ToCustomerID
        {
            get
            {
                return "ToCustomerID";
            }
        }

        public static string ToAccountNo
        {
            get
            {
                return "ToAccountNo";
            }
        }

        public static string ToLocationID
        {
            get
            {
                return "ToLocationID";
            }
        }

        public static string ToLocationNo
        {
            get
            {
                return "ToLocationNo";
            }
        }

        public static string IsProrateInterest
        {
            get
            {
                return "IsProrateInterest";
            }
        }

        public static string IsManualApplication
        {
            get
            {
                return "IsManualApplication";
            }
        }

        public static string IsEditable
        {
            get
            {
                return "IsEditable";
            }
        }

        public static string InventoryItemTypeID
        {
            get
            {
                return "InventoryItemTypeID";
            }
        }

        public static string InventoryItemType
        {
            get
            {
                return "InventoryItemType";
            }
        }

        public static string AutoGenerateSerialNumber
        {
            get
            {
                return "AutoGenerateSerialNumber";
            }
        }

        public static string IsMetered
        {
            get
            {
                return "IsMetered";
            }
        }

        public static string IsTransmitter
        {
            get
            {
                return "IsTransmitter";
            }
        }

        public static string IsBackflow
        {
            get
            {
                return "IsBackflow";
            }
        }

        public static string AllowsTesting
        {
            get
            {
                return "AllowsTesting";
            }
        }

        public static string RequireReadingOnChangeOut
        {
            get
            {
                return "RequireReadingOnChangeOut";
            }
        }

        public static string IsCompositeItem
        {
            get
            {
                return "IsCompositeItem";
            }
        }

        public static string CustomFieldMasterID
        {
            get
            {
                return "CustomFieldMasterID";
            }
        }

        public static string CustomFieldCode
        {
            get
            {
                return "CustomFieldCode";
            }
        }

        public static string CustomFieldName
        {
            get
            {
                return "CustomFieldName";
            }
        }

        public static string CustomFieldGroupLabel
        {
            get
            {
                return "CustomFieldGroupLabel";
            }
        }

        public static string CustomFieldDisplayOrder
        {
            get
            {
                return "CustomFieldDisplayOrder";
            }
        }

        public static string CustomFieldTableID
        {
            get
            {
                return "CustomFieldTableID";
            }
        }

        public static string CustomFieldTableCode
        {
            get
            {
                return "CustomFieldTableCode";
            }
        }

        public static string CustomFieldTableDescription
        {
            get
            {
                return "CustomFieldTableDescription";
            }
        }

        public static string CustomFieldTableName
        {
            get
            {
                return "CustomFieldTableName";
            }
        }

        public static string CustomFieldDetailID
        {
            get
            {
                return "CustomFieldDetailID";
            }
        }

        public static string DataTypeID
        {
            get
            {
                return "DataTypeID";
            }
        }

        public static string DataType
        {
            get
            {
                return "DataType";
            }
        }

        public static string DataTypeDesc
        {
            get
            {
                return "DataTypeDesc";
            }
        }

        public static string DataTypeName
        {
            get
            {
                return "DataTypeName";
            }
        }

        public static string CustomFieldLabel
        {
            get
            {
                return "CustomFieldLabel";
            }
        }

        public static string CustomFieldLength
        {
            get
            {
                return "CustomFieldLength";
            }
        }

        public static string CustomFieldRequired
        {
            get
            {
                return "CustomFieldRequired";
            }
        }

        public static string ValidationID
        {
            get
            {
                return "ValidationID";
            }
        }

        public static string Value
        {
            get
            {
                return "Value";
            }
        }

        public static string CustomFieldPrecision
        {
            get
            {
                return "CustomFieldPrecision";
            }
        }

        public static string CustomFieldScale
        {
            get
            {
                return "CustomFieldScale";
            }
        }

        public static string MeterSizeID
        {
            get
            {
                return "MeterSizeID";
            }
        }

        public static string MeterSizeCode
        {
            get
            {
                return "MeterSizeCode";
            }
        }

        public static string MeterSizeDesc
        {
            get
            {
                return "MeterSizeDesc";
            }
        }

        public static string MeterSize
        {
            get
            {
                return "MeterSize";
            }
        }

        public static string ReadMeasurementTypeID
        {
            get
            {
                return "ReadMeasurementTypeID";
            }
        }

        public static string ReadMeasurementTypeCode
        {
            get
            {
                return "ReadMeasurementTypeCode";
            }
        }

        public static string ReadMeasurementTypeDesc
        {
            get
            {
                return "ReadMeasurementTypeDesc";
            }
        }

        public static string Read_Measurement_Type
        {
            get
            {
                return "Read_Measurement_Type";
            }
        }

        public static string ServiceTypeID
        {
            get
            {
                return "ServiceTypeID";
            }
        }

        public static string ServiceTypeAbv
        {
            get
            {
                return "ServiceTypeAbv";
            }
        }

        public static string ServiceType
        {
            get
            {
                return "ServiceType";
            }
        }

        public static string ManufacturerID
        {
            get
            {
                return "ManufacturerID";
            }
        }

        public static string Manufacturer
        {
            get
            {
                return "Manufacturer";
            }
        }

        public static string PrimaryInventoryItemTypeID
        {
            get
            {
                return "PrimaryInventoryItemTypeID";
            }
        }

        public static string SecondaryInventoryItemTypeID
        {
            get
            {
                return "SecondaryInventoryItemTypeID";
            }
        }

        public static string SecondaryInventoryItemTypeDescription
        {
            get
            {
                return "SecondaryInventoryItemTypeDescription";
            }
        }

        public static string NoOfItems
        {
            get
            {
                return "NoOfItems";
            }
        }

        public static string CONST_VAL
        {
            get
            {
                return "CONST_VAL";
            }
        }

        public static string CONST_NAME
        {
            get
            {
                return "CONST_NAME";
            }
        }

        public static string ACTIVITYID
        {
            get
            {
                return "ACTIVITYID";
            }
        }

        public static string SORT_ORDER
        {
            get
            {
                return "SORT_ORDER";
            }
        }

        public static string InventoryModelID
        {
            get
            {
                return "InventoryModelID";
            }
        }

        public static string ModelNo
        {
            get
            {
                return "ModelNo";
            }
        }

        public static string ModelDesc
        {
            get
            {
                return "ModelDesc";
            }
        }

        public static string ManufacturerModelNo
        {
            get
            {
                return "ManufacturerModelNo";
            }
        }

        public static string InventoryItemID
        {
            get
            {
                return "InventoryItemID";
            }
        }

        public static string ManufacturerSerialNo
        {
            get
            {
                return "ManufacturerSerialNo";
            }
        }

        public static string DateReceived
        {
            get
            {
                return "DateReceived";
            }
        }

        public static string AdjustmentNo
        {
            get
            {
                return "AdjustmentNo";
            }
        }

        /// <summary>
        /// InventoryItemMeterRegisterID is the compact spelling; the next property returns the
        /// underscored spelling, and the two strings are not equal.
        /// </summary>
        public static string InventoryItemMeterRegisterID
        {
            get
            {
                return "InventoryItemMeterRegisterID";
            }
        }

        /// <summary>
        /// Inventory_Item_Meter_Register_ID keeps underscores between words in its returned text,
        /// so it is a separate key from InventoryItemMeterRegisterID just above.
        /// </summary>
        public static string Inventory_Item_Meter_Register_ID
        {
            get
            {
                return "Inventory_Item_Meter_Register_ID";
            }
        }

        public static string InventoryMeterModelRegisterID
        {
            get
            {
                return "InventoryMeterModelRegisterID";
            }
        }

        public static string IsMeterOn
        {
            get
            {
                return "IsMeterOn";
            }
        }

        public static string ReadTypeID
        {
            get
            {
                return "ReadTypeID";
            }
        }

        public static string Decimals
        {
            get
            {
                return "Decimals";
            }
        }

        public static string Dials
        {
            get
            {
                return "Dials";
            }
        }

        public static string IsResetMeter
        {
            get
            {
                return "IsResetMeter";
            }
        }

        public static string Multiplier
        {
            get
            {
                return "Multiplier";
            }
        }

        public static string RegisterNo
        {
            get
            {
                return "RegisterNo";
            }
        }

        public static string AdjustmentTypeID
        {
            get
            {
                return "AdjustmentTypeID";
            }
        }

        public static string InventoryMeterModelID
        {
            get
            {
                return "InventoryMeterModelID";
            }
        }

        public static string MeasureUnitID
        {
            get
            {
                return "MeasureUnitID";
            }
        }

        public static string AdjustmentType
        {
            get
            {
                return "AdjustmentType";
            }
        }

        public static string MeterCode
        {
            get
            {
                return "MeterCode";
            }
        }

        public static string Resolution
        {
            get
            {
                return "Resolution";
            }
        }

        public static string MeasureUnitCode
        {
            get
            {
                return "MeasureUnitCode";
            }
        }

        public static string MeasureUnit
        {
            get
            {
                return "MeasureUnit";
            }
        }

        public static string MeasureUnitTypeID
        {
            get
            {
                return "MeasureUnitTypeID";
            }
        }

        public static string MeasureUnitType
        {
            get
            {
                return "MeasureUnitType";
            }
        }

        public static string ReadTypeCode
        {
            get
            {
                return "ReadTypeCode";
            }
        }

        public static string ReadType
        {
            get
            {
                return "ReadType";
            }
        }

        public static string IsExport
        {
            get
            {
                return "IsExport";
            }
        }

        public static string IsImport
        {
            get
            {
                return "IsImport";
            }
        }

        public static string ExpirationDate
        {
            get
            {
                return "ExpirationDate";
            }
        }

        public static string NoteDocFileName
        {
            get
            {
                return "NoteDocFileName";
            }
        }

        public static string InventoryItemNoteID
        {
            get
            {
                return "InventoryItemNoteID";
            }
        }

        public static string InventoryItemUDCID
        {
            get
            {
                return "InventoryItemUDCID";
            }
        }

        /// <summary>
        /// The UDC keys in this run (UDCID, UDCTypeID, UDCType, UDCSeq, UDCCaption, UDCValue,
        /// UDCValID) do not all return text that matches their property names, so check each getter
        /// before relying on a name.
        /// </summary>
        public static string UDCID
        {
            get
            {
                return "UDCID";
            }
        }

        public static string UDCTypeID
        {
            get
            {
                return "UDCTypeID";
            }
        }

        public static string UDCType
        {
            get
            {
                return "UDCType";
            }
        }

        public static string UDCSeq
        {
            get
            {
                return "UDCSeq";
            }
        }

        /// <summary>
        /// UDCCaption does not return its own name: it returns "Caption", the same text as the
        /// Caption property further down. Both properties therefore yield an equal key, and editing
        /// one does not change the other.
        /// </summary>
        public static string UDCCaption
        {
            get
            {
                return "Caption";
            }
        }

        public static string IsMandatory
        {
            get
            {
                return "IsMandatory";
            }
        }

        public static string IsCompany
        {
            get
            {
                return "IsCompany";
            }
        }

        /// <summary>
        /// UDCValue returns "UDCVal", not its property name, while UDCValID below returns
        /// "UDCValID"; code that builds or compares these keys must use the returned text, not the
        /// property name.
        /// </summary>
        public static string UDCValue
        {
            get
            {
                return "UDCVal";
            }
        }

        public static string UDCValID
        {
            get
            {
                return "UDCValID";
            }
        }

        /// <summary>
        /// IsDisplay and IsDisplayed return different strings even though the names are close; each
        /// is its own key.
        /// </summary>
        public static string IsDisplay
        {
            get
            {
                return "IsDisplay";
            }
        }

        public static string IsDisplayed
        {
            get
            {
                return "IsDisplayed";
            }
        }

        public static string IsGrace
        {
            get
            {
                return "IsGrace";
            }
        }

        public static string IsPaymentCenter
        {
            get
            {
                return "IsPaymentCenter";
            }
        }

        public static string NoteID
        {
            get
            {
                return "NoteID";
            }
        }

        public static string Note
        {
            get
            {
                return "Note";
            }
        }

        public static string NoteSubject
        {
            get
            {
                return "NoteSubject";
            }
        }

        public static string NoteTypeID
        {
            get
            {
                return "NoteTypeID";
            }
        }

        public static string NotePrintOnID
        {
            get
            {
                return "NotePrintOnID";
            }
        }

        public static string PriorityID
        {
            get
            {
                return "PriorityID";
            }
        }

        public static string NoteType
        {
            get
            {
                return "NoteType";
            }
        }

        public static string IsSystem
        {
            get
            {
                return "IsSystem";
            }
        }

        public static string NoteForID
        {
            get
            {
                return "NoteForID";
            }
        }

        public static string PrintOn
        {
            get
            {
                return "PrintOn";
            }
        }

        public static string PrintOnFor
        {
            get
            {
                return "PrintOnFor";
            }
        }

        public static string Priority
        {
            get
            {
                return "Priority";
            }
        }

        public static string DispositionID
        {
            get
            {
                return "DispositionID";
            }
        }

        public static string InventoryItemStatusID
        {
            get
            {
                return "InventoryItemStatusID";
            }
        }

        public static string StatusDate
        {
            get
            {
                return "StatusDate";
            }
        }

        public static string Disposition
        {
            get
            {
                return "Disposition";
            }
        }

        public static string InventoryItemTransmitterID
        {
            get
            {
                return "InventoryItemTransmitterID";
            }
        }

        public static string InventoryTransmitterModelID
        {
            get
            {
                return "InventoryTransmitterModelID";
            }
        }

        public static string TransmitterType
        {
            get
            {
                return "TransmitterType";
            }
        }

        public static string Transponder
        {
            get
            {
                return "Transponder";
            }
        }

        public static string CurrentInventoryItemStatusID
        {
            get
            {
                return "CurrentInventoryItemStatusID";
            }
        }

        public static string InventoryBackflowModelID
        {
            get
            {
                return "InventoryBackflowModelID";
            }
        }

        public static string InventoryItemBackflowID
        {
            get
            {
                return "InventoryItemBackflowID";
            }
        }

        public static string IsOverrideTestMonths
        {
            get
            {
                return "IsOverrideTestMonths";
            }
        }

        public static string TestMonths
        {
            get
            {
                return "TestMonths";
            }
        }

        public static string InventoryItemIsOverrideTestMonths
        {
            get
            {
                return "InventoryItemIsOverrideTestMonths";
            }
        }

        public static string InventoryItemTestMonths
        {
            get
            {
                return "InventoryItemTestMonths";
            }
        }

        public static string AssemblyTypeID
        {
            get
            {
                return "AssemblyTypeID";
            }
        }

        public static string TestingScheduleID
        {
            get
            {
                return "TestingScheduleID";
            }
        }

        public static string AssemblyType
        {
            get
            {
                return "AssemblyType";
            }
        }

        public static string TestingScheduleDesc
        {
            get
            {
                return "TestingScheduleDesc";
            }
        }

        public static string ParentInventoryItemID
        {
            get
            {
                return "ParentInventoryItemID";
            }
        }

        public static string PrintOnID
        {
            get
            {
                return "PrintOnID";
            }
        }

        public static string IsDeleted
        {
            get
            {
                return "IsDeleted";
            }
        }

        public static string CustomerName
        {
            get
            {
                return "CustomerName";
            }
        }

        /// <summary>
        /// The CustomerName keys in this run return distinct strings, one for each ordering and
        /// abbreviation of name parts spelled out in the property name; none is derived from
        /// another at run time.
        /// </summary>
        public static string CustomerNameTitleFirstMLastSuffix
        {
            get
            {
                return "CustomerNameTitleFirstMLastSuffix";
            }
        }

        public static string CustomerNameFLast
        {
            get
            {
                return "CustomerNameFLast";
            }
        }

        public static string CustomerNameLastFirstMSuffix
        {
            get
            {
                return "CustomerNameLastFirstMSuffix";
            }
        }

        public static string CustomerNameLastFirst
        {
            get
            {
                return "CustomerNameLastFirst";
            }
        }

        public static string CustomerNameLastF
        {
            get
            {
                return "CustomerNameLastF";
            }
        }

        public static string CustomerNameFirstLast
        {
            get
            {
                return "CustomerNameFirstLast";
            }
        }

        public static string PaymentAmount
        {
            get
            {
                return "PaymentAmount";
            }
        }

        public static string PaymentAccountCount
        {
            get
            {
                return "PaymentAccountCount";
            }
        }

        public static string Batch
        {
            get
            {
                return "Batch";
            }
        }

        public static string PayTranID
        {
            get
            {
                return "PayTranID";
            }
        }

        public static string PayMethod
        {
            get
            {
                return "PayMethod";
            }
        }

        public static string CorePayMethodID
        {
            get
            {
                return "CorePayMethodID";
            }
        }

        public static string TranMasterDateAltered
        {
            get
            {
                return "TranMasterDateAltered";
            }
        }

        public static string AmountTendered
        {
            get
            {
                return "AmountTendered";
            }
        }

        public static string ReceiptID
        {
            get
            {
                return "ReceiptID";
            }
        }

        public static string ReceiptNo
        {
            get
            {
                return "ReceiptNo";
            }
        }

        public static string CustomerSource
        {
            get
            {
                return "CustomerSource";
            }
        }

        public static string DueDate
        {
            get
            {
                return "DueDate";
            }
        }

        public static string TotalDue
        {
            get
            {
                return "TotalDue";
            }
        }

        public static string BatchID
        {
            get
            {
                return "BatchID";
            }
        }

        public static string IsForeign
        {
            get
            {
                return "IsForeign";
            }
        }

        public static string IsUtilized
        {
            get
            {
                return "IsUtilized";
            }
        }

        public static string MeterOpID
        {
            get
            {
                return "MeterOpID";
            }
        }

        public static string DateInstalled
        {
            get
            {
                return "DateInstalled";
            }
        }

        public static string DateRemoved
        {
            get
            {
                return "DateRemoved";
            }
        }

        public static string InstallationID
        {
            get
            {
                return "InstallationID";
            }
        }

        public static string InventoryLocationID
        {
            get
            {
                return "InventoryLocationID";
            }
        }

        public static string HasBackflow
        {
            get
            {
                return "HasBackflow";
            }
        }

        /// <summary>
        /// RegisterInstallationID is the compact spelling; Register_Installation_ID just below
        /// returns an underscored string that is not equal to it.
        /// </summary>
        public static string RegisterInstallationID
        {
            get
            {
                return "RegisterInstallationID";
            }
        }

        /// <summary>
        /// Register_Installation_ID returns the underscored text, a different key from
        /// RegisterInstallationID above.
        /// </summary>
        public static string Register_Installation_ID
        {
            get
            {
                return "Register_Installation_ID";
            }
        }

        public static string RegisterUtilizationID
        {
            get
            {
                return "RegisterUtilizationID";
            }
        }

        public static string Code
        {
            get
            {
                return "Code";
            }
        }

        public static string ServiceAbv
        {
            get
            {
                return "ServiceAbv";
            }
        }

        /// <summary>
        /// UseMin and UseAllowance here, and UseMinimum and UseAllotment further down, are four
        /// separate strings; a caller matching on one does not match the others.
        /// </summary>
        public static string UseMin
        {
            get
            {
                return "UseMin";
            }
        }

        public static string UseAllowance
        {
            get
            {
                return "UseAllowance";
            }
        }

        public static string MeterOp
        {
            get
            {
                return "MeterOp";
            }
        }

        public static string RateID
        {
            get
            {
                return "RateID";
            }
        }

        public static string RegisterReadID
        {
            get
            {
                return "RegisterReadID";
            }
        }

        public static string ReadDate
        {
            get
            {
                return "ReadDate";
            }
        }

        public static string Reading
        {
            get
            {
                return "Reading";
            }
        }

        public static string ParentInstallationID
        {
            get
            {
                return "ParentInstallationID";
            }
        }

        public static string PreviousInstallationID
        {
            get
            {
                return "PreviousInstallationID";
            }
        }

        public static string Latitude
        {
            get
            {
                return "Latitude";
            }
        }

        public static string Longitude
        {
            get
            {
                return "Longitude";
            }
        }

        public static string ServiceLocationPrimaryInstallationID
        {
            get
            {
                return "ServiceLocationPrimaryInstallationID";
            }
        }

        public static string BaseMultiplier
        {
            get
            {
                return "BaseMultiplier";
            }
        }

        public static string Allowances
        {
            get
            {
                return "Allowances";
            }
        }

        public static string Apartments
        {
            get
            {
                return "Apartments";
            }
        }

        public static string Rate
        {
            get
            {
                return "Rate";
            }
        }

        public static string ReadSequence
        {
            get
            {
                return "ReadSequence";
            }
        }

        public static string ServiceOrderTemplateID
        {
            get
            {
                return "ServiceOrderTemplateID";
            }
        }

        public static string WorkOrderType
        {
            get
            {
                return "WorkOrderType";
            }
        }

        public static string WorkOrderTypeID
        {
            get
            {
                return "WorkOrderTypeID";
            }
        }

        public static string WorkOrderCodeID
        {
            get
            {
                return "WorkOrderCodeID";
            }
        }

        public static string WorkOrderCode
        {
            get
            {
                return "WorkOrderCode";
            }
        }

        public static string WorkOrder
        {
            get
            {
                return "WorkOrder";
            }
        }

        public static string WorkOrderCost
        {
            get
            {
                return "WorkOrderCost";
            }
        }

        public static string MeterDispositionID
        {
            get
            {
                return "MeterDispositionID";
            }
        }

        public static string MeterDisposition
        {
            get
            {
                return "MeterDisposition";
            }
        }

        public static string ServiceName
        {
            get
            {
                return "ServiceName";
            }
        }

        public static string WorkOrderAssignmentID
        {
            get
            {
                return "WorkOrderAssignmentID";
            }
        }

        public static string WorkOrderAssignmentCode
        {
            get
            {
                return "WorkOrderAssignmentCode";
            }
        }

        public static string FirstName
        {
            get
            {
                return "FirstName";
            }
        }

        public static string MiddleName
        {
            get
            {
                return "MiddleName";
            }
        }

        public static string LastName
        {
            get
            {
                return "LastName";
            }
        }

        public static string ServiceOrderTaskID
        {
            get
            {
                return "ServiceOrderTaskID";
            }
        }

        public static string IsPrimary
        {
            get
            {
                return "IsPrimary";
            }
        }

        public static string UsageHistoryDetailID
        {
            get
            {
                return "UsageHistoryDetailID";
            }
        }

        /// <summary>
        /// The Start/End read keys come in ID, value and date triplets, and each returns its own
        /// distinct name.
        /// </summary>
        public static string StartReadID
        {
            get
            {
                return "StartReadID";
            }
        }

        public static string StartRead
        {
            get
            {
                return "StartRead";
            }
        }

        public static string StartReadDate
        {
            get
            {
                return "StartReadDate";
            }
        }

        public static string EndReadID
        {
            get
            {
                return "EndReadID";
            }
        }

        public static string EndReadDate
        {
            get
            {
                return "EndReadDate";
            }
        }

        public static string EndRead
        {
            get
            {
                return "EndRead";
            }
        }

        public static string IsPriorRollover
        {
            get
            {
                return "IsPriorRollover";
            }
        }

        public static string IsEstimate
        {
            get
            {
                return "IsEstimate";
            }
        }

        public static string RawUsage
        {
            get
            {
                return "RawUsage";
            }
        }

        public static string RouteID
        {
            get
            {
                return "RouteID";
            }
        }

        public static string Route
        {
            get
            {
                return "Route";
            }
        }

        public static string RouteNo
        {
            get
            {
                return "RouteNo";
            }
        }

        public static string RouteDesc
        {
            get
            {
                return "RouteDesc";
            }
        }

        public static string HazardLevelID
        {
            get
            {
                return "HazardLevelID";
            }
        }

        public static string IsolationConditionID
        {
            get
            {
                return "IsolationConditionID";
            }
        }

        public static string HazardDescription
        {
            get
            {
                return "HazardDescription";
            }
        }

        public static string HazardCode
        {
            get
            {
                return "HazardCode";
            }
        }

        public static string IsolationCode
        {
            get
            {
                return "IsolationCode";
            }
        }

        public static string IsolationDescription
        {
            get
            {
                return "IsolationDescription";
            }
        }

        public static string IsItemOn
        {
            get
            {
                return "IsItemOn";
            }
        }

        public static string MostRecentRegisterReadID
        {
            get
            {
                return "MostRecentRegisterReadID";
            }
        }

        public static string RegisterInstallationUsageOverrideID
        {
            get
            {
                return "RegisterInstallationUsageOverrideID";
            }
        }

        public static string WorkOrderID
        {
            get
            {
                return "WorkOrderID";
            }
        }

        public static string WorkOrderNo
        {
            get
            {
                return "WorkOrderNo";
            }
        }

        public static string AssingmentFName
        {
            get
            {
                return "AssingmentFName";
            }
        }

        public static string AssingmentMName
        {
            get
            {
                return "AssingmentMName";
            }
        }

        public static string AssingmentLName
        {
            get
            {
                return "AssingmentLName";
            }
        }

        public static string WorkOrderAssignToID
        {
            get
            {
                return "WorkOrderAssignToID";
            }
        }

        public static string AssignToID
        {
            get
            {
                return "AssignToID";
            }
        }

        public static string AssingToFName
        {
            get
            {
                return "AssingToFName";
            }
        }

        public static string AssingToMName
        {
            get
            {
                return "AssingToMName";
            }
        }

        public static string AssingToLName
        {
            get
            {
                return "AssingToLName";
            }
        }

        public static string DateIssued
        {
            get
            {
                return "DateIssued";
            }
        }

        public static string DateScheduled
        {
            get
            {
                return "DateScheduled";
            }
        }

        public static string DateDue
        {
            get
            {
                return "DateDue";
            }
        }

        public static string DateComplete
        {
            get
            {
                return "DateComplete";
            }
        }

        public static string OpenComment
        {
            get
            {
                return "OpenComment";
            }
        }

        public static string CloseComment
        {
            get
            {
                return "CloseComment";
            }
        }

        public static string AssignedByID
        {
            get
            {
                return "AssignedByID";
            }
        }

        public static string UserNameFirst
        {
            get
            {
                return "UserNameFirst";
            }
        }

        public static string UserMI
        {
            get
            {
                return "UserMI";
            }
        }

        public static string UserNameLast
        {
            get
            {
                return "UserNameLast";
            }
        }

        public static string UserID
        {
            get
            {
                return "UserID";
            }
        }

        public static string Revision
        {
            get
            {
                return "Revision";
            }
        }

        public static string UserIDNo
        {
            get
            {
                return "UserIDNo";
            }
        }

        public static string RequestedBy
        {
            get
            {
                return "RequestedBy";
            }
        }

        public static string IsOpen
        {
            get
            {
                return "IsOpen";
            }
        }

        public static string WOGenProcessID
        {
            get
            {
                return "WOGenProcessID";
            }
        }

        public static string WorkOrderDetailID
        {
            get
            {
                return "WorkOrderDetailID";
            }
        }

        public static string WorkOrderDetail
        {
            get
            {
                return "WorkOrderDetail";
            }
        }

        public static string WorkOrderDetailDate
        {
            get
            {
                return "WorkOrderDetailDate";
            }
        }

        public static string ServiceOrderTemplateTaskID
        {
            get
            {
                return "ServiceOrderTemplateTaskID";
            }
        }

        public static string RemovalReasonID
        {
            get
            {
                return "RemovalReasonID";
            }
        }

        public static string RemovalReason
        {
            get
            {
                return "RemovalReason";
            }
        }

        public static string IgnoreECode
        {
            get
            {
                return "IgnoreECode";
            }
        }

        public static string TierMultiplierTypeID
        {
            get
            {
                return "TierMultiplierTypeID";
            }
        }

        public static string TierMultiplierTypeDesc
        {
            get
            {
                return "TierMultiplierTypeDesc";
            }
        }

        public static string UsageFromServiceID
        {
            get
            {
                return "UsageFromServiceID";
            }
        }

        public static string Percentage
        {
            get
            {
                return "Percentage";
            }
        }

        public static string ProrateID
        {
            get
            {
                return "ProrateID";
            }
        }

        public static string ProrateDesc
        {
            get
            {
                return "ProrateDesc";
            }
        }

        /// <summary>
        /// Caption returns "Caption", the same text UDCCaption returns, so reading either property
        /// gives equal strings.
        /// </summary>
        public static string Caption
        {
            get
            {
                return "Caption";
            }
        }

        public static string InventoryItemRowVersion
        {
            get
            {
                return "InventoryItemRowVersion";
            }
        }

        public static string DetailID
        {
            get
            {
                return "DetailID";
            }
        }

        public static string IsSupplemental
        {
            get
            {
                return "IsSupplemental";
            }
        }

        public static string InventoryItemBackflowRowVersion
        {
            get
            {
                return "InventoryItemBackflowRowVersion";
            }
        }

        public static string InventoryItemTransmitterRowVersion
        {
            get
            {
                return "InventoryItemTransmitterRowVersion";
            }
        }

        public static string InventoryModelRowVersion
        {
            get
            {
                return "InventoryModelRowVersion";
            }
        }

        public static string BackflowModelRowVersion
        {
            get
            {
                return "BackflowModelRowVersion";
            }
        }

        public static string BackflowModelTestMonths
        {
            get
            {
                return "BackflowModelTestMonths";
            }
        }

        public static string BackflowModelAssemblyType
        {
            get
            {
                return "BackflowModelAssemblyType";
            }
        }

        public static string BackflowModelAssemblyTypeID
        {
            get
            {
                return "BackflowModelAssemblyTypeID";
            }
        }

        public static string BackflowModelMeterSizeCode
        {
            get
            {
                return "BackflowModelMeterSizeCode";
            }
        }

        public static string BackflowModelMeterSizeDesc
        {
            get
            {
                return "BackflowModelMeterSizeDesc";
            }
        }

        public static string BackflowModelMeterSizeID
        {
            get
            {
                return "BackflowModelMeterSizeID";
            }
        }

        public static string BackflowModelServiceTypeHasBackflow
        {
            get
            {
                return "BackflowModelServiceTypeHasBackflow";
            }
        }

        public static string BackflowModelServiceTypeIsActive
        {
            get
            {
                return "BackflowModelServiceTypeIsActive";
            }
        }

        public static string BackflowModelServiceType
        {
            get
            {
                return "BackflowModelServiceType";
            }
        }

        public static string BackflowModelServiceTypeAbv
        {
            get
            {
                return "BackflowModelServiceTypeAbv";
            }
        }

        public static string BackflowModelServiceTypeID
        {
            get
            {
                return "BackflowModelServiceTypeID";
            }
        }

        public static string BackflowModelTestingScheduleDesc
        {
            get
            {
                return "BackflowModelTestingScheduleDesc";
            }
        }

        public static string BackflowModelTestingScheduleID
        {
            get
            {
                return "BackflowModelTestingScheduleID";
            }
        }

        public static string BackflowModelInventoryBackflowModelID
        {
            get
            {
                return "BackflowModelInventoryBackflowModelID";
            }
        }

        public static string MeterModelInventoryMeterModelID
        {
            get
            {
                return "MeterModelInventoryMeterModelID";
            }
        }

        public static string MeterModelServiceTypeHasBackflow
        {
            get
            {
                return "MeterModelServiceTypeHasBackflow";
            }
        }

        public static string MeterModelServiceTypeIsActive
        {
            get
            {
                return "MeterModelServiceTypeIsActive";
            }
        }

        public static string MeterModelServiceType
        {
            get
            {
                return "MeterModelServiceType";
            }
        }

        public static string MeterModelServiceTypeAbv
        {
            get
            {
                return "MeterModelServiceTypeAbv";
            }
        }

        public static string MeterModelServiceTypeID
        {
            get
            {
                return "MeterModelServiceTypeID";
            }
        }

        public static string MeterModelMeterCode
        {
            get
            {
                return "MeterModelMeterCode";
            }
        }

        public static string MeterModelResolution
        {
            get
            {
                return "MeterModelResolution";
            }
        }

        public static string MeterModelRowVersion
        {
            get
            {
                return "MeterModelRowVersion";
            }
        }

        public static string BackflowTestingResultID
        {
            get
            {
                return "BackflowTestingResultID";
            }
        }

        public static string TransmitterModelInventoryTransmitterModelID
        {
            get
            {
                return "TransmitterModelInventoryTransmitterModelID";
            }
        }

        public static string TransmitterModelRowVersion
        {
            get
            {
                return "TransmitterModelRowVersion";
            }
        }

        public static string TransmitterModelTransmitterType
        {
            get
            {
                return "TransmitterModelTransmitterType";
            }
        }

        public static string RegisterModelMultiplier
        {
            get
            {
                return "RegisterModelMultiplier";
            }
        }

        public static string RegisterModelRowVersion
        {
            get
            {
                return "RegisterModelRowVersion";
            }
        }

        public static string ProcessDate
        {
            get
            {
                return "ProcessDate";
            }
        }

        public static string InventoryItemMeterRegisterRowVersion
        {
            get
            {
                return "InventoryItemMeterRegisterRowVersion";
            }
        }

        public static string MostRecentReading
        {
            get
            {
                return "MostRecentReading";
            }
        }

        public static string MostRecentReadDate
        {
            get
            {
                return "MostRecentReadDate";
            }
        }

        public static string UseFixedMinimum
        {
            get
            {
                return "UseFixedMinimum";
            }
        }

        public static string FixedMinimumUsage
        {
            get
            {
                return "FixedMinimumUsage";
            }
        }

        public static string UseHistoricalUsageRatchet
        {
            get
            {
                return "UseHistoricalUsageRatchet";
            }
        }

        public static string RatchetPriorPeriods
        {
            get
            {
                return "RatchetPriorPeriods";
            }
        }

        public static string RatchetPercent
        {
            get
            {
                return "RatchetPercent";
            }
        }

        public static string CompanyAdrs1
        {
            get
            {
                return "CompanyAdrs1";
            }
        }

        public static string CompanyAdrs2
        {
            get
            {
                return "CompanyAdrs2";
            }
        }

        public static string CompanyAdrs3
        {
            get
            {
                return "CompanyAdrs3";
            }
        }

        public static string CompanyCity
        {
            get
            {
                return "CompanyCity";
            }
        }

        public static string CompanyState
        {
            get
            {
                return "CompanyState";
            }
        }

        public static string CompanyCountry
        {
            get
            {
                return "CompanyCountry";
            }
        }

        public static string CompanyZip
        {
            get
            {
                return "CompanyZip";
            }
        }

        public static string StateAbv
        {
            get
            {
                return "StateAbv";
            }
        }

        public static string StateName
        {
            get
            {
                return "StateName";
            }
        }

        public static string CountryAbv
        {
            get
            {
                return "CountryAbv";
            }
        }

        public static string CountryName
        {
            get
            {
                return "CountryName";
            }
        }

        public static string CompanyPhone
        {
            get
            {
                return "CompanyPhone";
            }
        }

        public static string CompanyFax
        {
            get
            {
                return "CompanyFax";
            }
        }

        public static string CompanyEmail
        {
            get
            {
                return "CompanyEmail";
            }
        }

        public static string CompanyURL
        {
            get
            {
                return "CompanyURL";
            }
        }

        public static string UserTypeID
        {
            get
            {
                return "UserTypeID";
            }
        }

        public static string UserType
        {
            get
            {
                return "UserType";
            }
        }

        public static string UserEmail
        {
            get
            {
                return "UserEmail";
            }
        }

        public static string IsAvailable
        {
            get
            {
                return "IsAvailable";
            }
        }

        public static string IsBillable
        {
            get
            {
                return "IsBillable";
            }
        }

        public static string LocationAddress
        {
            get
            {
                return "LocationAddress";
            }
        }

        public static string Location
        {
            get
            {
                return "Location";
            }
        }

        public static string ParcelNo
        {
            get
            {
                return "ParcelNo";
            }
        }

        public static string UtilityStatus
        {
            get
            {
                return "UtilityStatus";
            }
        }

        /// <summary>
        /// StreetNo, BuildingNo and UnitNo have longer counterparts further down (StreetNumber,
        /// BuildingNumber, UnitNumber) that return different text.
        /// </summary>
        public static string StreetNo
        {
            get
            {
                return "StreetNo";
            }
        }

        public static string StreetSuffix
        {
            get
            {
                return "StreetSuffix";
            }
        }

        public static string BuildingNo
        {
            get
            {
                return "BuildingNo";
            }
        }

        public static string UnitNo
        {
            get
            {
                return "UnitNo";
            }
        }

        public static string IsBillGroup
        {
            get
            {
                return "IsBillGroup";
            }
        }

        /// <summary>
        /// The ServiceAddress1 and ServiceAddress2 keys are separate from ServiceAddress above,
        /// which has no numeric suffix; all three strings differ.
        /// </summary>
        public static string ServiceAddress1
        {
            get
            {
                return "ServiceAddress1";
            }
        }

        public static string ServiceAddress2
        {
            get
            {
                return "ServiceAddress2";
            }
        }

        public static string ServiceState
        {
            get
            {
                return "ServiceState";
            }
        }

        public static string ServiceCity
        {
            get
            {
                return "ServiceCity";
            }
        }

        public static string ServiceZip
        {
            get
            {
                return "ServiceZip";
            }
        }

        public static string LocationAdrs2
        {
            get
            {
                return "LocationAdrs2";
            }
        }

        public static string LocationAdrs3
        {
            get
            {
                return "LocationAdrs3";
            }
        }

        public static string ZIPCode
        {
            get
            {
                return "ZIPCode";
            }
        }

        public static string Zip5
        {
            get
            {
                return "Zip5";
            }
        }

        public static string Zip4
        {
            get
            {
                return "Zip4";
            }
        }

        public static string CrossStreet
        {
            get
            {
                return "CrossStreet";
            }
        }

        public static string Region
        {
            get
            {
                return "Region";
            }
        }

        public static string CycleID
        {
            get
            {
                return "CycleID";
            }
        }

        public static string CycleCode
        {
            get
            {
                return "CycleCode";
            }
        }

        public static string Cycle
        {
            get
            {
                return "Cycle";
            }
        }

        public static string CustomerTypeID
        {
            get
            {
                return "CustomerTypeID";
            }
        }

        public static string CustomerType
        {
            get
            {
                return "CustomerType";
            }
        }

        public static string PersonFName
        {
            get
            {
                return "PersonFName";
            }
        }

        public static string PersonMName
        {
            get
            {
                return "PersonMName";
            }
        }

        public static string PersonLName
        {
            get
            {
                return "PersonLName";
            }
        }

        public static string PersonMInitial
        {
            get
            {
                return "PersonMInitial";
            }
        }

        /// <summary>
        /// MiddleInitial, PersonMInitial, UserMI and MiddleName return four different strings.
        /// </summary>
        public static string MiddleInitial
        {
            get
            {
                return "MiddleInitial";
            }
        }

        public static string Title
        {
            get
            {
                return "Title";
            }
        }

        public static string BusinessName
        {
            get
            {
                return "BusinessName";
            }
        }

        public static string PersonSfx
        {
            get
            {
                return "PersonSfx";
            }
        }

        public static string PersonSSN
        {
            get
            {
                return "PersonSSN";
            }
        }

        public static string PersonLast4SSN
        {
            get
            {
                return "PersonLast4SSN";
            }
        }

        public static string CareOf
        {
            get
            {
                return "CareOf";
            }
        }

        /// <summary>
        /// SSN and PersonSSN return different strings, and PersonLast4SSN and Last4 are further
        /// separate keys.
        /// </summary>
        public static string SSN
        {
            get
            {
                return "SSN";
            }
        }

        public static string CustomerAdrs1
        {
            get
            {
                return "CustomerAdrs1";
            }
        }

        public static string CustomerAdrs2
        {
            get
            {
                return "CustomerAdrs2";
            }
        }

        public static string CustomerAdrs3
        {
            get
            {
                return "CustomerAdrs3";
            }
        }

        public static string CustomerAdrs4
        {
            get
            {
                return "CustomerAdrs4";
            }
        }

        public static string CustomerCity
        {
            get
            {
                return "CustomerCity";
            }
        }

        public static string CustomerState
        {
            get
            {
                return "CustomerState";
            }
        }

        public static string State
        {
            get
            {
                return "State";
            }
        }

        public static string CustomerCountry
        {
            get
            {
                return "CustomerCountry";
            }
        }

        public static string CustomerZip
        {
            get
            {
                return "CustomerZip";
            }
        }

        public static string CustomerStateAbv
        {
            get
            {
                return "CustomerStateAbv";
            }
        }

        public static string CustomerStateName
        {
            get
            {
                return "CustomerStateName";
            }
        }

        public static string CustomerCountryAbv
        {
            get
            {
                return "CustomerCountryAbv";
            }
        }

        public static string CustomerCountryName
        {
            get
            {
                return "CustomerCountryName";
            }
        }

        public static string DeviceNote
        {
            get
            {
                return "DeviceNote";
            }
        }

        public static string MeterServiceCategoryID
        {
            get
            {
                return "MeterServiceCategoryID";
            }
        }

        public static string MeterServiceCategoryAbv
        {
            get
            {
                return "MeterServiceCategoryAbv";
            }
        }

        public static string MeterServiceCategory
        {
            get
            {
                return "MeterServiceCategory";
            }
        }

        public static string BackflowServiceCategoryID
        {
            get
            {
                return "BackflowServiceCategoryID";
            }
        }

        public static string BackflowServiceCategoryAbv
        {
            get
            {
                return "BackflowServiceCategoryAbv";
            }
        }

        public static string BackflowServiceCategory
        {
            get
            {
                return "BackflowServiceCategory";
            }
        }

        public static string RegisterCount
        {
            get
            {
                return "RegisterCount";
            }
        }

        public static string SOExportID
        {
            get
            {
                return "SOExportID";
            }
        }

        public static string Cost
        {
            get
            {
                return "Cost";
            }
        }

        public static string Category
        {
            get
            {
                return "Category";
            }
        }

        public static string Comments
        {
            get
            {
                return "Comments";
            }
        }

        public static string TaskComments
        {
            get
            {
                return "TaskComments";
            }
        }

        public static string IsExported
        {
            get
            {
                return "IsExported";
            }
        }

        public static string WorkerCode
        {
            get
            {
                return "WorkerCode";
            }
        }

        public static string ServiceCityStateZip
        {
            get
            {
                return "ServiceCityStateZip";
            }
        }

        public static string PastDue
        {
            get
            {
                return "PastDue";
            }
        }

        public static string SortOrder
        {
            get
            {
                return "SortOrder";
            }
        }

        public static string MeterCount
        {
            get
            {
                return "MeterCount";
            }
        }

        public static string IncludeUsageHistory
        {
            get
            {
                return "IncludeUsageHistory";
            }
        }

        public static string UsageHistoryPeriodCount
        {
            get
            {
                return "UsageHistoryPeriodCount";
            }
        }

        public static string IsMultiFixed
        {
            get
            {
                return "IsMultiFixed";
            }
        }

        public static string MultiFixedCount
        {
            get
            {
                return "MultiFixedCount";
            }
        }

        public static string UserAltered
        {
            get
            {
                return "UserAltered";
            }
        }

        public static string HasTiers
        {
            get
            {
                return "HasTiers";
            }
        }

        public static string TierCount
        {
            get
            {
                return "TierCount";
            }
        }

        public static string HasSupplementalTiers
        {
            get
            {
                return "HasSupplementalTiers";
            }
        }

        public static string SupplementalTierCount
        {
            get
            {
                return "SupplementalTierCount";
            }
        }

        public static string IncludeCompanyNote
        {
            get
            {
                return "IncludeCompanyNote";
            }
        }

        public static string IncludeCycleNote
        {
            get
            {
                return "IncludeCycleNote";
            }
        }

        public static string IncludeRouteNote
        {
            get
            {
                return "IncludeRouteNote";
            }
        }

        public static string IncludeCustomerNote
        {
            get
            {
                return "IncludeCustomerNote";
            }
        }

        public static string IncludeCommunityDetails
        {
            get
            {
                return "IncludeCommunityDetails";
            }
        }

        public static string IncludeCommunityNote
        {
            get
            {
                return "IncludeCommunityNote";
            }
        }

        public static string IncludeRevenueClassNote
        {
            get
            {
                return "IncludeRevenueClassNote";
            }
        }

        public static string PendingLateFeeTypeID
        {
            get
            {
                return "PendingLateFeeTypeID";
            }
        }

        public static string SLIPType
        {
            get
            {
                return "SLIPType";
            }
        }

        public static string IsTransactionDetailsSummaryByCode
        {
            get
            {
                return "IsTransactionDetailsSummaryByCode";
            }
        }

        public static string TotalChargesCalc
        {
            get
            {
                return "TotalChargesCalc";
            }
        }

        public static string ReprintUnpaidFinals
        {
            get
            {
                return "ReprintUnpaidFinals";
            }
        }

        public static string IncludeTransactionDetails
        {
            get
            {
                return "IncludeTransactionDetails";
            }
        }

        public static string TransactionDetailCount
        {
            get
            {
                return "TransactionDetailCount";
            }
        }

        public static string IncludePaymentDetails
        {
            get
            {
                return "IncludePaymentDetails";
            }
        }

        public static string PaymentDetailCount
        {
            get
            {
                return "PaymentDetailCount";
            }
        }

        public static string HasServiceDependentBaseTiers
        {
            get
            {
                return "HasServiceDependentBaseTiers";
            }
        }

        public static string ServiceDependentBaseTierCount
        {
            get
            {
                return "ServiceDependentBaseTierCount";
            }
        }

        public static string InventoryItemTypeCode
        {
            get
            {
                return "InventoryItemTypeCode";
            }
        }

        public static string ModelTestMonths
        {
            get
            {
                return "ModelTestMonths";
            }
        }

        public static string ItemTestMonths
        {
            get
            {
                return "ItemTestMonths";
            }
        }

        public static string MeterServiceType
        {
            get
            {
                return "MeterServiceType";
            }
        }

        public static string MeterServiceTypeID
        {
            get
            {
                return "MeterServiceTypeID";
            }
        }

        public static string MeterServiceTypeAbv
        {
            get
            {
                return "MeterServiceTypeAbv";
            }
        }

        public static string BackflowServiceType
        {
            get
            {
                return "BackflowServiceType";
            }
        }

        public static string BackflowServiceTypeID
        {
            get
            {
                return "BackflowServiceTypeID";
            }
        }

        public static string BackflowServiceTypeAbv
        {
            get
            {
                return "BackflowServiceTypeAbv";
            }
        }

        public static string UtilityID
        {
            get
            {
                return "UtilityID";
            }
        }

        public static string UtilityStatusID
        {
            get
            {
                return "UtilityStatusID";
            }
        }

        public static string RateCode
        {
            get
            {
                return "RateCode";
            }
        }

        public static string UsageBasedRateChangerRuleID
        {
            get
            {
                return "UsageBasedRateChangerRuleID";
            }
        }

        public static string FromRateCode
        {
            get
            {
                return "FromRateCode";
            }
        }

        public static string ToRateCode
        {
            get
            {
                return "ToRateCode";
            }
        }

        public static string ToRateID
        {
            get
            {
                return "ToRateID";
            }
        }

        public static string MaxIsInclusive
        {
            get
            {
                return "MaxIsInclusive";
            }
        }

        public static string MinIsInclusive
        {
            get
            {
                return "MinIsInclusive";
            }
        }

        public static string MaxUsage
        {
            get
            {
                return "MaxUsage";
            }
        }

        public static string MinUsage
        {
            get
            {
                return "MinUsage";
            }
        }

        public static string TotalUnbilledUsage
        {
            get
            {
                return "TotalUnbilledUsage";
            }
        }

        public static string UseCustomerDatabase
        {
            get
            {
                return "UseCustomerDatabase";
            }
        }

        /// <summary>
        /// The register-read keys from here on repeat one set of suffixes (RegisterReadID, Reading,
        /// ReadDate, estimate fields, situation fields, read type fields, row version) under the
        /// prefixes Prior, Current and MostRecent, with each prefix and suffix pair returning its
        /// own distinct string.
        /// </summary>
        public static string PriorRegisterReadID
        {
            get
            {
                return "PriorRegisterReadID";
            }
        }

        public static string PriorReading
        {
            get
            {
                return "PriorReading";
            }
        }

        public static string PriorReadDate
        {
            get
            {
                return "PriorReadDate";
            }
        }

        public static string CurrentRegisterReadID
        {
            get
            {
                return "CurrentRegisterReadID";
            }
        }

        public static string CurrentReading
        {
            get
            {
                return "CurrentReading";
            }
        }

        public static string CurrentReadDate
        {
            get
            {
                return "CurrentReadDate";
            }
        }

        public static string MostRecentRegisterReadRowVersion
        {
            get
            {
                return "MostRecentRegisterReadRowVersion";
            }
        }

        public static string PriorRegisterReadRowVersion
        {
            get
            {
                return "PriorRegisterReadRowVersion";
            }
        }

        public static string CurrentRegisterReadRowVersion
        {
            get
            {
                return "CurrentRegisterReadRowVersion";
            }
        }

        public static string MostRecentReadEstimateTypeID
        {
            get
            {
                return "MostRecentReadEstimateTypeID";
            }
        }

        public static string MostRecentReadEstimateConsumption
        {
            get
            {
                return "MostRecentReadEstimateConsumption";
            }
        }

        public static string MostRecentReadEstimateDateFrom
        {
            get
            {
                return "MostRecentReadEstimateDateFrom";
            }
        }

        /// <summary>
        /// MostRecentReadDateTo has no "Estimate" in its text, while MostRecentReadEstimateDateTo
        /// further down does; the two are different keys, and the same split exists for the Prior
        /// and Current prefixes.
        /// </summary>
        public static string MostRecentReadDateTo
        {
            get
            {
                return "MostRecentReadDateTo";
            }
        }

        public static string PriorReadEstimateTypeID
        {
            get
            {
                return "PriorReadEstimateTypeID";
            }
        }

        public static string PriorReadEstimateConsumption
        {
            get
            {
                return "PriorReadEstimateConsumption";
            }
        }

        public static string PriorReadEstimateDateFrom
        {
            get
            {
                return "PriorReadEstimateDateFrom";
            }
        }

        public static string PriorReadDateTo
        {
            get
            {
                return "PriorReadDateTo";
            }
        }

        public static string CurrentReadEstimateTypeID
        {
            get
            {
                return "CurrentReadEstimateTypeID";
            }
        }

        public static string CurrentReadEstimateConsumption
        {
            get
            {
                return "CurrentReadEstimateConsumption";
            }
        }

        public static string CurrentReadEstimateDateFrom
        {
            get
            {
                return "CurrentReadEstimateDateFrom";
            }
        }

        public static string CurrentReadDateTo
        {
            get
            {
                return "CurrentReadDateTo";
            }
        }

        public static string MostRecentReadSituationCodeID
        {
            get
            {
                return "MostRecentReadSituationCodeID";
            }
        }

        public static string MostRecentReadSituation
        {
            get
            {
                return "MostRecentReadSituation";
            }
        }

        public static string MostRecentReadSituationCode
        {
            get
            {
                return "MostRecentReadSituationCode";
            }
        }

        public static string PriorReadSituationCodeID
        {
            get
            {
                return "PriorReadSituationCodeID";
            }
        }

        public static string PriorReadSituation
        {
            get
            {
                return "PriorReadSituation";
            }
        }

        public static string PriorReadSituationCode
        {
            get
            {
                return "PriorReadSituationCode";
            }
        }

        public static string CurrentReadSituationCodeID
        {
            get
            {
                return "CurrentReadSituationCodeID";
            }
        }

        public static string CurrentReadSituation
        {
            get
            {
                return "CurrentReadSituation";
            }
        }

        public static string CurrentReadSituationCode
        {
            get
            {
                return "CurrentReadSituationCode";
            }
        }

        public static string MostRecentReadTypeID
        {
            get
            {
                return "MostRecentReadTypeID";
            }
        }

        public static string MostRecentReadType
        {
            get
            {
                return "MostRecentReadType";
            }
        }

        public static string MostRecentReadTypeCode
        {
            get
            {
                return "MostRecentReadTypeCode";
            }
        }

        public static string PriorReadTypeID
        {
            get
            {
                return "PriorReadTypeID";
            }
        }

        public static string PriorReadType
        {
            get
            {
                return "PriorReadType";
            }
        }

        public static string PriorReadTypeCode
        {
            get
            {
                return "PriorReadTypeCode";
            }
        }

        public static string CurrentReadTypeID
        {
            get
            {
                return "CurrentReadTypeID";
            }
        }

        public static string CurrentReadType
        {
            get
            {
                return "CurrentReadType";
            }
        }

        public static string CurrentReadTypeCode
        {
            get
            {
                return "CurrentReadTypeCode";
            }
        }

        public static string ErrorMsg
        {
            get
            {
                return "ErrorMsg";
            }
        }

        public static string MostRecentReadEstimateDateTo
        {
            get
            {
                return "MostRecentReadEstimateDateTo";
            }
        }

        public static string PriorReadEstimateDateTo
        {
            get
            {
                return "PriorReadEstimateDateTo";
            }
        }

        public static string CurrentReadEstimateDateTo
        {
            get
            {
                return "CurrentReadEstimateDateTo";
            }
        }

        public static string HasContractCount
        {
            get
            {
                return "HasContractCount";
            }
        }

        public static string ContractCount
        {
            get
            {
                return "ContractCount";
            }
        }

        public static string UseAccountBudgets
        {
            get
            {
                return "UseAccountBudgets";
            }
        }

        public static string AccountBudgetsDemographicItemID
        {
            get
            {
                return "AccountBudgetsDemographicItemID";
            }
        }

        public static string IncludeAccountLevelBudget
        {
            get
            {
                return "IncludeAccountLevelBudget";
            }
        }

        /// <summary>
        /// AccountNumber returns a different string from AccountNo, so the two keys are not
        /// interchangeable.
        /// </summary>
        public static string AccountNumber
        {
            get
            {
                return "AccountNumber";
            }
        }

        public static string LocationNumber
        {
            get
            {
                return "LocationNumber";
            }
        }

        public static string StreetNumber
        {
            get
            {
                return "StreetNumber";
            }
        }

        public static string LocationAddress2
        {
            get
            {
                return "LocationAddress2";
            }
        }

        public static string LocationAddress3
        {
            get
            {
                return "LocationAddress3";
            }
        }

        public static string LocationCountry
        {
            get
            {
                return "LocationCountry";
            }
        }

        /// <summary>
        /// StateAbbreviation, StateAbv and CustomerStateAbv each return different text.
        /// </summary>
        public static string StateAbbreviation
        {
            get
            {
                return "StateAbbreviation";
            }
        }

        public static string EmailAddress
        {
            get
            {
                return "EmailAddress";
            }
        }

        public static string PastDueAmount
        {
            get
            {
                return "PastDueAmount";
            }
        }

        public static string AccountBalance
        {
            get
            {
                return "AccountBalance";
            }
        }

        public static string PhoneNumber
        {
            get
            {
                return "PhoneNumber";
            }
        }

        /// <summary>
        /// SMSPhoneNumber returns "SmsPhoneNumber", with "Sms" in mixed case rather than the
        /// all-caps form in the property name, and it is separate from SmsPhoneNo further down. A
        /// case-sensitive comparison against "SMSPhoneNumber" would not match this value.
        /// </summary>
        public static string SMSPhoneNumber
        {
            get
            {
                return "SmsPhoneNumber";
            }
        }

        public static string HomePhone
        {
            get
            {
                return "HomePhone";
            }
        }

        public static string CellPhone
        {
            get
            {
                return "CellPhone";
            }
        }

        public static string HomePhoneNumber
        {
            get
            {
                return "HomePhoneNumber";
            }
        }

        public static string CellPhoneNumber
        {
            get
            {
                return "CellPhoneNumber";
            }
        }

        public static string WorkPhoneNumber
        {
            get
            {
                return "WorkPhoneNumber";
            }
        }

        public static string AreaCode
        {
            get
            {
                return "AreaCode";
            }
        }

        public static string Extention
        {
            get
            {
                return "Extention";
            }
        }

        public static string MessageTemplateMergeFieldID
        {
            get
            {
                return "MessageTemplateMergeFieldID";
            }
        }

        public static string FieldName
        {
            get
            {
                return "FieldName";
            }
        }

        public static string ColumnName
        {
            get
            {
                return "ColumnName";
            }
        }

        public static string IsOverrideTime
        {
            get
            {
                return "IsOverrideTime";
            }
        }

        public static string DailyStartTime
        {
            get
            {
                return "DailyStartTime";
            }
        }

        public static string DailyEndTime
        {
            get
            {
                return "DailyEndTime";
            }
        }

        public static string IsOverrideRetry
        {
            get
            {
                return "IsOverrideRetry";
            }
        }

        public static string MaxRetries
        {
            get
            {
                return "MaxRetries";
            }
        }

        public static string MinRetryDuration
        {
            get
            {
                return "MinRetryDuration";
            }
        }

        public static string EndpointUri
        {
            get
            {
                return "EndpointUri";
            }
        }

        public static string ApiToken
        {
            get
            {
                return "ApiToken";
            }
        }

        public static string ActAsUser
        {
            get
            {
                return "ActAsUser";
            }
        }

        public static string StartTime
        {
            get
            {
                return "StartTime";
            }
        }

        public static string EndTime
        {
            get
            {
                return "EndTime";
            }
        }

        public static string UseAlternateID
        {
            get
            {
                return "UseAlternateID";
            }
        }

        public static string RetryDuration
        {
            get
            {
                return "RetryDuration";
            }
        }

        public static string MessageText
        {
            get
            {
                return "MessageText";
            }
        }

        /// <summary>
        /// EmailAdrs is a separate key from Email and EmailAddress, and EmailAddrs further down is
        /// another distinct spelling.
        /// </summary>
        public static string EmailAdrs
        {
            get
            {
                return "EmailAdrs";
            }
        }

        public static string BroadcastDescription
        {
            get
            {
                return "BroadcastDescription";
            }
        }

        public static string BroadcastID
        {
            get
            {
                return "BroadcastID";
            }
        }

        public static string Broadcast
        {
            get
            {
                return "Broadcast";
            }
        }

        public static string BroadcastStatusID
        {
            get
            {
                return "BroadcastStatusID";
            }
        }

        public static string MessageTemplateCode
        {
            get
            {
                return "MessageTemplateCode";
            }
        }

        public static string MessageTemplateDescription
        {
            get
            {
                return "MessageTemplateDescription";
            }
        }

        public static string MessageTemplateID
        {
            get
            {
                return "MessageTemplateID";
            }
        }

        public static string CommunicationPreferenceMessageTemplateID
        {
            get
            {
                return "CommunicationPreferenceMessageTemplateID";
            }
        }

        public static string MessageTemplateMessageText
        {
            get
            {
                return "MessageTemplateMessageText";
            }
        }

        public static string BuildingNumber
        {
            get
            {
                return "BuildingNumber";
            }
        }

        public static string UnitNumber
        {
            get
            {
                return "UnitNumber";
            }
        }

        public static string BroadcastDetailStatusID
        {
            get
            {
                return "BroadcastDetailStatusID";
            }
        }

        public static string BroadcastDate
        {
            get
            {
                return "BroadcastDate";
            }
        }

        public static string Attempts
        {
            get
            {
                return "Attempts";
            }
        }

        public static string Seconds
        {
            get
            {
                return "Seconds";
            }
        }

        public static string MsgSystemBroadcastID
        {
            get
            {
                return "MsgSystemBroadcastID";
            }
        }

        public static string AMSTypeID
        {
            get
            {
                return "AMSTypeID";
            }
        }

        public static string AMSType
        {
            get
            {
                return "AMSType";
            }
        }

        public static string MessageTypeID
        {
            get
            {
                return "MessageTypeID";
            }
        }

        public static string ApplicationName
        {
            get
            {
                return "ApplicationName";
            }
        }

        public static string ConfigFilePath
        {
            get
            {
                return "ConfigFilePath";
            }
        }

        public static string ServerModuleType
        {
            get
            {
                return "ServerModuleType";
            }
        }

        public static string ClientModuleType
        {
            get
            {
                return "ClientModuleType";
            }
        }

        public static string IsManagedExternally
        {
            get
            {
                return "IsManagedExternally";
            }
        }

        public static string MsgSystemBroadcastDetailID
        {
            get
            {
                return "MsgSystemBroadcastDetailID";
            }
        }

        public static string BroadcastDetailID
        {
            get
            {
                return "BroadcastDetailID";
            }
        }

        public static string IsComplete
        {
            get
            {
                return "IsComplete";
            }
        }

        public static string WillEmailBill
        {
            get
            {
                return "WillEmailBill";
            }
        }

        public static string IsDailyRate
        {
            get
            {
                return "IsDailyRate";
            }
        }

        public static string IsStairStep
        {
            get
            {
                return "IsStairStep";
            }
        }

        public static string BillPeriodID
        {
            get
            {
                return "BillPeriodID";
            }
        }

        public static string BillPeriod
        {
            get
            {
                return "BillPeriod";
            }
        }

        public static string RateTypeID
        {
            get
            {
                return "RateTypeID";
            }
        }

        public static string RateType
        {
            get
            {
                return "RateType";
            }
        }

        public static string AltServiceID
        {
            get
            {
                return "AltServiceID";
            }
        }

        public static string AltService
        {
            get
            {
                return "AltService";
            }
        }

        public static string AltServiceCode
        {
            get
            {
                return "AltServiceCode";
            }
        }

        public static string AltServiceIsAvailable
        {
            get
            {
                return "AltServiceIsAvailable";
            }
        }

        public static string PayOffOrder
        {
            get
            {
                return "PayOffOrder";
            }
        }

        public static string AltServiceIsBillable
        {
            get
            {
                return "AltServiceIsBillable";
            }
        }

        public static string AltServicePayOffOrder
        {
            get
            {
                return "AltServicePayOffOrder";
            }
        }

        public static string AltServiceAbv
        {
            get
            {
                return "AltServiceAbv";
            }
        }

        public static string RoundToNearUnit
        {
            get
            {
                return "RoundToNearUnit";
            }
        }

        public static string UsageMaxCost
        {
            get
            {
                return "UsageMaxCost";
            }
        }

        public static string IsRental
        {
            get
            {
                return "IsRental";
            }
        }

        public static string RevenueClassID
        {
            get
            {
                return "RevenueClassID";
            }
        }

        public static string RevenueClass
        {
            get
            {
                return "RevenueClass";
            }
        }

        public static string WillAutomateReading
        {
            get
            {
                return "WillAutomateReading";
            }
        }

        public static string WindowDays
        {
            get
            {
                return "WindowDays";
            }
        }

        public static string PayMethodDetailID
        {
            get
            {
                return "PayMethodDetailID";
            }
        }

        public static string PayMethodID
        {
            get
            {
                return "PayMethodID";
            }
        }

        public static string TransactionID
        {
            get
            {
                return "TransactionID";
            }
        }

        public static string Reference
        {
            get
            {
                return "Reference";
            }
        }

        public static string TestModePayment
        {
            get
            {
                return "TestModePayment";
            }
        }

        public static string CardPresent
        {
            get
            {
                return "CardPresent";
            }
        }

        public static string CardType
        {
            get
            {
                return "CardType";
            }
        }

        public static string AVSResponse
        {
            get
            {
                return "AVSResponse";
            }
        }

        public static string CVVResponse
        {
            get
            {
                return "CVVResponse";
            }
        }

        public static string RelayServerID
        {
            get
            {
                return "RelayServerID";
            }
        }

        /// <summary>
        /// RelayServerUrl returns "RelayServerURL", with URL in capitals, so the returned key and
        /// the property name differ in case.
        /// </summary>
        public static string RelayServerUrl
        {
            get
            {
                return "RelayServerURL";
            }
        }

        public static string IgnoreCertificateErrors
        {
            get
            {
                return "IgnoreCertificateErrors";
            }
        }

        public static string AssignedTo
        {
            get
            {
                return "AssignedTo";
            }
        }

        public static string ServiceOrderStatusID
        {
            get
            {
                return "ServiceOrderStatusID";
            }
        }

        /// <summary>
        /// ServiceOrderStatus does not return its own name: it returns the short text "Status".
        /// Callers receive "Status" even though they ask for ServiceOrderStatus.
        /// </summary>
        public static string ServiceOrderStatus
        {
            get
            {
                return "Status";
            }
        }

        public static string AssignedBy
        {
            get
            {
                return "AssignedBy";
            }
        }

        /// <summary>
        /// Id returns "Id", and ID further down returns "ID". They differ only in letter case, so
        /// they collide under a case-insensitive match and are distinct under a case-sensitive one.
        /// </summary>
        public static string Id
        {
            get
            {
                return "Id";
            }
        }

        public static string PrimeServiceID
        {
            get
            {
                return "PrimeServiceID";
            }
        }

        public static string SurchargeID
        {
            get
            {
                return "SurchargeID";
            }
        }

        public static string IsAmtOverride
        {
            get
            {
                return "IsAmtOverride";
            }
        }

        public static string IsUsageOverride
        {
            get
            {
                return "IsUsageOverride";
            }
        }

        public static string BillZeroServiceDays
        {
            get
            {
                return "BillZeroServiceDays";
            }
        }

        public static string MaxAmount
        {
            get
            {
                return "MaxAmount";
            }
        }

        public static string RateMinDays
        {
            get
            {
                return "RateMinDays";
            }
        }

        public static string RateMaxDays
        {
            get
            {
                return "RateMaxDays";
            }
        }

        public static string BillDateID
        {
            get
            {
                return "BillDateID";
            }
        }

        public static string AllocationTypeID
        {
            get
            {
                return "AllocationTypeID";
            }
        }

        public static string IsOverrideBillPeriod
        {
            get
            {
                return "IsOverrideBillPeriod";
            }
        }

        public static string DiscountID
        {
            get
            {
                return "DiscountID";
            }
        }

        public static string MinAmount
        {
            get
            {
                return "MinAmount";
            }
        }

        public static string RateDetailID
        {
            get
            {
                return "RateDetailID";
            }
        }

        public static string RDTypeID
        {
            get
            {
                return "RDTypeID";
            }
        }

        public static string UnitVolume
        {
            get
            {
                return "UnitVolume";
            }
        }

        public static string CostPerUnit
        {
            get
            {
                return "CostPerUnit";
            }
        }

        public static string TierNo
        {
            get
            {
                return "TierNo";
            }
        }

        public static string VolumeAllocation
        {
            get
            {
                return "VolumeAllocation";
            }
        }

        public static string AllocationDetailID
        {
            get
            {
                return "AllocationDetailID";
            }
        }

        /// <summary>
        /// January through December are twelve properties, each returning the English month name as
        /// a fixed literal. The text does not come from DateTime or culture formatting, so it stays
        /// the same under any current culture.
        /// </summary>
        public static string January
        {
            get
            {
                return "January";
            }
        }

        public static string February
        {
            get
            {
                return "February";
            }
        }

        public static string March
        {
            get
            {
                return "March";
            }
        }

        public static string April
        {
            get
            {
                return "April";
            }
        }

        public static string May
        {
            get
            {
                return "May";
            }
        }

        public static string June
        {
            get
            {
                return "June";
            }
        }

        public static string July
        {
            get
            {
                return "July";
            }
        }

        public static string August
        {
            get
            {
                return "August";
            }
        }

        public static string September
        {
            get
            {
                return "September";
            }
        }

        public static string October
        {
            get
            {
                return "October";
            }
        }

        public static string November
        {
            get
            {
                return "November";
            }
        }

        public static string December
        {
            get
            {
                return "December";
            }
        }

        public static string TierMultiplierExcluded
        {
            get
            {
                return "TierMultiplierExcluded";
            }
        }

        public static string AvgRangeMethodID
        {
            get
            {
                return "AvgRangeMethodID";
            }
        }

        public static string AvgCCMID
        {
            get
            {
                return "AvgCCMID";
            }
        }

        public static string DateRangeMax
        {
            get
            {
                return "DateRangeMax";
            }
        }

        public static string DateRangeMin
        {
            get
            {
                return "DateRangeMin";
            }
        }

        public static string PriorMonths
        {
            get
            {
                return "PriorMonths";
            }
        }

        public static string AvgCostNone
        {
            get
            {
                return "AvgCostNone";
            }
        }

        public static string AvgPercentNone
        {
            get
            {
                return "AvgPercentNone";
            }
        }

        public static string AvgPercentFirst
        {
            get
            {
                return "AvgPercentFirst";
            }
        }

        public static string FirstUsageOptionID
        {
            get
            {
                return "FirstUsageOptionID";
            }
        }

        public static string RegularUsageOptionID
        {
            get
            {
                return "RegularUsageOptionID";
            }
        }

        public static string FinalUsageOptionID
        {
            get
            {
                return "FinalUsageOptionID";
            }
        }

        public static string RoundDirectionID
        {
            get
            {
                return "RoundDirectionID";
            }
        }

        public static string RoundIncrementID
        {
            get
            {
                return "RoundIncrementID";
            }
        }

        public static string NoUsageOptionID
        {
            get
            {
                return "NoUsageOptionID";
            }
        }

        /// <summary>
        /// RateAvgVersion_No and RateUsageVersion_No keep the underscore form used by Version_No,
        /// unlike VersionNo and the other VersionNo keys further down.
        /// </summary>
        public static string RateAvgVersion_No
        {
            get
            {
                return "RateAvgVersion_No";
            }
        }

        public static string IsGlobal
        {
            get
            {
                return "IsGlobal";
            }
        }

        public static string EffectiveFrom
        {
            get
            {
                return "EffectiveFrom";
            }
        }

        public static string EffectiveTo
        {
            get
            {
                return "EffectiveTo";
            }
        }

        public static string DemographicItemID
        {
            get
            {
                return "DemographicItemID";
            }
        }

        public static string ExpressionTypeID
        {
            get
            {
                return "ExpressionTypeID";
            }
        }

        public static string ExpressionType
        {
            get
            {
                return "ExpressionType";
            }
        }

        public static string VariableID
        {
            get
            {
                return "VariableID";
            }
        }

        public static string Operand1
        {
            get
            {
                return "Operand1";
            }
        }

        public static string Operand2
        {
            get
            {
                return "Operand2";
            }
        }

        public static string OperatorID
        {
            get
            {
                return "OperatorID";
            }
        }

        public static string OperatorDescription
        {
            get
            {
                return "OperatorDescription";
            }
        }

        public static string FormulaID
        {
            get
            {
                return "FormulaID";
            }
        }

        public static string PeriodDaysVariableID
        {
            get
            {
                return "PeriodDaysVariableID";
            }
        }

        public static string UsageCalcMethodID
        {
            get
            {
                return "UsageCalcMethodID";
            }
        }

        public static string UsageGLCodeID
        {
            get
            {
                return "UsageGLCodeID";
            }
        }

        public static string UsageGLCode
        {
            get
            {
                return "UsageGLCode";
            }
        }

        public static string UsageGLCodeTypeID
        {
            get
            {
                return "UsageGLCodeTypeID";
            }
        }

        public static string UsageGLCodeType
        {
            get
            {
                return "UsageGLCodeType";
            }
        }

        public static string UsageGLCodeIsActive
        {
            get
            {
                return "UsageGLCodeIsActive";
            }
        }

        public static string UsageGLCodeDesc
        {
            get
            {
                return "UsageGLCodeDesc";
            }
        }

        public static string UsageCalcMethod
        {
            get
            {
                return "UsageCalcMethod";
            }
        }

        public static string RoundDirection
        {
            get
            {
                return "RoundDirection";
            }
        }

        public static string RoundIncrement
        {
            get
            {
                return "RoundIncrement";
            }
        }

        public static string RateOverrideID
        {
            get
            {
                return "RateOverrideID";
            }
        }

        public static string RateOverride
        {
            get
            {
                return "RateOverride";
            }
        }

        public static string RateUsageRoundDirectionID
        {
            get
            {
                return "RateUsageRoundDirectionID";
            }
        }

        public static string RateUsageRoundDirection
        {
            get
            {
                return "RateUsageRoundDirection";
            }
        }

        public static string RateUsageRoundIncrementID
        {
            get
            {
                return "RateUsageRoundIncrementID";
            }
        }

        public static string RateUsageRoundIncrement
        {
            get
            {
                return "RateUsageRoundIncrement";
            }
        }

        public static string RateUsageVersion_No
        {
            get
            {
                return "RateUsageVersion_No";
            }
        }

        public static string BillDateDesc
        {
            get
            {
                return "BillDateDesc";
            }
        }

        public static string Operand1ParentFormulaID
        {
            get
            {
                return "Operand1ParentFormulaID";
            }
        }

        public static string Operand2ParentFormulaID
        {
            get
            {
                return "Operand2ParentFormulaID";
            }
        }

        public static string FormulaItemID
        {
            get
            {
                return "FormulaItemID";
            }
        }

        /// <summary>
        /// CCMID, CCM, CCM2ID, CCM2 and AvgCCMID return their own names as written, and each is a
        /// separate key.
        /// </summary>
        public static string CCMID
        {
            get
            {
                return "CCMID";
            }
        }

        public static string DiscountCode
        {
            get
            {
                return "DiscountCode";
            }
        }

        public static string Discount
        {
            get
            {
                return "Discount";
            }
        }

        public static string ExpirationDays
        {
            get
            {
                return "ExpirationDays";
            }
        }

        public static string FixedCost
        {
            get
            {
                return "FixedCost";
            }
        }

        public static string IsDiscountDate
        {
            get
            {
                return "IsDiscountDate";
            }
        }

        public static string VarCost
        {
            get
            {
                return "VarCost";
            }
        }

        public static string SLIPCodeID
        {
            get
            {
                return "SLIPCodeID";
            }
        }

        /// <summary>
        /// The budget bill keys here are separate from IsBudgetBill and BudgetedUsage further down.
        /// </summary>
        public static string BudgetBillOptionID
        {
            get
            {
                return "BudgetBillOptionID";
            }
        }

        public static string BudgetBillOption
        {
            get
            {
                return "BudgetBillOption";
            }
        }

        public static string CCM
        {
            get
            {
                return "CCM";
            }
        }

        public static string CCM2ID
        {
            get
            {
                return "CCM2ID";
            }
        }

        public static string CCM2
        {
            get
            {
                return "CCM2";
            }
        }

        public static string SLIPCode
        {
            get
            {
                return "SLIPCode";
            }
        }

        public static string DelqPeriodID
        {
            get
            {
                return "DelqPeriodID";
            }
        }

        public static string DelqPeriod
        {
            get
            {
                return "DelqPeriod";
            }
        }

        public static string FinalBillDelinCount
        {
            get
            {
                return "FinalBillDelinCount";
            }
        }

        public static string FeeWaiveCount
        {
            get
            {
                return "FeeWaiveCount";
            }
        }

        public static string IncludeArrangements
        {
            get
            {
                return "IncludeArrangements";
            }
        }

        public static string IncludeBankrupts
        {
            get
            {
                return "IncludeBankrupts";
            }
        }

        public static string IncludeDeferredCharges
        {
            get
            {
                return "IncludeDeferredCharges";
            }
        }

        public static string IncludeFinalBill
        {
            get
            {
                return "IncludeFinalBill";
            }
        }

        public static string IncludeInactiveAccount
        {
            get
            {
                return "IncludeInactiveAccount";
            }
        }

        public static string IncludeInterest
        {
            get
            {
                return "IncludeInterest";
            }
        }

        public static string IncludeLate
        {
            get
            {
                return "IncludeLate";
            }
        }

        public static string IncludeLien
        {
            get
            {
                return "IncludeLien";
            }
        }

        public static string IncludeMisc
        {
            get
            {
                return "IncludeMisc";
            }
        }

        public static string IncludeNSF
        {
            get
            {
                return "IncludeNSF";
            }
        }

        public static string IncludePenalty
        {
            get
            {
                return "IncludePenalty";
            }
        }

        public static string IncludeReinstateDebt
        {
            get
            {
                return "IncludeReinstateDebt";
            }
        }

        public static string IncludeShutOff
        {
            get
            {
                return "IncludeShutOff";
            }
        }

        public static string IncludeTax
        {
            get
            {
                return "IncludeTax";
            }
        }

        public static string IncludeWorkOrder
        {
            get
            {
                return "IncludeWorkOrder";
            }
        }

        public static string IsAdditionalDelq
        {
            get
            {
                return "IsAdditionalDelq";
            }
        }

        public static string IsProrate
        {
            get
            {
                return "IsProrate";
            }
        }

        public static string MaxDays
        {
            get
            {
                return "MaxDays";
            }
        }

        public static string MinCalcCost
        {
            get
            {
                return "MinCalcCost";
            }
        }

        public static string MinCalcPercent
        {
            get
            {
                return "MinCalcPercent";
            }
        }

        public static string MinDays
        {
            get
            {
                return "MinDays";
            }
        }

        public static string MinNoPastDueBills
        {
            get
            {
                return "MinNoPastDueBills";
            }
        }

        public static string PrintNoticeCost
        {
            get
            {
                return "PrintNoticeCost";
            }
        }

        public static string SLIPCost
        {
            get
            {
                return "SLIPCost";
            }
        }

        public static string SLIPCost2
        {
            get
            {
                return "SLIPCost2";
            }
        }

        public static string SLIPPercent
        {
            get
            {
                return "SLIPPercent";
            }
        }

        public static string SLIPPercent2
        {
            get
            {
                return "SLIPPercent2";
            }
        }

        public static string SLIPScopeID
        {
            get
            {
                return "SLIPScopeID";
            }
        }

        public static string SLIPScope
        {
            get
            {
                return "SLIPScope";
            }
        }

        public static string SLIPTypeID
        {
            get
            {
                return "SLIPTypeID";
            }
        }

        public static string UseAdvDelq
        {
            get
            {
                return "UseAdvDelq";
            }
        }

        public static string WaiveMonth
        {
            get
            {
                return "WaiveMonth";
            }
        }

        public static string RateSLIPID
        {
            get
            {
                return "RateSLIPID";
            }
        }

        public static string SLIP
        {
            get
            {
                return "SLIP";
            }
        }

        public static string IsSelected
        {
            get
            {
                return "IsSelected";
            }
        }

        public static string RateEstimateID
        {
            get
            {
                return "RateEstimateID";
            }
        }

        public static string BillStatusID
        {
            get
            {
                return "BillStatusID";
            }
        }

        public static string BillStatus
        {
            get
            {
                return "BillStatus";
            }
        }

        public static string DateFrom
        {
            get
            {
                return "DateFrom";
            }
        }

        public static string DateTo
        {
            get
            {
                return "DateTo";
            }
        }

        public static string EstimateOptionID
        {
            get
            {
                return "EstimateOptionID";
            }
        }

        public static string EstimateOption
        {
            get
            {
                return "EstimateOption";
            }
        }

        public static string NoEstimateFixedUsage
        {
            get
            {
                return "NoEstimateFixedUsage";
            }
        }

        public static string NoEstimateOptionID
        {
            get
            {
                return "NoEstimateOptionID";
            }
        }

        public static string NoEstimateOption
        {
            get
            {
                return "NoEstimateOption";
            }
        }

        public static string NoUsageOption
        {
            get
            {
                return "NoUsageOption";
            }
        }

        public static string RateTaxID
        {
            get
            {
                return "RateTaxID";
            }
        }

        public static string TaxTypeID
        {
            get
            {
                return "TaxTypeID";
            }
        }

        public static string TaxType
        {
            get
            {
                return "TaxType";
            }
        }

        public static string TaxID
        {
            get
            {
                return "TaxID";
            }
        }

        public static string TaxCode
        {
            get
            {
                return "TaxCode";
            }
        }

        public static string Tax
        {
            get
            {
                return "Tax";
            }
        }

        public static string MaxTax
        {
            get
            {
                return "MaxTax";
            }
        }

        public static string SupplimentalRateID
        {
            get
            {
                return "SupplimentalRateID";
            }
        }

        public static string DepositTranMasterTypeID
        {
            get
            {
                return "DepositTranMasterTypeID";
            }
        }

        public static string DepositTranMasterTypeDesc
        {
            get
            {
                return "DepositTranMasterTypeDesc";
            }
        }

        public static string PrimaryTransaction
        {
            get
            {
                return "PrimaryTransaction";
            }
        }

        public static string PrimaryLocationID
        {
            get
            {
                return "PrimaryLocationID";
            }
        }

        public static string PrimaryLocationNo
        {
            get
            {
                return "PrimaryLocationNo";
            }
        }

        public static string IsReversible
        {
            get
            {
                return "IsReversible";
            }
        }

        public static string SLIPTierID
        {
            get
            {
                return "SLIPTierID";
            }
        }

        public static string SLIPTierNo
        {
            get
            {
                return "SLIPTierNo";
            }
        }

        public static string TierUnits
        {
            get
            {
                return "TierUnits";
            }
        }

        public static string ExternalInterfaceID
        {
            get
            {
                return "ExternalInterfaceID";
            }
        }

        public static string InterfaceTypeID
        {
            get
            {
                return "InterfaceTypeID";
            }
        }

        public static string RoutineName
        {
            get
            {
                return "RoutineName";
            }
        }

        public static string UserPWD
        {
            get
            {
                return "UserPWD";
            }
        }

        public static string CustomerNo
        {
            get
            {
                return "CustomerNo";
            }
        }

        public static string SumValues
        {
            get
            {
                return "SumValues";
            }
        }

        public static string PostbackEndpoint
        {
            get
            {
                return "PostbackEndpoint";
            }
        }

        public static string BillGroupID
        {
            get
            {
                return "BillGroupID";
            }
        }

        public static string PaymentOrder
        {
            get
            {
                return "PaymentOrder";
            }
        }

        public static string MeasureUnitMultiplier
        {
            get
            {
                return "MeasureUnitMultiplier";
            }
        }

        public static string ModelRegisterVersionNo
        {
            get
            {
                return "ModelRegisterVersionNo";
            }
        }

        public static string PersonTypeID
        {
            get
            {
                return "PersonTypeID";
            }
        }

        public static string PersonType
        {
            get
            {
                return "PersonType";
            }
        }

        public static string DueBeforeDate
        {
            get
            {
                return "DueBeforeDate";
            }
        }

        public static string DisconnectDate
        {
            get
            {
                return "DisconnectDate";
            }
        }

        public static string DelinquentDate
        {
            get
            {
                return "DelinquentDate";
            }
        }

        public static string CustomerAddress
        {
            get
            {
                return "CustomerAddress";
            }
        }

        public static string CustomerPhoneNo
        {
            get
            {
                return "CustomerPhoneNo";
            }
        }

        public static string GatewayID
        {
            get
            {
                return "GatewayID";
            }
        }

        public static string DBSize
        {
            get
            {
                return "DBSize";
            }
        }

        public static string DBVersion
        {
            get
            {
                return "DBVersion";
            }
        }

        public static string SMSConfigurationID
        {
            get
            {
                return "SMSConfigurationID";
            }
        }

        public static string SMSConfigurationName
        {
            get
            {
                return "SMSConfigurationName";
            }
        }

        public static string SMSConfiguration
        {
            get
            {
                return "SMSConfiguration";
            }
        }

        public static string CompanySMSConfigurationID
        {
            get
            {
                return "CompanySMSConfigurationID";
            }
        }

        /// <summary>
        /// ID returns "ID" in capitals, different in case from the "Id" returned by Id above.
        /// </summary>
        public static string ID
        {
            get
            {
                return "ID";
            }
        }

        public static string CarrierRte
        {
            get
            {
                return "CarrierRte";
            }
        }

        public static string IsContact
        {
            get
            {
                return "IsContact";
            }
        }

        public static string CustomerNoteID
        {
            get
            {
                return "CustomerNoteID";
            }
        }

        public static string LocationNoteID
        {
            get
            {
                return "LocationNoteID";
            }
        }

        public static string GraceDate
        {
            get
            {
                return "GraceDate";
            }
        }

        public static string StatementAmountDue
        {
            get
            {
                return "StatementAmountDue";
            }
        }

        public static string AmountDue
        {
            get
            {
                return "AmountDue";
            }
        }

        /// <summary>
        /// SmsPhoneNo is its own key and is not equal to the "SmsPhoneNumber" returned by
        /// SMSPhoneNumber above.
        /// </summary>
        public static string SmsPhoneNo
        {
            get
            {
                return "SmsPhoneNo";
            }
        }

        public static string IsWallet
        {
            get
            {
                return "IsWallet";
            }
        }

        public static string UnbilledUsageID
        {
            get
            {
                return "UnbilledUsageID";
            }
        }

        public static string AllowMultipleReads
        {
            get
            {
                return "AllowMultipleReads";
            }
        }

        /// <summary>
        /// AmrTypeID returns "AMRTypeId", not its own spelling. AMRTypeId further down returns the
        /// same text, so both properties yield equal strings.
        /// </summary>
        public static string AmrTypeID
        {
            get
            {
                return "AMRTypeId";
            }
        }

        /// <summary>
        /// AmrType returns "AMRType", the same text as the AMRType property further down, so the
        /// two properties give equal values.
        /// </summary>
        public static string AmrType
        {
            get
            {
                return "AMRType";
            }
        }

        public static string ApplicationType
        {
            get
            {
                return "Applicationtype";
            }
        }

        /// <summary>
        /// ExportConfig, ImportConfig and their Standard variants return four distinct strings,
        /// separate from the FileConfigID-style keys that follow.
        /// </summary>
        public static string ExportConfig
        {
            get
            {
                return "ExportConfig";
            }
        }

        public static string ImportConfig
        {
            get
            {
                return "ImportConfig";
            }
        }

        public static string StandardExportConfig
        {
            get
            {
                return "StandardExportConfig";
            }
        }

        public static string StandardImportConfig
        {
            get
            {
                return "StandardImportConfig";
            }
        }

        public static string FileConfigID
        {
            get
            {
                return "FileConfigID";
            }
        }

        public static string FileConfig
        {
            get
            {
                return "FileConfig";
            }
        }

        public static string FileConfigTypeID
        {
            get
            {
                return "FileConfigTypeID";
            }
        }

        public static string FileConfigType
        {
            get
            {
                return "FileConfigType";
            }
        }

        public static string FileConfigSectionID
        {
            get
            {
                return "FileConfigSectionID";
            }
        }

        public static string FileConfigSection
        {
            get
            {
                return "FileConfigSection";
            }
        }

        public static string MappingName
        {
            get
            {
                return "MappingName";
            }
        }

        public static string ParentSectionID
        {
            get
            {
                return "ParentSectionID";
            }
        }

        public static string FileConfigFieldID
        {
            get
            {
                return "FileConfigFieldID";
            }
        }

        /// <summary>
        /// StartPosition, EndPosition and Size are three independent keys; nothing in this type
        /// relates their values to one another.
        /// </summary>
        public static string StartPosition
        {
            get
            {
                return "StartPosition";
            }
        }

        public static string EndPosition
        {
            get
            {
                return "EndPosition";
            }
        }

        public static string Size
        {
            get
            {
                return "Size";
            }
        }

        public static string FileConfigContextID
        {
            get
            {
                return "FileConfigContextID";
            }
        }

        public static string FileConfigContext
        {
            get
            {
                return "FileConfigContext";
            }
        }

        public static string AvailableFileConfigFieldID
        {
            get
            {
                return "AvailableFileConfigFieldID";
            }
        }

        public static string AvailableFileConfigFieldName
        {
            get
            {
                return "AvailableFileConfigFieldName";
            }
        }

        public static string AvailableFileConfigFieldDesc
        {
            get
            {
                return "AvailableFileConfigFieldDesc";
            }
        }

        public static string Override
        {
            get
            {
                return "Override";
            }
        }

        public static string Filler
        {
            get
            {
                return "Filler";
            }
        }

        public static string Export
        {
            get
            {
                return "Export";
            }
        }

        public static string DateFormat
        {
            get
            {
                return "DateFormat";
            }
        }

        public static string OverrideDataPattern
        {
            get
            {
                return "OverrideDataPattern";
            }
        }

        public static string OverrideValue
        {
            get
            {
                return "OverrideValue";
            }
        }

        public static string PadValue
        {
            get
            {
                return "PadValue";
            }
        }

        public static string PadDirection
        {
            get
            {
                return "PadDirection";
            }
        }

        public static string MatchValue
        {
            get
            {
                return "MatchValue";
            }
        }

        public static string MatchReplace
        {
            get
            {
                return "MatchReplace";
            }
        }

        public static string TransformInputType
        {
            get
            {
                return "TransformInputType";
            }
        }

        public static string TransformOutputType
        {
            get
            {
                return "TransformOutputType";
            }
        }

        public static string TransformOperator
        {
            get
            {
                return "TransformOperator";
            }
        }

        public static string TransformOperationType
        {
            get
            {
                return "TransformOperationType";
            }
        }

        public static string TransformOutputFormat
        {
            get
            {
                return "TransformOutputFormat";
            }
        }

        public static string ExpressionBase
        {
            get
            {
                return "ExpressionBase";
            }
        }

        public static string ExpressionField
        {
            get
            {
                return "ExpressionField";
            }
        }

        public static string ExportFileConfigID
        {
            get
            {
                return "ExportFileConfigID";
            }
        }

        public static string ImportFileConfigID
        {
            get
            {
                return "ImportFileConfigID";
            }
        }

        public static string Exclude
        {
            get
            {
                return "Exclude";
            }
        }

        public static string SplitDate
        {
            get
            {
                return "SplitDate";
            }
        }

        public static string EcodeType
        {
            get
            {
                return "EcodeType";
            }
        }

        public static string InvalidDataPattern
        {
            get
            {
                return "InvalidDataPattern";
            }
        }

        public static string InvalidDataValue
        {
            get
            {
                return "InvalidDataValue";
            }
        }

        public static string IsTrackingField
        {
            get
            {
                return "IsTrackingField";
            }
        }

        public static string Formatter
        {
            get
            {
                return "Formatter";
            }
        }

        public static string QuoteString
        {
            get
            {
                return "QuoteString";
            }
        }

        public static string CryptoProviderID
        {
            get
            {
                return "CryptoProviderID";
            }
        }

        public static string CryptoProviderType
        {
            get
            {
                return "CryptoProviderType";
            }
        }

        public static string StandardExportFileConfigID
        {
            get
            {
                return "StandardExportFileConfigID";
            }
        }

        public static string StandardImportFileConfigID
        {
            get
            {
                return "StandardImportFileConfigID";
            }
        }

        /// <summary>
        /// Delimiter, Lines, QuoteString and Formatter are separate plain keys; the type holds only
        /// their names, never delimiter characters or format patterns.
        /// </summary>
        public static string Delimiter
        {
            get
            {
                return "Delimiter";
            }
        }

        public static string Lines
        {
            get
            {
                return "Lines";
            }
        }

        public static string IsResequence
        {
            get
            {
                return "IsResequence";
            }
        }

        public static string Client
        {
            get
            {
                return "Client";
            }
        }

        public static string AmrFileConfigID
        {
            get
            {
                return "AmrFileConfigID";
            }
        }

        public static string IsUsed
        {
            get
            {
                return "IsUsed";
            }
        }

        public static string ConfigPreprocessorID
        {
            get
            {
                return "ConfigPreprocessorID";
            }
        }

        public static string PreprocessorID
        {
            get
            {
                return "PreprocessorID";
            }
        }

        public static string Seq
        {
            get
            {
                return "Seq";
            }
        }

        public static string RecordIdLengthValue
        {
            get
            {
                return "RecordIdLengthValue";
            }
        }

        public static string RecordIdLengthValidValues
        {
            get
            {
                return "RecordIdLengthValidValues";
            }
        }

        public static string AutoFillMissingRange
        {
            get
            {
                return "AutoFillMissingRange";
            }
        }

        public static string AlwaysUseCarriageReturn
        {
            get
            {
                return "AlwaysUseCarriageReturn";
            }
        }

        public static string Transmeter_Serial_No
        {
            get
            {
                return "Transmeter_Serial_No";
            }
        }

        public static string GLScenario
        {
            get
            {
                return "GLScenario";
            }
        }

        public static string CreditGLAccountNo
        {
            get
            {
                return "CreditGLAccountNo";
            }
        }

        public static string CreditGLAccount
        {
            get
            {
                return "CreditGLAccount";
            }
        }

        public static string DebitGLAccountNo
        {
            get
            {
                return "DebitGLAccountNo";
            }
        }

        public static string DebitGLAccount
        {
            get
            {
                return "DebitGLAccount";
            }
        }

        public static string LedgerDesc
        {
            get
            {
                return "LedgerDesc";
            }
        }

        public static string NaturalLanguageCondition
        {
            get
            {
                return "NaturalLanguageCondition";
            }
        }

        public static string TransactionSatisfiesCondition
        {
            get
            {
                return "TransactionSatisfiesCondition";
            }
        }

        public static string Comment
        {
            get
            {
                return "Comment";
            }
        }

        public static string IsDailyAverage
        {
            get
            {
                return "IsDailyAverage";
            }
        }

        public static string IncludeCurrentUsage
        {
            get
            {
                return "IncludeCurrentUsage";
            }
        }

        public static string AverageAggregationOptionID
        {
            get
            {
                return "AverageAggregationOptionID";
            }
        }

        public static string TopN
        {
            get
            {
                return "TopN";
            }
        }

        public static string CustomAveragingRoutine
        {
            get
            {
                return "CustomAveragingRoutine";
            }
        }

        public static string IgnoreZeroUsage
        {
            get
            {
                return "IgnoreZeroUsage";
            }
        }

        public static string MinBills
        {
            get
            {
                return "MinBills";
            }
        }

        public static string UsePrimaryServiceUsage
        {
            get
            {
                return "UsePrimaryServiceUsage";
            }
        }

        public static string TrackingTypeID
        {
            get
            {
                return "TrackingTypeID";
            }
        }

        public static string TrackingTypeName
        {
            get
            {
                return "TrackingTypeName";
            }
        }

        public static string TrackingFieldName
        {
            get
            {
                return "TrackingFieldName";
            }
        }

        public static string UserWalletItemID
        {
            get
            {
                return "UserWalletItemID";
            }
        }

        public static string IsDefault
        {
            get
            {
                return "IsDefault";
            }
        }

        public static string WalletItemTypeID
        {
            get
            {
                return "WalletItemTypeID";
            }
        }

        public static string PaymentTokenID
        {
            get
            {
                return "PaymentTokenID";
            }
        }

        public static string NameOnAccount
        {
            get
            {
                return "NameOnAccount";
            }
        }

        public static string DraftID
        {
            get
            {
                return "DraftID";
            }
        }

        public static string DraftTypeID
        {
            get
            {
                return "DraftTypeID";
            }
        }

        public static string RoutingNo
        {
            get
            {
                return "RoutingNo";
            }
        }

        public static string LastPaymentAmount
        {
            get
            {
                return "LastPaymentAmount";
            }
        }

        public static string IsOnShutoff
        {
            get
            {
                return "IsOnShutoff";
            }
        }

        public static string CurrentStatementID
        {
            get
            {
                return "CurrentStatementID";
            }
        }

        public static string LastBilledDate
        {
            get
            {
                return "LastBilledDate";
            }
        }

        public static string LastBilledAmount
        {
            get
            {
                return "LastBilledAmount";
            }
        }

        public static string WebApiPath
        {
            get
            {
                return "WebApiPath";
            }
        }

        public static string CycleIsActive
        {
            get
            {
                return "CycleIsActive";
            }
        }

        public static string MedianDays
        {
            get
            {
                return "MedianDays";
            }
        }

        public static string OldSequence
        {
            get
            {
                return "OldSequence";
            }
        }

        public static string LocationAdrs
        {
            get
            {
                return "LocationAdrs";
            }
        }

        public static string ItemDescription
        {
            get
            {
                return "ItemDescription";
            }
        }

        public static string Operation
        {
            get
            {
                return "Operation";
            }
        }

        public static string EmailTemplateID
        {
            get
            {
                return "EmailTemplateID";
            }
        }

        public static string CompanyEbillEmailTemplateID
        {
            get
            {
                return "CompanyEbillEmailTemplateID";
            }
        }

        public static string PropertyEbillEmailTemplateID
        {
            get
            {
                return "PropertyEbillEmailTemplateID";
            }
        }

        public static string Message
        {
            get
            {
                return "Message";
            }
        }

        public static string FileExchangeID
        {
            get
            {
                return "FileExchangeID";
            }
        }

        public static string FileExchangeName
        {
            get
            {
                return "FileExchangeName";
            }
        }

        public static string FileExchangeConfig
        {
            get
            {
                return "FileExchangeConfig";
            }
        }

        public static string FileExchangeTypeID
        {
            get
            {
                return "FileExchangeTypeID";
            }
        }

        public static string ScheduledBroadcastID
        {
            get
            {
                return "ScheduledBroadcastID";
            }
        }

        public static string ScheduledBroadcastName
        {
            get
            {
                return "ScheduledBroadcastName";
            }
        }

        public static string ExportType
        {
            get
            {
                return "ExportType";
            }
        }

        public static string ProcessLimits
        {
            get
            {
                return "ProcessLimits";
            }
        }

        public static string Accounts
        {
            get
            {
                return "Accounts";
            }
        }

        public static string PrintColumns
        {
            get
            {
                return "PrintColumns";
            }
        }

        /// <summary>
        /// FileExchangeTypeDesc returns "FileExchangeType", without "Desc", so the returned key
        /// differs from the property name.
        /// </summary>
        public static string FileExchangeTypeDesc
        {
            get
            {
                return "FileExchangeType";
            }
        }

        public static string LicenseName
        {
            get
            {
                return "LicenseName";
            }
        }

        public static string IncludeTimeStampOnOutput
        {
            get
            {
                return "IncludeTimeStampOnOutput";
            }
        }

        public static string IsSmsBill
        {
            get
            {
                return "IsSmsBill";
            }
        }

        public static string IsRoboCallBill
        {
            get
            {
                return "IsRoboCallBill";
            }
        }

        public static string IsEmailBill
        {
            get
            {
                return "IsEmailBill";
            }
        }

        public static string QualifiedName
        {
            get
            {
                return "QualifiedName";
            }
        }

        public static string DefaultMenuColor
        {
            get
            {
                return "DefaultMenuColor";
            }
        }

        public static string IsCommunity
        {
            get
            {
                return "IsCommunity";
            }
        }

        public static string TranMasterType
        {
            get
            {
                return "TranMasterType";
            }
        }

        public static string TranMasterTypeID
        {
            get
            {
                return "TranMasterTypeID";
            }
        }

        public static string TranMasterAmount
        {
            get
            {
                return "TranMasterAmount";
            }
        }

        public static string WillApplyOverPaymentToUnbilledContract
        {
            get
            {
                return "WillApplyOverPaymentToUnbilledContract";
            }
        }

        public static string WillPopulateAddr
        {
            get
            {
                return "WillPopulateAddr";
            }
        }

        public static string ActualUsage
        {
            get
            {
                return "ActualUsage";
            }
        }

        public static string CustomerSpouseName
        {
            get
            {
                return "CustomerSpouseName";
            }
        }

        public static string Type
        {
            get
            {
                return "Type";
            }
        }

        public static string TotalActualUsage
        {
            get
            {
                return "TotalActualUsage";
            }
        }

        /// <summary>
        /// From here on most keys use the expression-bodied form, which compiles to a getter that
        /// returns the literal, the same as the block-bodied properties above.
        /// </summary>
        public static string CodeID => "CodeID";

        public static string InstallLocationID => "InstallLocationID";

        public static string InstallLocationNo => "InstallLocationNo";

        public static string IsEnabled => "IsEnabled";

        public static string PhoneTypeID => "PhoneTypeID";

        public static string PhoneType => "PhoneType";

        public static string NoPayments => "NoPayments";

        public static string LastEffectiveDate => "LastEffectiveDate";

        public static string CommunicationActivityID => "CommunicationActivityID";

        public static string CommunicationActivity => "CommunicationActivity";

        public static string SupportsAutomaticTrigger => "SupportsAutomaticTrigger";

        public static string IsAutomatic => "IsAutomatic";

        public static string AskEachTime => "AskEachTime";

        public static string CommunicationTypeID => "CommunicationTypeID";

        public static string CommunicationType => "CommunicationType";

        public static string IsChecked => "IsChecked";

        public static string StatementID => "StatementID";

        public static string UsePowerFactor => "UsePowerFactor";

        public static string PowerTypeId1 => "PowerTypeId1";

        public static string ReadMeasurementTypeID1 => "ReadMeasurementTypeID1";

        public static string PowerTypeId2 => "PowerTypeId2";

        public static string ReadMeasurementTypeID2 => "ReadMeasurementTypeID2";

        public static string PowerFactor => "PowerFactor";

        public static string PowerTypeId => "PowerTypeId";

        public static string BaseDocumentPath => "BaseDocumentPath";

        public static string Server => "Server";

        public static string RepositoryName => "RepositoryName";

        public static string DocumentID => "DocumentID";

        public static string DocumentTypeID => "DocumentTypeID";

        public static string DocumentType => "DocumentType";

        public static string DocumentCode => "DocumentCode";

        public static string Filename => "Filename";

        public static string IsSecured => "IsSecured";

        /// <summary>
        /// CustomerCommunication and ContactCommunication use block-bodied getters among
        /// expression-bodied neighbours; the two forms behave the same.
        /// </summary>
        public static string CustomerCommunication
        {
            get
            {
                return "CustomerCommunication";
            }
        }

        public static string ContactCommunication
        {
            get
            {
                return "ContactCommunication";
            }
        }

        public static string ServiceBalance => "ServiceBalance";

        public static string ServicePastDue => "ServicePastDue";

        public static string TranBalance => "TranBalance";

        public static string UseUnixEndOfLine => "UseUnixEndOfLine";

        public static string RateChangeMethodID => "RateChangeMethodID";

        public static string InAdvance => "InAdvance";

        /// <summary>
        /// RoundToNearestUnit returns a different string from RoundToNearUnit above, so the two
        /// keys are not interchangeable.
        /// </summary>
        public static string RoundToNearestUnit => "RoundToNearestUnit";

        public static string WillCalcSupplemental => "WillCalcSupplimental";

        public static string CanSplitUsageOnRateChange => "CanSplitUsageOnRateChange";

        public static string BillZeroMaxUsage => "BillZeroMaxUsage";

        public static string SupplementalRateID => "SupplementalRateID";

        public static string UsageRoundDirectionID => "UsageRoundDirectionID";

        public static string UsageRoundIncrementID => "UsageRoundIncrementID";

        public static string BaseUsageCCMID => "BaseUsageCCMID";

        public static string UseUsageFactor => "UseUsageFactor";

        public static string TierMultiplierPercentage => "TierMultiplierPercentage";

        public static string OffBillUsage => "OffBillUsage";

        public static string DateServiceOn => "DateServiceOn";

        public static string PeriodStartDate => "PeriodStartDate";

        public static string PeriodEndDate => "PeriodEndDate";

        public static string PrevAdvanceDate => "PrevAdvanceDate";

        public static string CurrAdvanceDate => "CurrAdvanceDate";

        public static string SeasonalBillTypeID => "SeasonalBillTypeID";

        public static string IsBaseBilled => "IsBaseBilled";

        public static string IsBudgetBill => "IsBudgetBill";

        public static string UtilBillPlanID => "UtilBillPlanID";

        public static string BillPlanTypeID => "BillPlanTypeID";

        public static string TierMultiplierUsage => "TierMultiplierUsage";

        public static string EndDate => "EndDate";

        public static string EffectiveDays => "EffectiveDays";

        public static string UsageRolloverTypeID => "UsageRolloverTypeID";

        public static string UsageAllowance => "UsageAllowance";

        public static string PenaltyTier => "PenaltyTier";

        public static string OriginalInstallationID => "OriginalInstallationID";

        public static string Usage => "Usage";

        public static string AverageUsage => "AverageUsage";

        public static string BudgetedUsage => "BudgetedUsage";

        public static string PropertyBillHistoryID => "PropertyBillHistoryID";

        public static string RegisterInstallationUsageOverride => "RegisterInstallationUsageOverride";

        public static string UsageDetailNo => "UsageDetailNo";

        /// <summary>
        /// IsChangeout returns "IsChangeOut", with a capital O, so the key differs in case from the
        /// property name.
        /// </summary>
        public static string IsChangeout => "IsChangeOut";

        public static string IsInWindowPeriod => "IsInWindowPeriod";

        public static string UnbilledUsageDate => "UnbilledUsageDate";

        public static string ItemID => "ItemID";

        public static string BilledCost => "BilledCost";

        public static string BilledUsage => "BilledUsage";

        /// <summary>
        /// UseMinimum and UseAllotment are separate from UseMin and UseAllowance above and return
        /// different text.
        /// </summary>
        public static string UseMinimum => "UseMinimum";

        public static string UseAllotment => "UseAllotment";

        public static string TranInsert => "TranInsert";

        public static string TierConsumption => "TierConsumption";

        public static string GenerateWarning => "GenerateWarning";

        public static string CostPerItem => "CostPerItem";

        public static string AdvanceDate => "AdvanceDate";

        public static string Variance => "Variance";

        public static string IsProrateAllowance => "IsProrateAllowance";

        public static string MinimumProrateID => "MinimumProrateID";

        public static string UsageProrateID => "UsageProrateID";

        public static string VarianceID => "VarianceID";

        public static string HI => "HI";

        public static string HighVarianceFactor => "HighVarianceFactor";

        public static string LO => "LO";

        public static string LowVarianceFactor => "LowVarianceFactor";

        public static string VarianceComparison => "VarianceComparison";

        public static string VarianceComparisonID => "VarianceComparisonID";

        public static string VarianceFactor => "VarianceFactor";

        public static string VarianceFactorID => "VarianceFactorID";

        public static string HighMonths => "HighMonths";

        public static string LowMonths => "LowMonths";

        public static string HighVarianceFactorID => "HighVarianceFactorID";

        public static string LowVarianceFactorID => "LowVarianceFactorID";

        public static string HighVarianceComparisonID => "HighVarianceComparisonID";

        public static string HighVarianceComparison => "HighVarianceComparison";

        public static string LowVarianceComparisonID => "LowVarianceComparisonID";

        public static string LowVarianceComparison => "LowVarianceComparison";

        public static string HighThreshold => "HighThreshold";

        public static string LowThreshold => "LowThreshold";

        public static string BatchDate => "BatchDate";

        public static string BatchTime => "BatchTime";

        public static string PayCount => "PayCount";

        public static string ReceiptOptionsID => "ReceiptOptionsID";

        public static string ReceiptOptions => "ReceiptOptions";

        public static string Total => "Total";

        public static string ActualPaymentCount => "ActualPaymentCount";

        public static string ActualPaymentTotal => "ActualPaymentTotal";

        public static string PrintValidation => "PrintValidation";

        public static string MeterSerialNo => "MeterSerialNo";

        public static string ReadingOverride => "ReadingOverride";

        /// <summary>
        /// AMRTypeId returns the same "AMRTypeId" text as AmrTypeID above, so reading either
        /// property yields equal strings.
        /// </summary>
        public static string AMRTypeId => "AMRTypeId";

        /// <summary>
        /// AMRType returns the same text as AmrType above.
        /// </summary>
        public static string AMRType => "AMRType";

        public static string IsDirect => "IsDirect";

        public static string ReportListID => "ReportListID";

        public static string ReportQueryID => "ReportQueryID";

        public static string ReportList => "ReportList";

        public static string ReportFileName => "ReportFileName";

        public static string IsPrivate => "IsPrivate";

        public static string ReportQuery => "ReportQuery";

        public static string ReportTypeID => "ReportTypeID";

        public static string ReportType => "ReportType";

        public static string TypeToInvoke => "TypeToInvoke";

        public static string IsHighReadVariance => "IsHighReadVariance";

        public static string IsLowReadVariance => "IsLowReadVariance";

        public static string Info => "Info";

        public static string HoldingAndOwed => "HoldingAndOwed";

        public static string MaxDepositHoldingForCustomer => "MaxDepositHoldingForCustomer";

        public static string MaxReached => "MaxReached";

        public static string Action => "Action";

        public static string ContactTypeID => "ContactTypeID";

        public static string ContactType => "ContactType";

        public static string UseDefault => "UseDefault";

        public static string ContactTypeEntityID => "ContactTypeEntityID";

        public static string ContactTypeEntity => "ContactTypeEntity";

        public static string PersonID => "PersonID";

        public static string PersonVersionNo => "PersonVersionNo";

        public static string DOB => "DOB";

        public static string PersonDLNo => "PersonDLNo";

        public static string TitleID => "TitleID";

        public static string DLStateID => "DLStateID";

        public static string DLStateAbv => "DLStateAbv";

        public static string DLStateName => "DLStateName";

        public static string ContactVersionNo => "ContactVersionNo";

        public static string Suffix => "Suffix";

        /// <summary>
        /// VersionNo has no underscore, unlike Version_No above, so the two return different
        /// strings.
        /// </summary>
        public static string VersionNo => "VersionNo";

        public static string DlNo => "DlNo";

        public static string AddressID => "AddressID";

        public static string AddressDescription => "AddressDescription";

        public static string Address3 => "Address3";

        public static string Address4 => "Address4";

        public static string AdrsTypeID => "AdrsTypeID";

        public static string AdrsType => "AdrsType";

        public static string CountyAbv => "CountyAbv";

        public static string CountyName => "CountyName";

        public static string PersonAddressID => "PersonAddressID";

        public static string PersonPhoneID => "PersonPhoneID";

        public static string PersonEmailID => "PersonEmailID";

        public static string PhoneID => "PhoneID";

        public static string PhoneExtension => "PhoneExtension";

        public static string PhoneDescription => "PhoneDescription";

        public static string EmailTypeID => "EmailTypeID";

        public static string EmailTypeDescription => "EmailTypeDescription";

        public static string EmailID => "EmailID";

        public static string EmailDescription => "EmailDescription";

        public static string IntValue => "IntValue";

        public static string CommunityID => "CommunityID";

        public static string CalculateInterest => "CalculateInterest";

        public static string IsEmail => "IsEmail";

        public static string ProcessBillLogID => "ProcessBillLogID";

        /// <summary>
        /// DateCompleted is a separate key from DateComplete above.
        /// </summary>
        public static string DateCompleted => "DateCompleted";

        public static string IncludedAccountsCount => "IncludedAccountsCount";

        public static string IncludedUtilitiesCount => "IncludedUtilitiesCount";

        public static string LimitParameters => "LimitParameters";

        public static string ServiceRequestID => "ServiceRequestID";

        public static string ServiceRequestStatusID => "ServiceRequestStatusID";

        public static string ServiceRequestStatus => "ServiceRequestStatus";

        public static string ServiceRequestTypeID => "ServiceRequestTypeID";

        public static string ServiceRequestType => "ServiceRequestType";

        public static string ServiceDate => "ServiceDate";

        public static string SubmittedDate => "SubmittedDate";

        public static string ServiceRequestVersion_No => "ServiceRequestVersion_No";

        public static string EmailAddrs => "EmailAddrs";

        public static string NewCustomerRequestVersion_No => "NewCustomerRequestVersion_No";

        public static string ReportDescription => "ReportDescription";

        public static string RestrictID => "RestrictID";

        /// <summary>
        /// ReportListVersionNo does not return its own name: it returns "RLRowVersion". Code
        /// comparing against the property name's spelling would not match this value.
        /// </summary>
        public static string ReportListVersionNo => "RLRowVersion";

        public static string MaxDiscountDate => "MaxDiscountDate";

        public static string IsPrint => "IsPrint";

        public static string StmtDate2 => "StmtDate2";

        public static string StatementTypeID => "StatementTypeID";

        public static string ActualAvailableFileConfigFieldID => "ActualAvailableFileConfigFieldID";

        public static string ActualAvailableFileConfigFieldName => "ActualAvailableFileConfigFieldName";

        public static string ActualAvailableFileConfigFieldDesc => "ActualAvailableFileConfigFieldDesc";

        public static string AllowMiscStmtPostCreate => "AllowMiscStmtPostCreate";

        public static string CustomerArrangementID => "CustomerArrangementID";

        public static string ArrangementStatusID => "ArrangementStatusID";

        public static string ArrangementStatus => "ArrangementStatus";

        public static string VoiceConfigurationID => "VoiceConfigurationID";

        public static string VoiceConfigurationName => "VoiceConfigurationName";

        public static string VoiceConfiguration => "VoiceConfiguration";

        public static string CompanyVoiceConfigurationID => "CompanyVoiceConfigurationID";

        public static string TrueUpBillOptionID => "TrueUpBillOptionID";

        public static string TrueUpBillOption => "TrueUpBillOption";

        public static string TrueUpFinalBillOptionID => "TrueUpFinalBillOptionID";

        public static string TrueUpFinalBillOption => "TrueUpFinalBillOption";

        public static string TrueUpRateOptionID => "TrueUpRateOptionID";

        public static string TrueUpRateOption => "TrueUpRateOption";

        public static string TrueUpCommodityRateID => "TrueUpCommodityRateID";

        public static string WorkAreaCode => "WorkAreaCode";

        public static string WorkPhoneNo => "WorkPhoneNo";

        public static string CustomerDisallowedPayMethodID => "CustomerDisallowedPayMethodID";

        public static string ScheduledACHID => "ScheduledACHID";

        public static string ScheduledDate => "ScheduledDate";

        public static string Exported => "Exported";

        public static string TemporaryID => "TemporaryID";

        public static string TM_DateAltered => "TM_DateAltered";

        public static string DateExported => "DateExported";

        public static string WorkOrderProviderID => "WorkOrderProviderID";

        public static string WorkOrderProvider => "WorkOrderProvider";

        public static string ProviderConfiguration => "ProviderConfiguration";

        public static string ConfigurationName => "ConfigurationName";

        public static string ServiceOrderProviderConfigurationID => "ServiceOrderProviderConfigurationID";

        public static string ProxyID => "ProxyID";

        public static string ProxyName => "ProxyName";

        public static string ProxyAddress => "ProxyAddress";

        public static string ProxyPort => "ProxyPort";

        public static string IsProxyRequiresAuthentication => "IsProxyRequiresAuthentication";

        public static string ProxyUsername => "ProxyUsername";

        public static string ProxyPassword => "ProxyPassword";

        public static string AssociationRowVersion => "AssociationRowVersion";

        public static string ConfigurationRowVersion => "ConfigurationRowVersion";

        public static string IsEPayment => "IsEPayment";

        public static string IsDisallowedPayMethod => "IsDisallowedPayMethod";

        public static string ProrateFirstID => "ProrateFirstID";

        public static string ProrateNormalID => "ProrateNormalID";

        public static string ProrateFinalID => "ProrateFinalID";

        public static string RemoveRecurringPaymentDetailsOnFinalBill => "RemoveRecurringPaymentDetailsOnFinalBill";

        public static string Subject => "Subject";

        public static string HideOldRateTiers => "HideOldRateTiers";

        public static string AssocMessageTemplateMergeFieldCoreID => "AssocMessageTemplateMergeFieldCoreID";

        public static string IsConditional => "IsConditional";

        public static string IsAutoPayCustomer => "IsAutoPayCustomer";

        public static string IncludeLocationNote => "IncludeLocationNote";

        public static string QBOConfigID => "QBOConfigID";

        public static string DiscoveryURL => "DiscoveryURL";

        public static string BaseURL => "BaseURL";

        public static string AuthRedirectURL => "AuthRedirectURL";

        public static string AuthCallbackURL => "AuthCallbackURL";

        public static string AuthCodeURL => "AuthCodeURL";

        public static string ClientID => "ClientID";

        public static string ClientSecret => "ClientSecret";

        public static string QBOCompanyID => "QBOCompanyID";

        public static string RefreshToken => "RefreshToken";

        public static string AccessToken => "AccessToken";

        public static string ApiVersion => "ApiVersion";

        public static string MinorVersion => "MinorVersion";

        public static string ApiCallBaseURL => "ApiCallBaseURL";

        public static string AuditReportCategoryID => "AuditReportCategoryID";

        public static string AuditReportCategoryDescription => "AuditReportCategoryDescription";

        public static string TransferDeposit => "TransferDeposit";

        public static string UserReportID => "UserReportID";

        public static string AltCustomerID => "AltCustomerID";

        public static string AltLocationID => "AltLocationID";

        public static string HubBaseUrl => "HubBaseUrl";

        public static string HubKey0 => "HubKey0";

        public static string HubKey1 => "HubKey1";

        public static string HubKey2 => "HubKey2";

        public static string HubKey3 => "HubKey3";

        public static string HubKey4 => "HubKey4";

        public static string HubKey5 => "HubKey5";

        public static string ShowNextVersions => "ShowNextVersions";

        public static string UmsLinkingUser => "UmsLinkingUser";

        public static string LinkedUserName => "LinkedUserName";

        public static string LinkedOrgName => "LinkedOrgName";

        public static string OpDateUtc => "OpDateUtc";

        public static string HistoryID => "HistoryID";

        public static string OpID => "OpID";

        public static string OpUser => "OpUser";

        public static string UserFullName => "UserFullName";

        public static string QBOProfileName => "QBOProfileName";

        public static string TotalAccountBalance => "TotalAccountBalance";

        /// <summary>
        /// SoftwareUpdateConfigurationId returns "SoftwareUpdateConfigurationID", with ID in
        /// capitals, so the key differs in case from the property name.
        /// </summary>
        public static string SoftwareUpdateConfigurationId => "SoftwareUpdateConfigurationID";

        public static string UserScheduled => "UserScheduled";

        public static string CurrentVersion => "CurrentVersion";

        public static string TargetVersion => "TargetVersion";

        public static string ServerName => "ServerName";

        public static string FullServer => "FullServer";

        public static string DatabaseRecoveryLevelID => "DatabaseRecoveryLevelID";

        public static string DeploymentDescriptor => "DeploymentDescriptor";

        public static string DeploymentID => "DeploymentID";

        public static string ServiceRequestDateFilterID => "ServiceRequestDateFilterID";

        public static string InventoryItemTestingResultID => "InventoryItemTestingResultID";

        public static string InventoryModelTestingID => "InventoryModelTestingID";

        public static string EsriConfigurationID => "EsriConfigurationID";

        public static string EsriConfiguration => "EsriConfiguration";
    }
}
