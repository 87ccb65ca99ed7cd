/*
 * Supplies the client's named values: resource and message keys, data table, column and
 * report-parameter names, SQL and filter fragments, XML element names, regex prefixes and integer
 * codes. Almost every member is a const. A const value is copied into each assembly that reads it
 * when that assembly compiles, so an edit here reaches other assemblies only after they are
 * rebuilt. The two writable static strings and the one static property are read at run time
 * instead, and reading a const never runs the type initializer. No member refers to another. Many
 * members share one value, and editing one leaves its twins unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Every member is static or const and is reached through the type name, as in
    /// Constants.COL_ACCOUNTNO. The only constructor is private, so no code outside the class can
    /// create an instance or declare a class derived from it. The class is not marked static, so
    /// that constructor is what keeps it from being instantiated.
    /// </summary>
    public class Constants
    {
        //Constants for MDI Parent form
        public const string UMS_TERMS_AND_CONDITIONS_FILENAME = "UMS License Agreement.rtf";
        //Constants for CASS
        public const string NORDABEX_CLIENT__FILE_NAME = "NORDABEXClientSettings.xml";
        /// <summary>
        /// Bare XML element names with no angle brackets. XML compares names case-sensitively, so
        /// "Client" and "client" name different elements, and each capital here has to match the
        /// settings file exactly. The settings file name above carries no folder part, unlike the
        /// startup-path field further down, which holds a folder and no file name.
        /// </summary>
        public const string XML_START_TAG = "NORDABEX";
        public const string XML_FIRST_TAG = "Client";
        public const string XML_VALUE_TAG = "UserID";
        public const string XML_COMPANY_TAG = "Company";
        /// <summary>
        /// A whole document in one string: an empty Search root written with separate opening and
        /// closing tags, which an XML parser loads as one element with no children. The two names
        /// that follow are bare element names with no brackets, like the tags above.
        /// </summary>
        public const string XML_DOC_SEARCH = "<Search></Search>";
        public const string XML_NOD_FILTERBY = "FilterBy";
        public const string XML_NOD_FILTERTEXT = "FilterText";
        /// <summary>
        /// Seven integers joined by commas into one string. Reading them needs a split on ',' and a
        /// parse of each part. The order of the seven parts is part of the value, so reordering or
        /// respacing the text changes what a reader gets.
        /// </summary>
        public const string APP_CONFIG_CASH_CONTROL_CODE = "13,10,27,112,0,64,240";
        /// <summary>
        /// Fixed display text whose spaces and capitals are part of the value, so any comparison
        /// against it has to match them exactly, including the two inner spaces.
        /// </summary>
        public const string STR_CASS_MRTK = "Satori Mailroom Toolkit";
        // Constants
        // Error
        public const string ERR_GENERAL = "ERR_GENERAL";
        /// <summary>
        /// Message keys whose text equals the constant's own name, so a key seen in resource data
        /// or in a log can be traced to its identifier by a plain text search.
        /// </summary>
        public const string ERR_SAVE_FAIL = "ERR_SAVE_FAIL";
        public const string ERR_DELETE_FAIL = "ERR_DELETE_FAIL";
        /// <summary>
        /// Unlike the two keys above, the value is numeric text rather than the identifier's own
        /// name. A search of resource or message data for the word ERR_VALIDATION_FAIL will
        /// therefore not find the entry this key stands for; search for its digits instead.
        /// </summary>
        public const string ERR_VALIDATION_FAIL = "123";
        // Validation
        public const string VLD_AMOUNT_PRECISION1 = "10,5";
        /// <summary>
        /// Each validation value is two integers joined by one comma with no spaces. In every entry
        /// of this block the first integer is the larger. Splitting "10,5" on the comma gives the
        /// parts "10" and "5", which still need parsing to become numbers.
        /// </summary>
        public const string VLD_AMOUNT_PRECISION2 = "11,5";
        public const string VLD_AMOUNT_PRECISION3 = "15,5";
        /// <summary>
        /// The only entry in the block whose second integer is 2; every other entry ends in 5,
        /// apart from VLD_PERCENTAGE_PRECISION3, which ends in 6.
        /// </summary>
        public const string VLD_AMOUNT_PRECISION4 = "15,2";
        /// <summary>
        /// The three rate values repeat the first three amount values exactly, and
        /// VLD_PERCENTAGE_PRECISION1, 2 and 4 repeat them once more. They are separate constants,
        /// so changing one group leaves the matching text in the other groups as it was.
        /// </summary>
        public const string VLD_RATE_PRECISION1 = "10,5";
        public const string VLD_RATE_PRECISION2 = "11,5";
        public const string VLD_RATE_PRECISION3 = "15,5";
        public const string VLD_PERCENTAGE_PRECISION1 = "10,5";
        public const string VLD_PERCENTAGE_PRECISION2 = "11,5";
        /// <summary>
        /// "13,6" appears nowhere else in the block, so nothing else shares this setting.
        /// </summary>
        public const string VLD_PERCENTAGE_PRECISION3 = "13,6";
        public const string VLD_PERCENTAGE_PRECISION4 = "15,5";
        /// <summary>
        /// The cost values do not rise with their suffix: the third, "11,5", has a smaller first
        /// integer than the first two. The number at the end of each name is therefore a label, not
        /// a rank.
        /// </summary>
        public const string VLD_COST_PRECISION1 = "15,5";
        public const string VLD_COST_PRECISION2 = "24,5";
        public const string VLD_COST_PRECISION3 = "11,5";
        public const string VLD_COST_PRECISION4 = "20,5";
        /// <summary>
        /// Holds the same text as VLD_COST_PRECISION1, VLD_AMOUNT_PRECISION3, VLD_RATE_PRECISION3
        /// and VLD_PERCENTAGE_PRECISION4, yet it is its own constant.
        /// </summary>
        public const string VLD_Allowances_PRECISION1 = "15,5";
        // Resources
        public const string COMMUNICATION_PREFERENCES_BTN = "CommunicationPreferenceBtn";
        /// <summary>
        /// Dotted base names for resource sets. The five names share one prefix and differ only in
        /// their last segment, and none carries a culture suffix or file extension. The assembly
        /// name below differs from that prefix by its extra Shared segment, so neither kind of name
        /// can be built from the other.
        /// </summary>
        public const string LABEL_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ClientLabels";
        public const string LABEL_RESOURCE_REPORT_NAME = "NORDABEX.UMS.FCL.Resource.ReportColumnHeaders";
        public const string MESSAGE_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ClientMessages";
        public const string SERVER_MESSAGE_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ServerMessages";
        public const string VALIDATION_RESOURCE_NAME = "NORDABEX.UMS.FCL.Resource.ValidationPatterns";
        /// <summary>
        /// An assembly name, not a resource base name. It holds no version, culture or key token,
        /// so anything that loads by this text gets the simple name only.
        /// </summary>
        public const string RESOURCE_ASSEMBLY = "NORDABEX.UMS.Shared.FCL.Resource";
        /// <summary>
        /// Holds only the key text, no connection details. The key has to match, letter for letter,
        /// the name under which the connection string is stored, or the lookup finds nothing.
        /// </summary>
        public const string DB_CONNECTION_KEY = "connectionString";
        /// <summary>
        /// Verbatim strings, so each backslash is a literal path separator and not an escape. Both
        /// paths are relative and begin by going up one folder. .NET file APIs resolve them against
        /// the process's current directory, which need not be the executable's folder held in the
        /// startup-path field below.
        /// </summary>
        public const string CONFIG_FILE_PATH_EXCEPTION_HANDLER = @"..\config\NORDABEX.UMS.FCL.ExceptionHandler.config";
        /// <summary>
        /// Shares the same relative config folder with the path above and differs only in its file
        /// name, so moving that folder means editing both strings.
        /// </summary>
        public const string CONFIG_FILE_PATH_DAL = @"..\config\NORDABEX.UMS.FCL.DAL.config";

        //Client Log File Name
        public const string CLIENT_EXCEPTION_LOG_FILE_NAME = @"NORDABEXClientLog.log";
        /// <summary>
        /// A writable static field, not a const. Its value is taken from Application.StartupPath,
        /// the folder of the executable that started the process, when the type initializer runs,
        /// and any code may later assign another folder that every reader then sees. It holds a
        /// folder only; the settings and log file names nearby carry no folder part.
        /// </summary>
        public static string NORDABEX_CLIENT_SETTING_FILE_PATH = Application.StartupPath;
        /// <summary>
        /// Also a writable static, so one assignment anywhere changes it for the whole process. Its
        /// text differs from COL_DUEDATE only in letter case, and it lacks the prm prefix that the
        /// values in the Params region carry.
        /// </summary>
        public static string prmDUEDATE = "DUEDATE";

        //User Constants : Control Panel        
        public const string FIELD_REPLACE_PATTERN = "%%FIELD%%";
        /// <summary>
        /// A char rather than a string, so it can be passed straight to String.Split. Splitting
        /// "a,b" on it yields "a" and "b". The placeholder text above, "%%FIELD%%", holds no comma,
        /// so a split on this separator never cuts through that placeholder.
        /// </summary>
        public const char FIELD_SEPERATOR = ',';

        /// <summary>
        /// Two-character markers, a tilde followed by one digit. With only 1 to 3 defined, no
        /// marker is the start of another, so replacing "~1" cannot touch "~2" or "~3". A marker
        /// "~10" would begin with "~1" and a plain replace of "~1" would then hit it.
        /// </summary>
        public const string LABEL_CAPTION1 = "~1";
        public const string LABEL_CAPTION2 = "~2";
        public const string LABEL_CAPTION3 = "~3";

        // User Constants : Common
        public const string CONST_VIEW_BTN_KEY = "NordabexViewBtn";
        /// <summary>
        /// Unlike the view key above, this value starts with a lower-case btn prefix. Neither value
        /// equals its identifier, so both have to be copied exactly as written wherever a key is
        /// matched.
        /// </summary>
        public const string CONST_CLOSE_BTN_KEY = "btnClose";
        // The maximum size of the error message
        public const Int32 ERRORMESSAGE_SIZE = 1024;

        // Common
        public const string ISACTIVE_VALUE = "1";
        /// <summary>
        /// ISINACTIVE_VALUE and ISACTIVE_VALUE are the strings "0" and "1", not numbers. Comparing
        /// them with an integer flag needs a parse or a ToString first, since "1" and 1 are never
        /// equal as objects.
        /// </summary>
        public const string ISINACTIVE_VALUE = "0";
        /// <summary>
        /// A mask prefix of fifteen characters: three groups of four X, each followed by a dash.
        /// Appending a four-character tail such as "1234" gives the nineteen-character
        /// "XXXX-XXXX-XXXX-1234".
        /// </summary>
        public const string XXXX_XXXX_XXXX = "XXXX-XXXX-XXXX-";
        public const string SLASH = "/";
        /// <summary>
        /// Zero and One hold the same text as ISINACTIVE_VALUE and ISACTIVE_VALUE above, and ZERO
        /// near the end also holds "0". They are separate constants, so a change to one of them
        /// does not carry over to the others.
        /// </summary>
        public const string Zero = "0";
        public const string One = "1";
        /// <summary>
        /// Text, not a number, so ordinal string ordering puts "10" before "9" because '1' sorts
        /// before '9'. Parse it before any numeric comparison.
        /// </summary>
        public const string Ten = "10";
        /// <summary>
        /// A year kept as text. Its number equals DTP_MIN_ALLOWED_DATE further down, but the two
        /// are separate constants of different types, so comparing them needs a parse and editing
        /// one leaves the other unchanged.
        /// </summary>
        public const string DEFAULT_YEAR = "1900";
        /// <summary>
        /// Padded with one space on each side, so it can sit between a query fragment and a column
        /// list without extra spacing: "SELECT x FROM t" + this + "a, b" gives "SELECT x FROM t
        /// ORDER BY a, b". It differs from ORDERBY in the reports region, which holds the single
        /// word "OrderBy".
        /// </summary>
        public const string ORDER_BY = " ORDER BY ";
        /// <summary>
        /// Single capital letters compared as strings. Under ordinal comparison "A" and "a" differ,
        /// so any input has to keep the upper case to match.
        /// </summary>
        public const string ALPHA_CAP_A = "A";
        public const string ALPHA_CAP_V = "V";
        public const string ALPHA_CAP_I = "I";

        //email fields
        public const string MAILSERVER = "MailServer";
        /// <summary>
        /// Square-bracket tokens. A String.Replace on one of them swaps only that exact text,
        /// brackets and any # included. For example, replacing "[Account#]" with "1001" turns "Acct
        /// [Account#]" into "Acct 1001" but leaves "Account#" without brackets untouched.
        /// </summary>
        public const string COMPANYNAME = "[CompanyName]";
        public const string CUSTOMERNAME = "[CustomerName]";
        public const string ACCOUNT = "[Account#]";
        public const string AMOUNTDUE = "[AmountDue]";
        public const string BILLPAYMENTURL = "[BillPaymentURL]";
        public const string ACCOUNTUPDATEURL = "[AccountUpdateURL]";
        public const string CUSTOMERCAREEMAIL = "[CustomerCareEmail]";
        public const string COMPANYPHONE = "[CompanyPhone#]";
        /// <summary>
        /// Without its brackets this token reads the same as COL_DUEDATE. A replace has to keep the
        /// brackets, or it would also change plain "DueDate" text that is not a token.
        /// </summary>
        public const string DUEDATE = "[DueDate]";
        /// <summary>
        /// Ends with a period after the slash. "C/O" without the period is different text, so match
        /// it exactly as written.
        /// </summary>
        public const string CAREOF = "C/O.";

        // FCL Intellidial Constants
        public const string VALID_GL_ACCOUNTNO = "Valid GL Account#";
        /// <summary>
        /// Display texts that end with '#'. The second differs from the first by its leading "In".
        /// An ordinal Contains test for the valid text does not match the invalid text because of
        /// the capital V, but a case-insensitive Contains does.
        /// </summary>
        public const string INVALID_GL_ACCOUNTNO = "Invalid GL Account#";

        /// <summary>
        /// The same text as DTB_COMMUNITY, held in a separate constant.
        /// </summary>
        public const string COMMUNITY = "Community";

        //make case sensitive for proc's as_preferredDate
        public const Int32 PREFERREDDATETYPE_ALL = 0;
        /// <summary>
        /// Integer codes, so they compare with numeric ids directly without parsing; 0 and 1 are
        /// the only values defined here.
        /// </summary>
        public const Int32 PREFERREDDATETYPE_DUEDATE = 1;

        // File close message
        public const string MSG_SELECTED_PAYMENT = "MSG_SELECTED_PAYMENT";
        /// <summary>
        /// A static read-only property, not a const. It cannot appear in a switch case label, a
        /// default parameter value or an attribute argument. Because its value is read at run time,
        /// assemblies that use it pick up an edit here without being rebuilt. Its text is its own
        /// name, like the message keys above.
        /// </summary>
        public static string MSG_PROCESS_COMPLETE_SUCCESS
        {
            // Returns the same literal on every call. String literals are interned, so each call
            // yields the very same string instance.
            get { return "MSG_PROCESS_COMPLETE_SUCCESS"; }
        }

        /// <summary>
        /// Four settings, each with a budget default and a levelized default. Their names line up
        /// with COL_HIVAR, COL_LOVAR, COL_VARINCREMENT and COL_RECALCFREQ. Both variance pairs use
        /// 50 for budget and 0 for levelized, while the increment and recalculation-frequency pairs
        /// use 1 for budget and 12 for levelized.
        /// </summary>
        public const int DEFAULT_HIVAR_BUDGET = 50;
        public const int DEFAULT_HIVAR_LEVELIZED = 0;
        public const int DEFAULT_LOVAR_BUDGET = 50;
        public const int DEFAULT_LOVAR_LEVELIZED = 0;
        public const int DEFAULT_VARINCR_BUDGET = 1;
        public const int DEFAULT_VARINCR_LEVELIZED = 12;
        public const int DEFAULT_RECALCFREQ_BUDGET = 1;
        public const int DEFAULT_RECALCFREQ_LEVELIZED = 12;

        #region Reports

        #region Report Constants

        /// <summary>
        /// Key names for report settings. Several equal names defined elsewhere: REPORTVIEW,
        /// DTB_REPORTVIEW and COL_REPORTVIEW are all "ReportView", and AGINGPERIOD and
        /// DTB_AGINGPERIOD are both "AgingPeriod".
        /// </summary>
        public const string EMAILADDRESSES = "EmailAddresses";
        public const string NEWDATASET = "NewDataSet";
        public const string COMPANYLOGO = "CompanyLogo";
        public const string COMMAND = "Command";
        /// <summary>
        /// Not to be confused with ORDER_BY in the common block. This is the bare word "OrderBy",
        /// the same text as COL_ORDERBY, with no spaces and no SQL keyword.
        /// </summary>
        public const string ORDERBY = "OrderBy";
        public const string LIMITOPTIONS = "LimitOptions";
        public const string INCLUDETAX = "IncludeTax";
        public const string INCLUDEPOSITIVE = "IncludePositive";
        public const string INCLUDENEGATIVE = "IncludeNegative";
        public const string INCLUDEZERO = "IncludeZero";
        public const string AGINGPERIOD = "AgingPeriod";
        /// <summary>
        /// The lower-case b in "Datebase" is part of the value. Case-sensitive matching against
        /// "AgingDateBase" fails.
        /// </summary>
        public const string AGINGDATEBASE = "AgingDatebase";
        public const string REPORTVIEW = "ReportView";
        /// <summary>
        /// These three keys have no prefix in their values. The report parameters
        /// PRM_CURRENTCUSTOMERS and PRM_FINALCUSTOMERS hold the same words with a prm prefix, so
        /// the two sets of names are not interchangeable.
        /// </summary>
        public const string CURRENTCUSTOMERS = "CurrentCustomers";
        public const string FINALCUSTOMERS = "FinalCustomers";
        public const string WAITINGCUSTOMERS = "WaitingCustomers";
        #endregion

        /// <summary>
        /// COMPANYID has the same text as COL_COMPANYID and COL_ALLOCATIONCOMPANYID. REPORTLISTID
        /// and REPORTQUERYID repeat COL_REPORTLISTID and COL_REPORTQUERYID. Each is a separate
        /// constant.
        /// </summary>
        public const string COMPANYID = "CompanyID";
        public const string REPORTLISTID = "ReportListID";
        public const string ASOFDATE = "AsOfDate";
        public const string AGINGPERIODINDEX = "AgingPeriodIndex";
        public const string REPORTQUERYID = "ReportQueryID";

        #endregion

        #region Tables

        /// <summary>
        /// Lower-case "root". TBL_ROOT further down holds "Root". XML element names are
        /// case-sensitive, so the two name different elements.
        /// </summary>
        public const string ROOT = "root";
        #region CBO
        /// <summary>
        /// Combo-box names hold bare words with no tbl prefix. "Company" here is also the text of
        /// DTB_COMPANY, COL_COMPANY, TBL_COMPANYDETAILS and the XML company tag at the top.
        /// </summary>
        public const string CBO_COMPANY = "Company";
        public const string CBO_COUNTRY = "Country";
        public const string CBO_USAGEVARIANCE = "UsageVariance";
        public const string CBO_SERVICES = "Services";
        public const string CBO_REVENUECLASS = "RevenueClass";
        public const string CBO_VARIANCEMETHOD = "VarianceMethod";
        public const string CBO_VARIANCEFACTOR = "VarianceFactor";
        public const string CBO_COMPAREVARIANCE = "CompareVariance";
        public const string CBO_CODEGROUP = "CodeGroup";
        public const string CBO_METERDISPOSTION = "MeterDispostion";
        /// <summary>
        /// The five tax names here (State, County, City, Federal, Other) recur with the same text
        /// as CBO_RATE_TAXSTATE through CBO_RATE_TAXOTHER. "State" is also DTB_STATE and "County"
        /// is also CBO_COUNTY and DTB_COUNTY.
        /// </summary>
        public const string CBO_TAX_STATE = "State";
        public const string CBO_TAX_COUNTY = "County";
        public const string CBO_TAX_CITY = "City";
        public const string CBO_TAX_FEDERAL = "Federal";
        public const string CBO_TAX_OTHER = "Other";
        public const string CBO_TAX_TYPE = "TaxType";
        public const string CBO_FEEDIST_FEETYPE = "FeeType";
        public const string CBO_FEEDIST_CALCMETHOD = "CalcMethod";
        public const string CBO_FEEDIST_APPLYTYPE = "ApplyType";
        public const string CBO_PO_PAYOFFORDER = "PayOffOrder";
        public const string CBO_PO_SERVICESPAYOFFORDER = "ServicesPayOrder";
        public const string CBO_PO_AVAILPRIORITY = "AvailPriority";
        public const string CBO_PO_SELECTEDPRIORITY = "SelectedPriority";
        /// <summary>
        /// Deposit choices: "ApplyTo" and "ApplyToService" share their first seven characters, so a
        /// StartsWith("ApplyTo") test matches both.
        /// </summary>
        public const string CBO_DEPOSIT_APPLYTO = "ApplyTo";
        public const string CBO_DEPOSIT_APPLYTOSERVICE = "ApplyToService";
        public const string CBO_REFUNDPORTION = "RefundPortion";
        public const string CBO_APPLYINTEREST = "ApplyInterest";
        public const string CBO_EXCEPTIONALDETAILS = "ExceptionDetails";
        public const string CBO_PLANTYPE = "PlanType";
        public const string CBO_BILLPERIOD = "BillPeriod";
        public const string CBO_DIVIDEUSAGE = "DivideUsage";
        public const string CBO_ROUNDMONEY = "RoundMoney";
        public const string CBO_CALCBUDGET_FREQ = "CalcBudgetFreq";
        public const string CBO_EVALBUDGET_FREQ = "EvalBudgetFreq";
        public const string CBO_PAYMENT_PLAN_EXP = "PaymentPlanExc";
        public const string CBO_SETTLE_MONTH = "SettleMonth";
        public const string CBO_DELINQUENCY = "Delinquency";
        public const string CBO_BILLOPTION = "BillOption";
        public const string CBO_SCOPE = "Scope";
        public const string CBO_COMPARISION = "Comparision";
        public const string CBO_CODETYPE = "CodeType";
        public const string CBO_SETTLETYPE = "SettleType";
        public const string CBO_MISCTAX = "MiscTax";
        public const string CBO_RATE_FILTER = "RateFilter";
        /// <summary>
        /// Repeats CBO_BILLPERIOD's "BillPeriod", and CBO_RATE_CODEGROUP below repeats
        /// CBO_CODEGROUP. Each twin is its own constant, so editing one does not move the other.
        /// </summary>
        public const string CBO_RATE_BILLPERIOD = "BillPeriod";
        public const string CBO_RATE_MULTIPLEFIXEDCODE = "MultipleFixedCode";
        public const string CBO_RATE_CODEGROUP = "CodeGroup";
        /// <summary>
        /// The singular "Service", the same text as DTB_SERVICE and COL_SERVICE. It differs from
        /// CBO_SERVICES and DTB_SERVICES, which hold the plural "Services".
        /// </summary>
        public const string CBO_RATE_SERVICE = "Service";
        public const string CBO_RATE_RATETYPE = "RateType";
        public const string CBO_RATE_RATESTATUS = "RateStatus";
        public const string CBO_RATE_DISCOUNT = "Discount";
        public const string CBO_RATE_PENALTY = "Penalty";
        public const string CBO_RATE_LIEN = "Lien";
        public const string CBO_RATE_SHUTOFF = "Shutoff";
        public const string CBO_RATE_INTEREST = "InterestCode";
        public const string CBO_RATE_SURCHARGE = "SurCharge";
        public const string CBO_RATE_AVAILABLESERVICE = "AvailableService";
        public const string CBO_RATE_COMPARISIONMETHOD = "ComparisionMethod";
        public const string CBO_RATE_TOTALCOMPARISION = "TotalComparision";
        public const string CBO_RATE_TAXSTATE = "State";
        public const string CBO_RATE_TAXCOUNTY = "County";
        public const string CBO_RATE_TAXCITY = "City";
        public const string CBO_RATE_TAXFEDERAL = "Federal";
        public const string CBO_RATE_TAXOTHER = "Other";
        public const string CBO_RATE_SERVICELIST = "ServiceList";
        public const string CBO_RATE_CONSUMPTIONCODE = "ConsumptionCode";
        public const string CBO_RATE_METEREDSERVICE = "MeteredService";
        public const string CBO_RATE_COMODITYADJ = "ComodityAdj";
        /// <summary>
        /// The value is the short form "Uom", not the words in the identifier, so search by the
        /// value to find where it is matched.
        /// </summary>
        public const string CBO_RATE_UNITOFMEASURE = "Uom";
        public const string CBO_RATE_USAGECALCULATION = "UsageCalculation";
        public const string CBO_RATE_CONSUMPTIONTYPE = "ConsumptionType";
        public const string CBO_RATE_ROUNDDIRECTION = "RoundDirection";
        public const string CBO_RATE_ROUNDINCREMENT = "RoundIncrement";
        public const string CBO_RATE_AVGCOMPARISION = "AvgComparision";
        public const string CBO_RATE_NOOFUSAGEBILL = "NoofUsageBill";
        public const string CBO_RATE_FIRSTUSAGEBILL = "FirstUsageBill";
        public const string CBO_RATE_REGULARUSAGEBILL = "RegularUsageBill";
        public const string CBO_RATE_LASTUSAGEBILL = "LastUsageBill";
        public const string CBO_RATE_MULTIPLECODEGRP = "MultipleCodeGrp";
        public const string CBO_RATE_APPLYWHEN = "ApplyWhen";
        public const string CBO_RATE_BILLDATE = "BillDate";
        public const string CBO_RATE_PRIMARYSERVICE = "PrimaryService";
        public const string CBO_RATE_APPLICATIONCONDITION = "ApplicationCondition";

        /// <summary>
        /// Display texts with spaces, a slash, parentheses and periods, held exactly as they must
        /// compare. Both serial-number entries in this group hold the same "Serial No.".
        /// </summary>
        public const string CBO_INVMASTER_ALL = "All Records(No FIlter)";
        public const string CBO_INVMASTER_DESCRIPTION = "Description";
        public const string CBO_INVMASTER_MANUFACTURER = "Manufacturer";
        public const string CBO_INVMASTER_MODELPARTNO = "Model/Part No";
        public const string CBO_INVMASTER_PRODUCTTYPE = "Product Type";
        public const string CBO_INVMASTER_SERIALNO = "Serial No.";
        public const string CBO_INVDETAILS_INSTALLDATE = "Install Date";
        public const string CBO_INVDETAILS_LOCATIONID = "Location ID";
        public const string CBO_INVDETAILS_RECEIVEDATE = "Receive Date";
        public const string CBO_INVDETAILS_SERIALNO = "Serial No.";

        public const string CBO_PAYMENTPLAN = "PaymentPlan";
        /// <summary>
        /// The all-capital "ALL", shared with CBO_TAX_ALL. It differs from COL_ALL's "All" under
        /// case-sensitive comparison.
        /// </summary>
        public const string CBO_PAYMENTPLAN_ALL = "ALL";
        public const string CBO_PAYMENTPLAN_TYPE = "BillPlanTypeID";
        public const string CBO_PAYMENTPLAN_CODE = "BillPlanCode";
        public const string CBO_PAYMENTPLAN_DESCRIPTION = "BillPlan";
        /// <summary>
        /// The lower-case i in "isActive" sets this apart from CBO_TAX_ACTIVE and COL_ISACTIVE,
        /// which hold "IsActive". Case-sensitive lookups treat them as different names.
        /// </summary>
        public const string CBO_PAYMENTPLAN_ACTIVE = "isActive";
        public const string CBO_TAX_ALL = "ALL";
        public const string CBO_TAX_CODE = "TaxCode";
        public const string CBO_TAX_DESCRIPTION = "TaxDesc";
        public const string CBO_TAX_ACTIVE = "IsActive";
        public const string CBO_COUNTRYSTATE = "CountryState";
        public const string CBO_COUNTY = "County";
        /// <summary>
        /// A comma-separated pair of table-qualified columns. After ORDER_BY it reads " ORDER BY
        /// tblRoute.Route, tblInventoryLocation.RouteSequence", which in SQL sorts by route first
        /// and by sequence only among rows with the same route.
        /// </summary>
        public const string CBO_ROUTE_READSEQ = "tblRoute.Route, tblInventoryLocation.RouteSequence";
        /// <summary>
        /// Five tblLocation columns in sort order. In an ORDER BY, street number is compared first,
        /// so rows sort by number before street name, then by suffix, building and unit. The
        /// columns only resolve where tblLocation appears in the query under that name.
        /// </summary>
        public const string CBO_SERVICE_ADDRESS = "tblLocation.StreetNo, tblLocation.streetname, tblLocation.streetsuffix, tblLocation.BuildingNo, tblLocation.UnitNo";


        /// <summary>
        /// Display texts with spaces, periods and an ampersand, kept as they must compare. If one
        /// is shown in a WinForms control with UseMnemonic on, the ampersand marks an access key
        /// instead of being drawn.
        /// </summary>
        public const string CBO_NO_EXCEPTION = "No Exception";
        public const string CBO_PREVIEW_NOTICE = "Preview Notice";
        public const string CBO_COMPARE_DELINQUENCY = "Compare Delinquency Register & Export";
        public const string CBO_ACCOUNT_NO = "Account No.";
        public const string CBO_LOCATION_NO = "Location No.";
        public const string CBO_PAYMENT_AMOUNT = "Payment Amount";
        public const string CBO_CUSTOMER_NAME = "Customer Name";
        public const string CBO_PROCESSING_DATE = "Processing Date";
        public const string CBO_DATE_ALTERED = "Date Altered";
        public const string CBO_ISEXPORTED = "Is Exported";
        #endregion
        /// <summary>
        /// Rate table names with a tbl prefix, mixed with bare names such as PrimaryService and
        /// RateTiers. TBL_PRIMARYSERVICE holds the same "PrimaryService" as
        /// CBO_RATE_PRIMARYSERVICE.
        /// </summary>
        public const string TBL_RATE = "tblRate";
        public const string TBL_RATE_SLIP = "tblRateSLIP";
        public const string TBL_RATE_AVG = "tblRateAvg";
        public const string TBL_RATE_TAX = "tblRateTax";
        public const string TBL_RATE_SURCHARGE = "tblRateSurcharge";
        public const string TBL_RATE_BASE = "tblRateBase";
        public const string TBL_RATE_FLAT = "tblRateFlat";
        public const string TBL_RATE_USAGE = "tblRateUsage";
        public const string TBL_PRIMARYSERVICE = "PrimaryService";
        public const string TBL_DELETEDSERVICEDEPENDENTTIERS = "DeletedServiceDependentTiers";
        /// <summary>
        /// "RateTiers" and "RateTier" differ only by the final s, and TBL_RATE_TIER below adds a
        /// tbl prefix to the singular. Each of the three is a distinct name.
        /// </summary>
        public const string TBL_RATETIERS = "RateTiers";
        public const string TBL_RATETIER = "RateTier";
        public const string TBL_RATEDETAIL = "RateDetail";
        public const string TBL_SERVICEDEPENDENTRATE = "ServiceDependentRate";
        public const string TBL_CONSUMPTIONSERVICE = "ConsumptionService";
        public const string TBL_RATE_OVERRIDE = "tblRateOverride";
        public const string TBL_RATE_DETAIL = "tblRateDetail";
        public const string TBL_RATE_DEMOGRAPHIC = "tblRateDemographic";
        public const string TBL_RATE_DEMOGRAPHIC_OCCUPANCY = "tblRateDemographicOccupancy";
        public const string TBL_RATE_DEMOGRAPHIC_SQUAREFOOT = "tblRateDemographicSquareFoot";
        /// <summary>
        /// The same "tblSurchargeService" as TBL_RATE_SERVICESURCHARGE further down, kept in two
        /// constants.
        /// </summary>
        public const string TBL_SURCHARGESERVICE = "tblSurchargeService";
        public const string TBL_SELECTEDCONSSERVICE = "SelectedConsService";
        public const string TBL_SERVICEDEPENDENTTIER = "ServiceDependentTier";
        public const string TBL_RATE_TYPE = "tblRateType";
        public const string TBL_RATE_PHASE = "tblRatePhase";
        public const string TBL_RATE_TIER = "tblRateTier";
        /// <summary>
        /// The same text as TBL_RATEUSAGEFACTOR further down.
        /// </summary>
        public const string TBL_RATE_USAGEFACTOR = "tblRateUsageFactor";
        public const string TBL_PRORATEESTIMATION = "tblProrateEstimation";
        public const string TBL_RATE_CONTRACT = "tblRateContract";
        public const string TBL_RATE_MFI = "tblMFI";
        public const string TBL_RATE_SERVICESURCHARGE = "tblSurchargeService";
        public const string TBL_RATE_MINIMUM = "tblRateMininum";
        public const string TBL_BILLPERIOD = "tblBillPeriod";
        #region Final Bill
        /// <summary>
        /// Work-order and misc code tables each come as a pair: a code table and a matching tax
        /// table whose name adds "Tax".
        /// </summary>
        public const string TBL_WORKORDER_CODETAX = "tblWorkOrderCodeTax";
        public const string TBL_WORKORDER_CODE = "tblWorkOrderCode";

        public const string TBL_SLIP = "tblSlip";
        public const string TBL_SLIP_CODE = "tblSlipCode";

        public const string TBL_TBLMISCCODETAX = "tblMiscCodeTax";
        public const string TBL_TBLMISCCODE = "tblMiscCode";

        /// <summary>
        /// Begins with a lower-case f, unlike most names here, and case-sensitive matching has to
        /// keep it.
        /// </summary>
        public const string TBL_FINALBILL = "finalBill";
        public const string TBL_SERVICEBALANCE = "ServiceBalance";
        public const string TBL_SYSTEMNOTES = "SystemNotes";

        /// <summary>
        /// Keeps its lower-case prefix and underscores as written. It shares no prefix with the tbl
        /// names around it, so a search for tbl-prefixed names does not find it.
        /// </summary>
        public const string TBL_CUSIF_PAYMENTBALANCE_CALCULATION = "cusif_PaymentBalance_Calculation";
        #endregion
        /// <summary>
        /// "Root" with a capital R, unlike ROOT's "root" at the top of the tables region.
        /// </summary>
        public const string TBL_ROOT = "Root";
        #region New Payment
        public const string TBL_NEWPAYMENT = "NewPayment";
        #endregion
        #region Common
        public const string TBL_CONTACTTYPE = "tblContactType";
        /// <summary>
        /// Values with an xyz prefix. Without the prefix they read like COL_INACTIVE, COL_ALL and
        /// COL_NEW, so each pair names two different things.
        /// </summary>
        public const string TBL_INACTIVE = "xyzInActive";
        public const string TBL_ALL = "xyzAll";
        public const string TBL_NEW = "xyzNew";
        #endregion
        public const string TBL_CUSTOMER = "tblCustomer";
        /// <summary>
        /// xyzIsActive and xyzUtilityStatusID are COL_ISACTIVE and COL_UTILITYSTATUSID with the xyz
        /// prefix added, so they are distinct names.
        /// </summary>
        public const string TBL_ISACTIVE = "xyzIsActive";
        public const string TBL_UTILITYSTATUSID = "xyzUtilityStatusID";
        public const string TBL_CUSTOMEREMAILLIMIT = "tblCustomerEmailLimit";
        #region Customer Listing, work order, final bill
        public const string TBL_UTILITY = "tblUtility";
        public const string TBL_UTILITYSTATUSWAITING = "UtilityStatusWaiting";
        public const string TBL_NOTETYPE = "tblNoteType";

        /// <summary>
        /// The same text as TBL_UTILITYSTATUSWAITING above, once as a table name and once as a
        /// column name.
        /// </summary>
        public const string COL_UTILITYSTATUSWAITING = "UtilityStatusWaiting";
        #endregion						 
        #region Setup
        public const string TBL_ALLSERVICES = "AllServices";
        public const string TBL_ALLRATECODES = "AllRateCodes";
        public const string TBL_COMPANY = "tblCompany";
        /// <summary>
        /// "ReadException" is also DTB_READEXCEPTION and COL_READEXCEPTION. TBL_TBLREADEXCEPTION
        /// below adds the tbl prefix.
        /// </summary>
        public const string TBL_READEXCEPTION = "ReadException";
        public const string TBL_REGISTERREAD = "tblRegisterRead";
        public const string TBL_TBLREADEXCEPTION = "tblReadException";

        #endregion
        #region TransAction
        /// <summary>
        /// The bare lower-case word "master"; it has neither a tbl prefix nor a capital.
        /// </summary>
        public const string TBL_TRANDATEMASTER = "master";
        public const string TBL_TRANMASTER = "tblTranMaster";
        public const string TBL_TRANDATEFROM = "TranDateFrom";
        public const string TBL_TRANDATETHROUGH = "TranDateThrough";
        public const string TBL_TRANTYPE = "tblTranType";
        public const string TBL_TBLUTILITYSTATUS = "tblUtilityStatus";
        /// <summary>
        /// "Tran" and "tblTran" differ by prefix. "tblTran" is also held by DTB_TBLTRAN and
        /// COL_TBLTRAN.
        /// </summary>
        public const string TBL_TRAN = "Tran";
        public const string TBLTRAN = "tblTran";
        #endregion

        /// <summary>
        /// The tbl form of DTB_STATEMENT's "Statement".
        /// </summary>
        public const string TBL_STATEMENT = "tblStatement";

        public const string TBL_DEPOSITTYPE = "tblDepositType";
        public const string TBL_DISCOUNT = "tblDiscount";
        public const string TBL_USER = "tblUser";
        public const string TBL_PAYTRAN = "tblPayTran";
        public const string TBL_PAYMASTER = "tblPayMaster";

        #region Backflow
        public const string TBL_BACKFLOWTESTING = "tblBackflowTesting";
        /// <summary>
        /// "BackFlow" with a capital F, also held by DTB_BACKFLOW. TBL_BACKFLOWTBL further down
        /// holds "tblBackflow" with a lower-case f.
        /// </summary>
        public const string TBL_BACKFLOW = "BackFlow";
        public const string TBL_CERTIFICATE = "tblCertificate";
        public const string TBL_TESTINGCOMPANY = "tblTestingCompany";
        public const string TBL_APERTURELIST = "ApertureList";

        /// <summary>
        /// Stock tables with a tbl prefix. DTB_ACTIVE_SHARES, DTB_SHARES_VOTED and
        /// DTB_PROXIES_VOTED hold the same words without it.
        /// </summary>
        public const string TBL_STOCK_CERTIFICATE = "tblStockCertificate";
        public const string TBL_STOCK_CLASS = "tblStockClass";
        public const string TBL_STOCK_STATUS = "tblStockStatus";
        public const string TBL_ACTIVE_SHARES = "tblActiveShares";
        public const string TBL_SHARES_VOTED = "tblSharesVoted";
        public const string TBL_PROXIES_VOTED = "tblProxiesVoted";
        #endregion

        #region Miscellaneous
        /// <summary>
        /// The value uses the short form "AdjReason". COL_ADJREASON and DTB_ADJREASON hold the same
        /// word without the tbl prefix.
        /// </summary>
        public const string TBL_ADJUSTMENTREASON = "tblAdjReason";
        public const string TBL_DEPOSITCODE = "tblDepositCode";
        #endregion

        public const string TBL_INSTALLATION = "tblInstallation";
        public const string TBL_INVENTORYITEM = "tblInventoryItem";

        /// <summary>
        /// Column names kept among table names. Each ends in ID and matches the tbl table name
        /// above it with "tbl" removed and "ID" added, e.g. tblInstallation and InstallationID.
        /// </summary>
        public const string COL_INVENTORYITEMID = "InventoryItemID";
        public const string COL_INVENTORYLOCATIONID = "InventoryLocationID";
        public const string COL_INSTALLATIONID = "InstallationID";
        /// <summary>
        /// The same text as TBL_REGISTERREAD in the setup region.
        /// </summary>
        public const string TBL_REGISTER_READ = "tblRegisterRead";

        /// <summary>
        /// History names mix tables, key columns and a from/through date pair. The two date names
        /// add "From" and "Through" to "HistoryDate", as other range columns do.
        /// </summary>
        public const string TBL_TBLINVENTORYITEMHISTORY = "tblInventoryItemHistory";
        public const string COL_INVENTORYITEMHISTORYID = "InventoryItemHistoryID";
        public const string COL_HISTORYDATE = "HistoryDate";
        public const string COL_HISTORYDATEFROM = "HistoryDateFrom";
        public const string COL_HISTORYDATETHROUGH = "HistoryDateThrough";
        public const string TBL_INVENTORYITEMHISTORYTYPE = "tblInventoryItemHistoryType";
        public const string COL_INVENTORYITEMHISTORYTYPEID = "InventoryItemHistoryTypeID";
        public const string COL_INVENTORYITEMHISTORYTYPE = "InventoryItemHistoryType";


        /// <summary>
        /// Data table names kept among table names. "SharesVoted" and "ProxiesVoted" equal
        /// COL_SHARES_VOTED and COL_PROXIES_VOTED, and "ActiveShares" is TBL_ACTIVE_SHARES without
        /// its prefix.
        /// </summary>
        public const string DTB_CERT_STATUS = "CertificateStatus";
        public const string DTB_CLASSIFICATIONS = "Classifications";
        public const string DTB_SELECTEDCLASSIFICATIONS = "SelectedClassifications";
        public const string DTB_NONSERVICE_CERT_OPTIONS = "NonServiceCertificateOptions";
        public const string DTB_ACTIVE_SHARES = "ActiveShares";
        public const string DTB_SHARES_VOTED = "SharesVoted";
        public const string DTB_PROXIES_VOTED = "ProxiesVoted";

        #region Service List
        public const string TBL_SERVICELIST = "SeriveList";
        public const string TBL_SERVICELOCATIONBACKFLOWDETAIL = "tblServiceLocationBackflowDetail";

        /// <summary>
        /// Lower-case f in "tblBackflow", unlike TBL_BACKFLOW's "BackFlow".
        /// </summary>
        public const string TBL_BACKFLOWTBL = "tblBackflow";
        public const string TBL_DEVICEHISTORY = "tblDeviceHistory";
        public const string TBL_DEVICEHISTORYTYPE = "tblDeviceHistoryType";
        public const string TBL_DELQMASTER = "tblDelqMaster";
        public const string TBL_CALCULATEDCONSERVATION = "tblCalculatedConservation";
        public const string TBL_ASSEMBLYTYPE = "tblAssemblyType";
        public const string TBL_METERTESTING = "tblMeterTesting";
        #endregion

        /// <summary>
        /// Bare names without tbl. "Balances" is also COL_BALANCES, and "Deposit" is also
        /// DTB_DEPOSIT and COL_DEPOSIT.
        /// </summary>
        public const string TBL_BALANCES = "Balances";
        public const string TBL_DEPOSIT = "Deposit";

        #region Service Orders
        public const string TBL_LOCATION = "tblLocation";
        public const string TBL_LOCATION_LIMIT = "tblLocationLimit";
        #endregion

        #region Account Management
        public const string TBL_ACCOUNTSTATUS = "tblAccountStatus";
        #endregion

        public const string TBL_WORKORDER = "tblWorkOrder";
        /// <summary>
        /// A separate name that differs from TBL_WORKORDER only by the trailing digit.
        /// </summary>
        public const string TBL_WORKORDER2 = "tblWorkOrder2";

        public const string TBL_BATCH = "tblBatch";
        public const string TBL_BATCH_PAYMENTLIST = "tblBatchPaymentList";
        public const string TBL_BATCH_PAYMENTMETHODS = "tblBatchPayMethods";
        public const string TBL_BATCH_DISTTYPES = "tblBatchDistTypes";
        public const string TBL_BATCH_USERS = "tblBatchUsers";

        #region Miscellaneous
        public const string TBL_PAYMETHOD = "tblPayMethod";
        public const string TBL_NSFTAX = "tblNSFTax";
        public const string TBL_MEASUREUNIT = "tblMeasureUnit";

        /// <summary>
        /// Entirely lower-case after the prefix, so "tblVariance" does not match it under a
        /// case-sensitive comparison.
        /// </summary>
        public const string TBL_VARIANCE = "tblvariance";
        #endregion

        public const string TBL_UTILITYDEPOSIT = "tblUtilityDeposit";
        public const string TBL_SERVICE = "tblService";

        public const string TBL_REVENUECLASS = "tblRevenueClass";
        public const string TBL_WORKORDERTYPE = "tblWorkOrderType";

        public const string TBL_RECURRINGPAYMENT = "tblRecurringPayment";
        public const string TBL_ACHOPTIONAL = "tblAchOptional";
        public const string TBL_DELETEDACH = "tblDeletedAch";
        /// <summary>
        /// Bare names with no tbl prefix, kept among tbl names.
        /// </summary>
        public const string TBL_POSTINGDATES = "PostingDates";
        public const string TBL_PROPERTYSERVICE = "PropertyService";

        public const string TBL_USAGEGROUPING = "tblUsageGrouping";
        public const string TBL_USAGEGROUPINGDETAIL = "tblUsageGroupingDetail";
        public const string TBL_RATESTUDY = "tblRateStudy";
        public const string TBL_RATESTUDYDETAIL = "tblRateStudyDetail";
        public const string TBL_ROUTE = "tblRoute";
        public const string TBL_CYCLE = "tblCycle";
        /// <summary>
        /// Repeats TBL_RATE_USAGEFACTOR from the rate group.
        /// </summary>
        public const string TBL_RATEUSAGEFACTOR = "tblRateUsageFactor";
        public const string TBL_PREFERREDDATE = "tblPreferredDate";
        /// <summary>
        /// A data table name kept among table names, with no tbl prefix.
        /// </summary>
        public const string DTB_STATEMENTOPTIONALDATE = "StatementOptionalDate";
        public const string TBL_WORKORDER_ASSIGNMENT = "tblWorkOrderAssignment";
        public const string TBL_WOASSIGNTO = "tblWOAssignTo";

        #region Message Template
        /// <summary>
        /// Also held by DTB_TBLMESSAGETEMPLATE further down.
        /// </summary>
        public const string TBL_MESSAGETEMPLATE = "tblMessageTemplate";
        #endregion
        #region Backflow preview
        /// <summary>
        /// Two names that share "tblTest" and differ in the rest: "tblTestingResult" and
        /// "tblTestResult" are not interchangeable.
        /// </summary>
        public const string TBL_TESTINGRESULT = "tblTestingResult";
        public const string TBL_TESTRESULT = "tblTestResult";

        #endregion 
        public const string TBL_SPECIALCONDITION = "tblSpecialCondition";
        public const string TBL_RATEUSAGEMEASUREMENTTYPE = "tblRateUsageMeasurementType";
        public const string TBL_REGISTERREADEXCEPTIONS = "tblRegisterReadExceptions";
        public const string TBL_INVENTORYITEMMETERREGISTER = "tblInventoryItemMeterRegister";
        public const string TBL_SERVICEPERIODDAYHISTORY = "tblServicePeriodDayHistory";

        #endregion

        #region DataTables
        #region Customer
        /// <summary>
        /// Customer data table names: bare words with no tbl prefix, each naming one table of
        /// customer detail.
        /// </summary>
        public const string DTB_CUSTOMERADDRESS = "CustomerAddress";
        public const string DTB_CUSTOMERPHONE = "CustomerPhone";
        public const string DTB_CUSTOMERNOTE = "CustomerNote";
        public const string DTB_CUSTOMERUDC = "CustomerUDC";
        public const string DTB_CUSTOMERDOCUMENT = "CustomerDocument";

        public const string DTB_NOTEATTACHMENT = "NoteAttachment";
        public const string DTB_SETUPDOCUMENTS = "SetupDocuments";
        public const string DTB_DOCUMENT = "Document";
        #endregion

        public const string DTB_CUSTOMERMANDATORYUDC = "CustomerMandatoryUDC";
        public const string DTB_CONTACT = "Contact";
        public const string DTB_NOTE = "Note";
        public const string DTB_CUSTOMER = "Customer";
        public const string DTB_CONTACTADDRESS = "ContactAddress";
        public const string DTB_CONTACTPHONE = "ContactPhone";
        public const string DTB_CUSTOMERROOT = "CustomerRoot";
        public const string DTB_CUSTOMERTYPE = "CustomerType";
        public const string DTB_DELETESERVICE = "DeleteService";

        #region Common Combobox
        public const string DTB_TITLE = "Title";
        public const string DTB_SUFFIX = "Suffix";

        /// <summary>
        /// "State", "Country" and "County" equal the combo-box names CBO_TAX_STATE, CBO_COUNTRY and
        /// CBO_TAX_COUNTY.
        /// </summary>
        public const string DTB_ADDRESSTYPE = "AddressType";
        public const string DTB_PHONETYPE = "PhoneType";
        public const string DTB_STATE = "State";
        public const string DTB_COUNTRY = "Country";
        public const string DTB_COUNTY = "County";

        public const string DTB_CUSTOMERACCOUNTNO = "CustomerAccountNo";
        public const string DTB_LOCATIONNO = "LocationNo";
        public const string DTB_NOTETYPE = "NoteType";
        /// <summary>
        /// Holds the tbl-prefixed table name, the same text as TBL_NOTETYPE. DTB_NOTETYPE just
        /// above holds it without the prefix.
        /// </summary>
        public const string DTB_TBLNOTETYPE = "tblNoteType";
        public const string DTB_TBLNOTE = "tblNote";

        public const string DTB_RECURRINGPAYMETHOD = "RecurringPaymethod";
        public const string DTB_DRAFTTYPE = "DraftType";
        public const string DTB_CARDTYPE = "CardType";
        public const string DTB_BANKLIST = "BankList";
        public const string DTB_BANK = "Bank";
        public const string DTB_CUSTOMERUTILS = "CustomerUtils";
        public const string DTB_REVENUECLASS = "RevenueClass";
        #endregion

        public const string DTB_CYCLE = "Cycle";
        public const string DTB_SIZE = "Size";
        public const string DTB_DISCOUNT = "Discount";
        public const string DTB_DISCOUNTS = "Discounts";
        public const string DTB_CYCLELIST = "CycleList";
        public const string DTB_BILLPERIOD = "BillPeriod";

        #region Inventory
        public const string DTB_INVENTORYTYPES = "InventoryTypes";
        public const string DTB_INVENTORYNONE = "InventoryNone";

        public const string DTB_INVENTORYMETER = "InventoryMeter";
        public const string DTB_INVENTORYMETERMANUFACTURER = "InventoryMeterManufacturerNo";
        public const string DTB_INVENTORYSEARCH = "InventorySearch";
        public const string DTB_METERDISPOSITION = "MeterDisposition";
        public const string DTB_METERSITUATION = "MeterSituation";
        /// <summary>
        /// "MFItems" and "MFItem" differ only by the trailing s. The value uses the short form
        /// rather than the words in the identifier.
        /// </summary>
        public const string DTB_MULTIPLEFIXEDITEMS = "MFItems";
        public const string DTB_MFITEM = "MFItem";
        public const string DTB_SITUATIONCODE = "SituationCode";
        public const string DTB_MANUFACTURERLIST = "ManufacturerList";
        public const string DTB_MANUFACTURER = "Manufacturer";
        public const string DTB_APERTURE = "Aperture";
        public const string DTB_IDETAILSEARCH = "IDetailSearch";
        /// <summary>
        /// The same text as COL_MEASUREUNIT.
        /// </summary>
        public const string DTB_MEASUREUNIT = "MeasureUnit";
        public const string DTB_READTYPE = "ReadType";

        #endregion

        #region Backflow
        public const string DTB_ASSEMBLYTYPE = "AssemblyType";
        public const string DTB_TESTINGCOMPANIES = "TestingCompanies";
        public const string DTB_TESTINGCOMPANY = "TestingCompany";
        public const string DTB_TESTINGCERTIFICATION = "TestingCertification";
        public const string DTB_CERTIFICATE = "Certificate";
        public const string DTB_TESTRESULTS = "TestResults";
        #endregion

        public const string DTB_ADJUSTMENTTYPE = "AdjustmentType";
        public const string DTB_ADJUSTMENTREASON = "AdjustmentReason";
        public const string DTB_LOCATIONUDC = "LocationUDC";
        public const string DTB_LOCATIONMANDATORYUDC = "LocationMandatoryUDC";
        public const string DTB_COMMUNITY = "Community";
        public const string DTB_LOCATIONMULTIFIXEDITEM = "LocationMultiFixedItem";
        public const string DTB_LOCATIONNOTE = "LocationNote";
        public const string DTB_LOCATIONINFO = "LocationInfo";
        /// <summary>
        /// "Route" equals COL_ROUTE, as DTB_CYCLE's "Cycle" equals COL_CYCLE.
        /// </summary>
        public const string DTB_ROUTE = "Route";
        public const string DTB_ROUTESEQUENCEDETAILS = "RouteSequenceDetails";
        public const string DTB_BILLROUTE = "BillRoute";
        /// <summary>
        /// "UDCVal" equals COL_UDCVAL, while "UDCValue" is a different name that only shares its
        /// start.
        /// </summary>
        public const string DTB_UDC = "UDC";
        public const string DTB_UDCVALUE = "UDCValue";
        public const string DTB_UDCVAL = "UDCVal";
        public const string DTB_TESTINGCOMPANYCERTIFICATE = "TestingCompanyCertificate";
        public const string DTB_SERVICELOCATIONINFO = "ServiceLocationInfo";
        public const string DTB_CONSUMPTIONUTILIZATION = "ConsumptionUtilization";
        public const string DTB_SERVICECONTRACT = "ServiceContract";
        public const string DTB_BILLGROUPCUSTOMER = "BillGroupCustomer";
        /// <summary>
        /// Singular and plural names differ by one trailing s, and both are defined.
        /// </summary>
        public const string DTB_SERVICELOCATION = "ServiceLocation";
        public const string DTB_SERVICELOCATIONS = "ServiceLocations";
        public const string DTB_LOCATIONBACKFLOW = "LocationBackflow";
        public const string DTB_SERVICEUTILITYDETAIL = "ServiceUtilityDetail";

        #region Service Orders
        /// <summary>
        /// Plural and singular pairs for work orders and their types. "WorkOrderType" is also
        /// COL_WORKORDERTYPE.
        /// </summary>
        public const string DTB_WORKORDERS = "WorkOrders";
        public const string DTB_WORKORDER = "WorkOrder";
        public const string DTB_WORKORDERTASKS = "WorkOrderTasks";
        public const string DTB_WORKORDERTYPE = "WorkOrderType";
        public const string DTB_WORKORDERTYPES = "WorkOrderTypes";
        public const string DTB_ASSIGNEDTO = "AssignedTo";
        /// <summary>
        /// "Service" and "Services" differ by one letter. The singular also equals COL_SERVICE and
        /// the plural CBO_SERVICES.
        /// </summary>
        public const string DTB_SERVICE = "Service";
        public const string DTB_SERVICES = "Services";
        public const string DTB_ITEMTYPE = "ItemType";
        public const string DTB_WORKORDERCODE = "WorkOrderCode";
        public const string DTB_WORKORDERASSIGNMENTS = "WorkOrderAssignments";
        public const string DTB_WORKORDERASSIGNMENT = "WorkOrderAssignment";
        #endregion

        #region Miscellaneous
        public const string DTB_STATECOUNTRY = "StateCountry";
        /// <summary>
        /// Case pairs. "GlCode" differs from DTB_GLCD's "GLCode", and "GlAccount" from
        /// DTB_GLACCNT's "GLAccount". The upper-case forms equal COL_GLCODE and COL_GLACCOUNT.
        /// </summary>
        public const string DTB_GLCODE = "GlCode";
        public const string DTB_GLCD = "GLCode";
        public const string DTB_GLCODEACC = "GlCodeAccount";
        public const string DTB_GLACCOUNT = "GlAccount";
        public const string DTB_GLACCNT = "GLAccount";
        public const string DTB_ADJREASON = "AdjReason";
        /// <summary>
        /// "Slip" here and COL_SLIP's "SLIP" differ only in case.
        /// </summary>
        public const string DTB_SLIP = "Slip";
        public const string DTB_BILLPLAN = "BillPlan";
        /// <summary>
        /// The same "BackFlow" as TBL_BACKFLOW.
        /// </summary>
        public const string DTB_BACKFLOW = "BackFlow";
        public const string DTB_METER = "Meter";

        #endregion

        /// <summary>
        /// Data table names that each appear only once in this class.
        /// </summary>
        public const string DTB_BILLPLANDETAILS = "BillPlanDetails";
        public const string DTB_EQUALITYSEARCHOPTION = "EqualitySearchOption";
        public const string DTB_LIMITOPTION = "LimitOption";
        public const string DTB_UTILITYSTATUS = "UtilityStatus";
        public const string DTB_SERVICELOCATIONITEM = "ServiceLocationItem";
        public const string DTB_UTILITYDEPOSIT = "UtilityDeposit";
        public const string DTB_INSTALLEDDEVMETER = "InstalledDevicesMeter";
        public const string DTB_INSTALLEDDEVOTHER = "InstalledDevicesOther";
        public const string DTB_RATEDETAILS = "RateDetails";
        public const string DTB_ADDITIONALSERVICES = "AdditionalServices";
        public const string DTB_DEVICEHISTORY = "DeviceHistory";
        public const string DTB_STATEMENTTOTALS = "StatementTotals";
        public const string DTB_LOCATION = "Location";
        public const string DTB_LOCATIONSERVICE = "LocationService";

        #region Fianl Bill
        /// <summary>
        /// Final bill data tables and the search field names they use; several repeat column names,
        /// e.g. "CustomerName" equals COL_CUSTOMERNAME and "PhoneNumber" equals COL_PHONENUMBER.
        /// </summary>
        public const string DTB_UTILITY = "Utility";
        public const string DTB_CUSTOMERINFO = "CustomerInfo";
        public const string DTB_LOCATIONREMOTE = "LocationRemote";
        public const string DTB_SERVICELOCATIONCONTRACT = "ServiceLocationContract";
        public const string DTB_ACCOUNTNUMBER = "AccountNumber";
        public const string DTB_CUSTOMERNAME = "CustomerName";
        public const string DTB_SOCIALSECURITYNUMBER = "SocialSecurityNumber";
        public const string DTB_PHONENUMBER = "PhoneNumber";
        public const string DTB_TAXID = "TaxID";
        public const string DTB_LOCATIONNUMBER = "LocationNumber";
        public const string DTB_STREETNUMBER = "StreetNumber";
        public const string DTB_STREETNAME = "StreetName";
        public const string DTB_PARCELNUMBER = "ParcelNumber";
        public const string DTB_METERNUMBER = "MeterNumber";
        public const string DTB_MODELNO = "ModelNo";
        public const string DTB_DLNUMBER = "DlNumber";
        public const string DTB_LOCATIONDESCRIPTION = "LocationDescription";
        /// <summary>
        /// The value "OwnerIs" matches COL_OWNERIS rather than the identifier's wording, and
        /// DTB_DEPOSITOPTION below holds "ApplyDeposit".
        /// </summary>
        public const string DTB_OWNEROPTION = "OwnerIs";
        public const string DTB_DEPOSITOPTION = "ApplyDeposit";
        /// <summary>
        /// The same "Deposit" as TBL_DEPOSIT and COL_DEPOSIT.
        /// </summary>
        public const string DTB_DEPOSIT = "Deposit";
        public const string DTB_PROCESSOPTION = "ProcessAction";
        public const string DTB_WAITINGCUSTOMER = "WaitingCustomer";
        public const string DTB_LOCATIONOWNER = "LocationOwner";
        public const string DTB_REINSTATES = "Reinstates";
        public const string DTB_WRITEOFFDETAILS = "WriteOffDetails";
        public const string DTB_TRANSACTIONS = "Transactions";
        public const string DTB_METERREADINGS = "MeterReadings";
        public const string DTB_MESSAGES = "Messages";
        public const string DTB_METERCHANGEOUTS = "MeterChangeOuts";
        #endregion

        #region Batch Management
        /// <summary>
        /// Batch management names; another Batch Management region further down adds
        /// "tblBillStatus" and "FinalBillUtilities".
        /// </summary>
        public const string DTB_BATCHMANAGEMENT = "BatchManagement";
        public const string DTB_PAYMENTS = "Payments";
        #endregion

        #region Inventory Operation
        /// <summary>
        /// Inventory operation names. "TranMaster" is TBL_TRANMASTER without the tbl prefix.
        /// </summary>
        public const string DTB_MISCTRANDELETE = "MiscTranDelete";
        public const string DTB_TRANMASTER = "TranMaster";
        public const string DTB_TRANSMITTER = "Transmitter";

        public const string DTB_REMOTEINVENTORY = "RemoteInventory";
        public const string DTB_MISCTRAN = "MiscTran";
        #endregion

        #region Adjustment Detail
        /// <summary>
        /// Adjustment detail tables: each names one kind of adjustment record, and the pairs ending
        /// in Delete and Tran share their stem.
        /// </summary>
        public const string DTB_REFUNDDELETE = "RefundDelete";
        public const string DTB_REFUNDTRAN = "RefundTran";
        public const string DTB_ADJUSTMENTDETAILS = "AdjustmentDetails";
        public const string DTB_NSFDETAIL = "NSFDetail";
        public const string DTB_NSFDETAILBYSERVICE = "NSFDetailByService";
        public const string DTB_MISCFEEDETAILS = "MiscFeeDetails";
        public const string DTB_LOCATIONMFIS = "LocationMFIs";
        public const string DTB_REVERSALDETAIL = "ReversalDetail";
        public const string DTB_TRANFORADJUSTMENT = "TranForAdjustment";
        /// <summary>
        /// The identifier stops short of the full word while the value spells out
        /// "TransactionDetailsForAdjustment". Search by the value to find where it is matched.
        /// </summary>
        public const string DTB_TRANSACTIONDETAILSFORADJUSTME = "TransactionDetailsForAdjustment";

        #endregion

        #region Reports
        #region Report View
        /// <summary>
        /// "SortBy" and "SortOrder" equal COL_SORTBY and COL_SORTORDER.
        /// </summary>
        public const string DTB_SORTBY = "SortBy";
        public const string DTB_SORTORDER = "SortOrder";

        public const string DTB_DATEFILTERS = "DateFilters";
        public const string DTB_REPORTVIEW = "ReportView";
        public const string DTB_REPORTTYPE = "ReportType";
        public const string DTB_AGINGPERIOD = "AgingPeriod";
        public const string DTB_FILTEROPTIONS = "FilterOptions";
        /// <summary>
        /// Upper-case keys with underscores, unlike the mixed-case data table names around them.
        /// </summary>
        public const string COL_SORT_ORDER = "SORT_ORDER";
        public const string BACKDATED_TRANSACTIONS_REPORT_SORTORDER =
            "BACKDATED_TRANSACTIONS_REPORT_SORTORDER";
        public const string ADJUSTED_PRIOR_READ_REPORT_SORTORDER =
            "ADJUSTED_PRIOR_READ_REPORT_SORTORDER";
        /// <summary>
        /// The deposit-transfer and audit-history values end in "_SORT", not "_SORTORDER" as their
        /// identifiers and the backdated and prior-read values do.
        /// </summary>
        public const string DEPOSIT_TRANSFER_REPORT_SORTORDER =
            "DEPOSIT_TRANSFER_REPORT_SORT";

        public const string AUDIT_HISTORY_REPORT_SORTORDER =
            "AUDIT_HISTORY_REPORT_SORT";
        // Added For Audit Report
        public const string AUDIT_HISTORY_REPORT_AREA =
            "AUDIT_HISTORY_REPORT_AREA";


        /// <summary>
        /// Mixed-case values, unlike the upper-case sort keys above. MissingMeter_SORTORDER mixes
        /// both styles in one value.
        /// </summary>
        public const string EMERGENCY_CONTACT_SORTORDER = "EmergencyContact_Sort";
        public const string MISSING_METER_SORTORDER = "MissingMeter_SORTORDER";
        public const string DEVICE_TESTING_HISTORY_SORTORDER = "DEVICE_TESTING_HISTORY_SORTORDER";
        #endregion
        /// <summary>
        /// The short lower-case "tns" is its whole value.
        /// </summary>
        public const string DTB_TNS = "tns";
        public const string DTB_OUTPUTTYPE = "OutputType";
        public const string DTB_METERSELECTIONMODIFIER = "MeterSelectionModifier";

        public const string DTB_READEXCEPTION = "ReadException";
        public const string DTB_SORTORDERFORREPORTS = "SortOrderForReports";
        public const string DTB_NSFPAYMENT = "NSFPayment";
        public const string DTB_ADJUSTMENT = "Adjustment";
        /// <summary>
        /// The same text as TBL_TRANMASTER, kept among data table names.
        /// </summary>
        public const string DTB_TBLTRANMASTER = "tblTranMaster";
        #endregion

        #region Customer Process
        /// <summary>
        /// Customer process option tables. "DisconnectDate" is also COL_DISCONNECTDATE.
        /// </summary>
        public const string DTB_DELINQUENCYTYPE = "DelinquencyType";
        public const string DTB_CHARGESDUEBEFORE = "ChargesDueBefore";
        public const string DTB_DISCONNECTDATE = "DisconnectDate";
        public const string DTB_DAYSPASTDUE = "DaysPastDue";
        public const string DTB_MINPASTDUEBALANCE = "MinPastDueBalance";
        public const string DTB_CREATEWORKORDER = "CreateWorkOrder";
        public const string DTB_ACTION = "Action";
        public const string DTB_ADDITONLALINFO = "AditionalInfo";
        #endregion

        /// <summary>
        /// The identifier abbreviates what the value spells out in full.
        /// </summary>
        public const string DTB_FINISHEDWTRPRODN = "FinishedWaterProduction";

        #region General Ledger
        public const string DTB_GLTABLE = "GLTable";
        #endregion

        #region Service Order
        /// <summary>
        /// Service order data tables. "Consumption" is also COL_CONSUMPTION.
        /// </summary>
        public const string DTB_ACCOUNT_TRAN = "AccountTran";
        public const string DTB_CONSUMPTION = "Consumption";
        public const string DTB_CONTRACT_PAY = "ContractPayment";
        #endregion

        public const string DTB_WORK_ORDER_HISTORY = "WorkOrderHistory";

        #region Batch Management
        /// <summary>
        /// Holds the tbl-prefixed name "tblBillStatus", unlike the bare DTB names around it.
        /// </summary>
        public const string DTB_TBLBillSTATUS = "tblBillStatus";
        #endregion

        #region Final Bill
        /// <summary>
        /// "StatementDueDate" below is also COL_STATEMENTDUEDATE.
        /// </summary>
        public const string DTB_DATE = "Date";
        public const string DTB_STATEMENTDUEDATE = "StatementDueDate";
        #endregion

        #region New Payment
        public const string DTB_GENERAL = "General";
        /// <summary>
        /// The same "AdvanceDate" as COL_ADVANCEDDATE, whose identifier spells it differently.
        /// </summary>
        public const string DTB_ADVANCEDATE = "AdvanceDate";
        #endregion

        #region Transaction Dates
        /// <summary>
        /// A third constant holding "tblTran", with TBLTRAN and COL_TBLTRAN.
        /// </summary>
        public const string DTB_TBLTRAN = "tblTran";
        #endregion

        #region Bill Group
        public const string DTB_BILLGROUP = "BillGroup";
        #endregion

        #region Print Processes
        /// <summary>
        /// Print process tables. "TranDate" is also COL_TRANDATE, and "Company" is shared with
        /// CBO_COMPANY and others.
        /// </summary>
        public const string DTB_STATEMENT = "Statement";
        public const string DTB_STATEMENTDATE = "StatementDate";
        public const string DTB_COMMENTS = "Comments";
        public const string DTB_ALTERED = "Altered";
        public const string DTB_COMPANY = "Company";
        public const string DTB_PRINTOPTIONS = "PrintOptions";

        public const string DTB_TRANDATE = "TranDate";
        #endregion

        #region Print Deposit
        /// <summary>
        /// Customer and location deposit names; the report parameters PRM_CUSTOMER_DEPOSIT and
        /// PRM_LOCATION_DEPOSIT hold the same words with a prm prefix.
        /// </summary>
        public const string DTB_CUSTOMERDEPOSIT = "CustomerDeposit";
        public const string DTB_LOCATIONDEPOSIT = "LocationDeposit";
        #endregion

        #region Utility Status Change
        /// <summary>
        /// The bare word "Session"; tblSession near the end holds the tbl form.
        /// </summary>
        public const string DTB_SESSION = "Session";
        #endregion

        #region Update Notification List
        public const string DTB_COMPANYDETAIL = "CompanyDetail";
        public const string DTB_NOTIFICATIONDETAIL = "NotificationDetail";
        #endregion

        #region Customer Listing
        public const string DTB_PROCESSFILTER = "ProcessFilter";
        #endregion

        #region Batch Management
        public const string DTB_FINALBILLUTILITIES = "FinalBillUtilities";
        #endregion


        /// <summary>
        /// "ApplicationType" equals COL_APPLICATIONTYPE. COL_APPLICATION_TYP holds
        /// "ApplicationTyp", which lacks the final e.
        /// </summary>
        public const string DTB_APPLICATION_TYPE = "ApplicationType";
        /// <summary>
        /// A third holder of "SortOrder", with DTB_SORTORDER and COL_SORTORDER.
        /// </summary>
        public const string TBL_SORTORDER = "SortOrder";

        #region Batch Totals
        /// <summary>
        /// The batch total values start with "Batch" while their identifiers do not, so a search by
        /// value finds them differently from a search by name.
        /// </summary>
        public const string DTB_BATCHTOTAL_LIMIT = "BatchLimit";
        public const string DTB_BATCHTOTAL_REPORTTYPE = "BatchReportType";
        public const string DTB_BATCHTOTAL_SORT = "BatchSortOrder";
        public const string DTB_BATCHTOTAL_PAYMENTMETHOD = "BatchPaymentMethod";
        public const string DTB_BATCHTABLE = "BatchDetail";
        #endregion

        #region FCL.Client.BatchManagement
        /// <summary>
        /// The same "CompanyDetails" as DTB_COMPANYDETAILS further down.
        /// </summary>
        public const string DTB_COMPANY_DETAILS = "CompanyDetails";
        #endregion

        #region NORDABEX.UMS.FCL.Client.eCoder

        /// <summary>
        /// The first value spells "Ecode" with a lower-case c, unlike the "ECode" in the other six
        /// names of this group.
        /// </summary>
        public const string DTB_ECODE_TYPEVALUE = "EcodeTypeValue";
        public const string DTB_ECODE_AMRTYPES = "ECodeAmrTypes";
        public const string DTB_ECODER_STATUSTYPE = "ECoderStatusType";
        public const string DTB_ECODER_INCLUDES = "ECoderIncludes";
        public const string DTB_ECODER_SORTORDER = "ECoderSortOrder";
        public const string DTB_ECODEVALUES = "ECodeValues";
        public const string DTB_ECODETYPES = "ECodeTypes";
        #endregion
        /// <summary>
        /// Short general names. "Status" is also COL_STATUS, and "Permission" is also
        /// COL_PERMISSION.
        /// </summary>
        public const string DTB_LEVEL = "Level";
        public const string DTB_STATUS = "Status";
        public const string DTB_FILTER = "Filter";
        public const string DTB_GROUP = "Group";
        public const string DTB_CONSTANT = "Constant";
        public const string DTB_COMPANYLIST = "CompanyList";
        public const string DTB_PERMISSION = "Permission";
        public const string DTB_REPORTPERMISSION = "ReportPermission";

        public const string DTB_COMPANYNOTES = "CompanyNotes";
        public const string DTB_COMPANYNOTECATEGORY = "CompanyNoteCategory";
        public const string DTB_RESIDENTEBILLTYPE = "ResidentEBillType";
        /// <summary>
        /// Self-named upper-case key, unlike the DTB names around it.
        /// </summary>
        public const string CONTROLPANEL_ACCOUNTHISTORYVIEW = "CONTROLPANEL_ACCOUNTHISTORYVIEW";


        /// <summary>
        /// "TransferFee" is also COL_TRANSFERFEE.
        /// </summary>
        public const string DTB_BALANCETRANSFER = "BalanceTransfer";
        public const string DTB_LOCATIONOPTIONS = "LocationOptions";
        public const string DTB_TRANSFERSERVICES = "TransferServices";
        public const string DTB_TRANSFERFEE = "TransferFee";
        public const string DTB_DATEBASE = "DateBase";

        /// <summary>
        /// "EndReadDate" is also COL_ENDREADDATE.
        /// </summary>
        public const string DTB_ENDREADDATE = "EndReadDate";
        public const string DTB_REPORTINPUT = "ReportInput";
        public const string DTB_OPERATIONSREPORTS = "OperationsReports";
        public const string DTB_OPSREPORTOPTIONS = "OpsReportOptions";
        public const string DTB_OPSREPORTCONFIG = "OpsReportConfig";
        /// <summary>
        /// "EBillType" and "EBillPasswordType" equal COL_EBILLTYPE and COL_EBILLPASSWORDTYPE.
        /// </summary>
        public const string DTB_EBILLTYPE = "EBillType";
        public const string DTB_EBILLPASSWORDTYPE = "EBillPasswordType";
        public const string DTB_WORKORDERPROVIDER = "WorkOrderProvider";
        public const string DTB_SECURITY = "Security";
        public const string DTB_SERVICERATES = "ServiceRates";
        public const string DTB_SERVICERATECODE = "ServiceRateCode";
        public const string DTB_CUSTLOC = "CustLoc";
        public const string DTB_ASSOCCOMMUNITYCODES = "AssocCommunityCodes";
        /// <summary>
        /// The identifiers abbreviate while the values spell the names out in full, so search by
        /// value.
        /// </summary>
        public const string DTB_SOT = "ServiceOrderTemplate";
        public const string DTB_SOTTASK = "ServiceOrderTemplateTask";
        public const string DTB_SOM = "ServiceOrderMeters";
        public const string DTB_WOTM = "WorkOrderTasksMeters";
        public const string DTB_SEASONALRATE = "SeasonalRate";
        /// <summary>
        /// "BillCyclePeriod" and "DeletedBillCyclePeriod" differ by the leading "Deleted"; a
        /// Contains test for the first matches both.
        /// </summary>
        public const string DTB_CYCLEPERIOD = "BillCyclePeriod";
        public const string DTB_DELETEDCYCLEPERIOD = "DeletedBillCyclePeriod";
        public const string DTB_PROXY = "Proxy";
        public const string DTB_GATEWAY = "GateWay";
        public const string DTB_METERMODELLIST = "MeterModelList";
        /// <summary>
        /// "AccountStatus" is also COL_ACCOUNTSTATUS.
        /// </summary>
        public const string DTB_ACCOUNTSTATUS = "AccountStatus";
        public const string DTB_UNPOSTEDPAYMENT = "UnPostedPayment";
        public const string DTB_SERVICETYPE = "ServiceType";
        public const string DTB_COMPANYBACKFLOW = "CompanyBackflow";
        public const string DTB_COMPANYFISCALPERIOD = "CompanyFiscalPeriod";
        /// <summary>
        /// A second holder of "CompanyDetails", with DTB_COMPANY_DETAILS.
        /// </summary>
        public const string DTB_COMPANYDETAILS = "CompanyDetails";
        public const string DTB_REGISTEREDWEBUSERS = "RegisteredWebUsers";
        public const string DTB_STOCKCLASS = "StockClass";
        public const string DTB_COMPANYDEPOSIT = "CompanyDeposit";
        /// <summary>
        /// The lower-case c in "Editconvenience" is part of the value.
        /// </summary>
        public const string DTB_EDITCONVENIENCEFEE = "EditconvenienceFee";
        public const string DTB_SERVICESTODELETE = "ServicesToDelete";
        public const string DTB_WAITINGSERVICES = "WaitingServices";
        #endregion

        #region Constants

        #region Filters
        /// <summary>
        /// Filter keys in upper case with underscores. Only FILTER_GET_MONTHNAME's value
        /// abbreviates, as "MON_NAME"; the others spell out their words.
        /// </summary>
        public const string FILTER_GET_INVDETAILS = "INV_DETAILS";
        public const string FILTER_GET_INVMASTER = "INV_MASTER";
        public const string FILTER_GET_RATECODE = "RATE_CODE";
        public const string FILTER_GET_STATUS = "STATUS";
        public const string FILTER_GET_DIVIDEUSAGEBY = "DIVIDE_USAGE_BY";
        public const string FILTER_GET_BUDGETFREQUENCY = "BUDGET_FREQUENCY";
        public const string FILTER_GET_MONTHNAME = "MON_NAME";
        public const string FILTER_GET_SETTLEMENTTYPE = "SETTLEMENT_TYPE";
        public const string FILTER_GET_APPLYWHEN = "APPLY_WHEN";
        public const string FILTER_GET_GLCHART = "GL_CHART";
        public const string FILTER_GET_GLCODE = "GL_CODE";
        public const string FILTER_GET_NAMEFILTER = "NAME_FILTER";
        public const string FILTER_GET_PAYMENTPLAN = "PAYMENT_PLAN";
        public const string FILTER_GET_TAXCODE = "TAX_CODE";
        public const string FILTER_GET_UDCCOUNT = "UDC_COUNT";
        public const string FILTER_GET_USERLEVEL = "USER_LEVEL";
        public const string FILTER_GET_USERSTATUS = "USER_STATUS";
        public const string FILTER_GET_LIMITOPTION = "LIMIT_OPTIONS";
        public const string FILTER_GET_LOCATION_NOTE = "LOCATION_NOTE";


        /// <summary>
        /// Complete expressions in the IN form. A row whose BillPeriodID is 2 passes the first and
        /// fails the second, and a row with 4 fails both. The space before each comma does not
        /// change how the list is read.
        /// </summary>
        public const string BILLPERIODFILTER_1_2_3 = "BillPeriodID IN (1 ,2 ,3)";
        public const string BILLPERIODFILTER_1 = "BillPeriodID IN (1)";
        /// <summary>
        /// Fragments with no column name. Each has to follow a column, so column C plus the monthly
        /// fragment reads "C IN (11,12)". The leading space keeps C and IN apart.
        /// </summary>
        public const string USAGEDIVISOR_MONTHLY = " IN (11,12)";
        public const string USAGEDIVISOR_BIMONTHLY = " IN (5,6)";
        public const string USAGEDIVISOR_QUATERLY = " IN (3,4)";
        /// <summary>
        /// NOT IN fragments, also needing a column in front. In SQL a NULL column value makes NOT
        /// IN unknown, so rows with NULL in that column are left out as well.
        /// </summary>
        public const string FILTER_NEW_PAYMENT_FORM = " NOT IN (9,10,11,12)";
        public const string FILTER_NEW_PAYMENT_NOT_IN_8_9 = " NOT IN (8, 9)";
        public const string FILTER_NEW_PAYMENT_NOT_IN_8 = " NOT IN (8)";
        #endregion

        /// <summary>
        /// A complete condition with its column name and value.
        /// </summary>
        public const string EXP_ISACTIVE = "IsActive = 1";
        /// <summary>
        /// Always true. It can head a condition list, so each later part can be appended with " AND
        /// ..." whether or not any other condition exists.
        /// </summary>
        public const string EXP_ONE_EQUAL_ONE = "1 = 1";
        /// <summary>
        /// Ends with "= " and no value. Appending 5 gives "CountryID = 5"; a text value would also
        /// need quotes added.
        /// </summary>
        public const string EXP_COUNTRYID = "CountryID = ";

        /// <summary>
        /// Five conditions that differ only in their final digit, which equals the digit in each
        /// identifier: EXP_TAXTYPEID3 selects TaxTypeID 3.
        /// </summary>
        public const string EXP_TAXTYPEID1 = "TaxTypeID = 1";
        public const string EXP_TAXTYPEID2 = "TaxTypeID = 2";
        public const string EXP_TAXTYPEID3 = "TaxTypeID = 3";
        public const string EXP_TAXTYPEID4 = "TaxTypeID = 4";
        public const string EXP_TAXTYPEID5 = "TaxTypeID = 5";
        /// <summary>
        /// Complete conditions: IsDirty equal to 1 and BlockExclude equal to 0. The third, like
        /// EXP_COUNTRYID, ends in "= " and needs a value appended.
        /// </summary>
        public const string EXP_ISDIRTY = "IsDirty = 1";
        public const string EXP_INCLUDEBLOCKCNT = "BlockExclude = 0";
        public const string EXP_LOCATIONID = "LocationID = ";
        /// <summary>
        /// A SQL expression, not a column name. If UserMI is NULL, ' ' + NULL is NULL and ISNULL
        /// turns it into '', so first name F and last name L give "F L" with one space; a middle
        /// initial M gives "F M L". TRIM drops any outer spaces.
        /// </summary>
        public const string EXP_MANAGERNAME = "TRIM(UserNameFirst + ISNULL (' '+ UserMI, '') + ' ' + UserNameLast)";

        #region Constants for common used columns by in various DTBs

        /// <summary>
        /// Column names shared by several data tables. Most pair an ID column with a name column,
        /// e.g. OperationID and OperationName.
        /// </summary>
        public const string COL_OPERATIONID = "OperationID";
        public const string COL_OPERATIONNAME = "OperationName";
        public const string COL_DEMOGRAPHICTYPEID = "DemographicTypeID";
        public const string COL_DEMOGRAPHICTYPE = "DemographicType";
        public const string COL_CALCULATIONTYPEID = "CalculationTypeID";
        public const string COL_CALCULATIONTYPE = "CalculationType";
        public const string COL_ALLOCATIONFACTORID = "AllocationFactorID";
        public const string COL_ALLOCATIONDETAILID = "AllocationDetailID";
        public const string COL_FACTORNAME = "FactorName";
        public const string COL_FACTORVALUE = "FactorValue";
        public const string COL_ISROLLINGAVERAGE = "IsRollingAverage";
        public const string COL_ISFLATAVERAGE = "IsFlatAverage";
        public const string COL_PRIORMONTHS = "PriorMonths";
        public const string COL_CALCULATIONFROMDATE = "CalculationFromDate";
        public const string COL_CALCULATIONTODATE = "CalculationToDate";
        public const string COL_CONSERVATIONVARIANCEID = "ConservationVarianceID";
        public const string COL_VARIANCE = "Variance";
        public const string COL_CALCULATED = "Calculated";
        public const string COL_BILLZEROBASESERVICES = "BillZeroBaseServices";

        public const string COL_GLACCOUNTID = "GLAccountID";
        public const string COL_GLCODETYPE = "GLCodeType";
        public const string COL_GLCODETYPEID = "GLCodeTypeID";
        public const string COL_GLACCOUNTTYPE = "GLAccountType";
        public const string COL_GLCODE = "GLCode";
        public const string COL_GLCODEDESC = "GLCodeDesc";
        public const string COL_GLACCOUNTTYPEID = "GLAccountTypeID";
        public const string COL_GLCODEACCOUNTID = "GLCodeAccountID";
        public const string COL_GLACCOUNTNO = "GLAccountNo";
        public const string COL_GLACCOUNT = "GLAccount";
        public const string COL_SERIALNO = "SerialNo";
        public const string COL_LEDGERDESC = "LedgerDesc";
        public const string COL_ADJUSTMENTREASONCODE = "AdjReasonCode";
        public const string COL_ADJUSTMENTREASON = "AdjReason";
        public const string COL_ADJUSTMENTREASONID = "AdjReasonID";
        public const string COL_MANUFACTURERNO = "ManufacturerNo";
        /// <summary>
        /// "Version_No" is also held by COL_VERSION_NO, and COL_TM_VERSION_NO holds the lower-case
        /// "tm_version_no".
        /// </summary>
        public const string COL_VERSIONNO = "Version_No";
        public const string COL_DATEALTERED = "DateAltered";
        /// <summary>
        /// Lower-case "const_name" and "const_val". COL_CONST_NAMECAPS, COL_CONST_VALCAPS,
        /// COL_CONST_NAMES and COL_CONST_VALS hold the upper-case forms, so a case-sensitive
        /// comparison sees two different names.
        /// </summary>
        public const string COL_CONST_NAME = "const_name";
        public const string COL_CONST_VAL = "const_val";

        /// <summary>
        /// Held again by COL_CONST_NAMES and COL_CONST_VALS further down.
        /// </summary>
        public const string COL_CONST_NAMECAPS = "CONST_NAME";
        public const string COL_CONST_VALCAPS = "CONST_VAL";

        public const string COL_ISACTIVE = "IsActive";
        public const string COL_ISBANKRUPT = "IsBankrupt";
        public const string COL_ISGRACE = "IsGrace";
        public const string COL_GRACEDATE = "GraceDate";
        public const string COL_ISDISPLAYED = "IsDisplayed";
        public const string COL_ISDISPLAY = "IsDisplay";
        public const string COL_ISTRANSFER = "IsTransfer";
        public const string COL_ISAVAILABLE = "IsAvailable";
        public const string COL_ISBILLABLE = "IsBillable";
        public const string COL_COUNTRYID = "CountryID";
        public const string COL_COUNTRYNAME = "CountryName";
        public const string COL_COUNTRYABV = "CountryAbv";
        public const string COL_STATEABV = "StateAbv";
        public const string COL_STATEID = "StateID";
        public const string COL_STATENAME = "StateName";
        public const string COL_USERALTERED = "UserAltered";
        public const string COL_ISBILLONLY = "IsBillOnly";
        public const string COL_MAXDEPOSITHOLDINGPERCUSTOMER = "MaxDepositHoldingPerCustomer";
        public const string COL_WORKORDER_TYPEID = "WorkOrderTypeID";
        public const string COL_WORKORDERTYPE = "WorkOrderType";
        public const string COL_COUNTRYSTATEID = "CountryStateID";
        public const string COL_COUNTRYSTATEROWVERSION = "CountryStateRowVersion";
        public const string COL_STATEROWVERSION = "StateRowVersion";
        /// <summary>
        /// Alias-qualified names. "tar." only resolves inside a SQL query that gives a table the
        /// alias tar; on its own, or as a data table column name, it is just text with a dot.
        /// </summary>
        public const string COL_TAR_ADJREASONID = "tar.AdjReasonID";
        public const string COL_TAR_COMPANYID = "tar.CompanyID";
        public const string COL_COUNTRYSTATEDATEALTERED = "CountryStateDateAltered";
        public const string COL_STATEDATEALTERED = "StateDateAltered";
        public const string COL_REVENUECLASS = "RevenueClass";
        public const string COL_REVENUECLASSID = "RevenueClassID";
        public const string COL_COUNTYNAME = "CountyName";
        public const string COL_COUNTYABV = "CountyAbv";
        public const string COL_COUNTYID = "CountyID";
        public const string COL_REFUNDEXCEPTIONID = "RefundExceptionID";
        public const string COL_EXCEPTIONCONDITIONID = "ExceptionConditionID";
        public const string COL_EXCEPTIONCONDITION = "ExceptionCondition";
        public const string COL_MONTHS = "Months";
        public const string COL_EXCEPTIONCOUNT = "ExceptionCount";
        public const string COL_DEPOSITID = "DepositID";
        public const string COL_TRANSFERDEPOSIT = "TransferDeposit";
        public const string COL_DEPOSITCODE = "DepositCode";
        public const string COL_DEPOSIT = "Deposit";
        public const string COL_TAXID = "TaxID";
        public const string COL_TAXTYPEID = "TaxTypeID";
        public const string COL_TAXCODE = "TaxCode";
        public const string COL_TAX = "Tax";
        public const string COL_MAXTAX = "MaxTax";
        public const string COL_TAXCALCULATIONDETAILS = "TaxCalculationDetails";
        public const string COL_TAXBRACKETID = "TaxBracketID";
        public const string COL_BRACKETNO = "BracketNo";
        public const string COL_TAXPERCENT = "TaxPercent";
        public const string COL_TAXBRACKETMAX = "TaxBracketMax";
        public const string COL_DISCOUNTID = "DiscountID";
        public const string COL_DISCOUNTCODE = "DiscountCode";
        public const string COL_DISCOUNT = "Discount";
        public const string COL_METERDISPOSITION = "MeterDisposition";
        public const string COL_METERDISPOSITIONID = "MeterDispositionID";
        public const string COL_SLIPCODEID = "SLIPCodeID";
        public const string COL_SLIPDATEALTERED = "SlipDateAltered";
        public const string COL_SLIPCODE = "SLIPCode";
        public const string COL_SLIP = "SLIP";
        public const string COL_SLIPTYPE = "SLIPType";
        /// <summary>
        /// Qualified by the alias slp and by the table name tblSLIPTax. Each works only in a query
        /// that declares that alias or table.
        /// </summary>
        public const string COL_SLP_SLIPTYPEID = "slp.SLIPTypeID";
        public const string COL_SLIPTAX_TAXTYPEID = "tblSLIPTax.TaxTypeID";
        public const string COL_SLIPTYPEID = "SLIPTypeID";
        public const string COL_SLIPSCOPE = "SLIPScope";
        public const string COL_SLIPSCOPEID = "SLIPScopeID";
        public const string COL_BUDGETBILLOPTION = "BudgetBillOption";
        public const string COL_BUDGETBILLOPTIONID = "BudgetBillOptionID";
        public const string COL_CCM = "CCM";
        public const string COL_BASECCM = "BaseCCM";
        public const string COL_CCMID = "CCMID";
        public const string COL_LIENCCMID = "LIENCCMID";
        public const string COL_LIENDATEALTERED = "LienDateAltered";
        public const string COL_SLIPCCMID = "SLIPCCMID";
        public const string COL_ROUTEID = "RouteID";
        public const string COL_ROUTENO = "RouteNo";
        public const string COL_ROUTE = "Route";
        public const string COL_CYCLEID = "CycleID";
        public const string COL_CYCLECODE = "CycleCode";
        public const string COL_CYCLE = "Cycle";
        public const string COL_PROPERTYNO = "PropertyCode";
        public const string COL_BILLPERIOD = "BillPeriod";
        public const string COL_BILLPERIODID = "BillPeriodID";
        public const string COL_MEDIANDAYS = "MedianDays";
        public const string COL_MINDAYS = "MinDays";
        public const string COL_MAXDAYS = "MaxDays";
        /// <summary>
        /// The lower-case "manufacturer" and COL_MANUFACTURERCAPS's "Manufacturer" differ only in
        /// case.
        /// </summary>
        public const string COL_MANUFACTURER = "manufacturer";
        public const string COL_MANUFACTURERCAPS = "Manufacturer";
        public const string COL_INVENTORYITEMTYPE = "InventoryItemType";
        public const string COL_INVSEARCH = "InvSearch";
        public const string COL_INVSEARCHID = "InvSearchID";
        public const string COL_MODELNO = "ModelNo";
        public const string COL_METERMODEL = "MeterModel";
        public const string COL_NSFID = "NSFID";
        public const string COL_NSF = "NSF";
        public const string COL_ISDEFAULT = "IsDefault";
        public const string COL_USEGLCODEFROMCHARGE = "UseGLCodeFromCharge";
        public const string COL_COLLECTIONCODEID = "CollectionsID";
        public const string COL_COLLECTIONCODE = "CollectionCode";
        public const string COL_COLLECTION = "Collection";
        public const string COL_SERVICE = "Service";
        public const string COL_EFFECTIVEFROM = "EffectiveFrom";
        public const string COL_SERVICECHARGEFROM = "ServiceChargeFrom";
        public const string COL_SERVICECHARGETO = "ServiceChargeto";
        public const string COL_FIXEDAMOUNT = "FixedAmount";
        public const string COL_COMPARISONMETHODID = "ComparisonMethodId";
        public const string COL_MAXAMOUNT = "MaxAmount";
        public const string COL_MINAMOUNT = "MinAmount";
        public const string COL_PRIMESERVICEID = "PrimeServiceID";
        public const string COL_SERVICEDEPENDENTTYPEID = "ServicedependentTypeID";
        public const string COL_FEDERALTAXID = "FederalTaxID";
        public const string COL_RATEMINDAYS = "RateMinDays";
        public const string COL_RATEMAXDAYS = "RateMaxDays";
        public const string COL_CONSUMPTIONCCMID = "ConsumptionCCMID";
        public const string COL_SERVICEMETER = "ServiceMeter";
        public const string COL_SERVICEID = "ServiceID";
        public const string COL_EXPORTSERVICE = "ExportService";
        public const string COL_EXPORTCHARGECODE = "ExportChargeCode";
        public const string COL_OLDRATEID = "OldRateID";
        public const string COL_NEWRATEID = "NewRateID";
        public const string COL_RATETYPE = "RateType";
        public const string COL_RATETYPEID = "RateTypeID";
        public const string COL_RATECODE = "RateCode";
        public const string COL_RATE = "Rate";
        public const string COL_RATEID = "RateID";
        public const string COL_RATESEASONALID = "RateSeasonalID";
        public const string COL_SURCHARGESERVICEID = "SurchargeServiceID";
        public const string COL_SERVICEDEPENDENTRATETIERID = "ServiceDependentRateTierID";
        public const string COL_RATECHANGEMETHODID = "RateChangeMethodID";
        public const string COL_RATEDEMOGRAPHICID = "RateDemographicID";
        public const string COL_PAYMENT = "Payment";
        public const string COL_BANK = "Bank";
        public const string COL_BANKID = "BankID";
        public const string COL_BANKCODE = "BankCode";
        public const string COL_ROUTINGNO = "RoutingNo";
        public const string COL_BANKADRS1 = "BankAdrs1";
        public const string COL_BANKADRS2 = "BankAdrs2";
        public const string COL_BANKADRS3 = "BankAdrs3";
        public const string COL_COMPANYZIP = "CompanyZip";
        public const string COL_COMPANYCITY = "CompanyCity";
        public const string COL_AMSCREDITCARDPAYMETHODID = "AMSCreditCardPayMethodID";
        public const string COL_AMSCHECKPAYMETHODID = "AMSCheckPayMethodID";
        public const string COL_MEASUREUNITID = "MeasureUnitID";
        public const string COL_MEASUREUNITCODE = "MeasureUnitCode";
        public const string COL_MEASUREUNIT = "MeasureUnit";
        public const string COL_DATERECIEVED = "DateRecieved";
        public const string COL_DATEINSTALLED = "DateInstalled";
        public const string COL_LOCATIONID = "LocationID";
        public const string COL_DISPOSITIONID = "DispositionID";
        public const string COL_MODELID = "ModelID";
        public const string COL_TRANSPONDER = "Transponder";
        public const string COL_FREQUENCY = "Frequency";
        public const string COL_MISCTRANDETAILVERSIONNO = "MiscTranDetailVersion_No";
        public const string COL_STOCKSTATUSID = "StockStatusID";
        public const string COL_STOCKSTATUSDISPLAY = "StockStatusDisplay";
        public const string COL_STOCKCLASSID = "StockClassID";
        public const string COL_STOCKCLASSCODE = "StockClassCode";
        public const string COL_STOCKCLASSDESC = "StockClassDesc";
        public const string COL_STOCKCLASSDISPLAY = "StockClassDisplay";
        public const string COL_CERTIFICATE_COUNT = "CertificateCount";
        public const string COL_TOTAL_SHARES = "TotalShares";
        public const string COL_SHARES_VOTED = "SharesVoted";
        public const string COL_PROXIES_VOTED = "ProxiesVoted";
        public const string COL_APERTUREID = "ApertureID";
        public const string COL_APERTURE = "Aperture";
        public const string COL_ASSEMBLYTYPEID = "AssemblyTypeID";
        public const string COL_ASSEMBLYTYPE = "AssemblyType";
        /// <summary>
        /// Holds "MeterModelID", the same text as COL_METERMODELID further down. The identifier
        /// adds "LIST", while COL_METERMODELLIST holds "MeterModelList".
        /// </summary>
        public const string COL_METERMODELLISTID = "MeterModelID";
        public const string COL_METERMODELLIST = "MeterModelList";
        public const string COL_SITUATIONCODEID = "SituationCodeID";
        public const string COL_SITUATIONCODE = "SituationCode";
        public const string COL_PRIORREADID = "PriorReadID";
        public const string COL_SITUATION = "Situation";
        public const string COL_WORKORDERCODE = "WorkOrderCode";
        public const string COL_MFITEMID = "MFItemID";
        public const string COL_MFITEMCODE = "MFItemCode";
        public const string COL_MFITEM = "MFItem";
        /// <summary>
        /// These three repeat COL_ADJUSTMENTREASONID, COL_ADJUSTMENTREASONCODE and
        /// COL_ADJUSTMENTREASON above under shorter names.
        /// </summary>
        public const string COL_ADJREASONID = "AdjReasonID";
        public const string COL_ADJREASONCODE = "AdjReasonCode";
        public const string COL_ADJREASON = "AdjReason";

        public const string COL_COMPANYID = "CompanyID";
        public const string COL_APPLYORDER = "ApplyOrder";
        public const string COL_ISDISCOUNTDATE = "IsDiscountDate";
        public const string COL_UDCID = "UDCID";
        public const string COL_UDCTYPEID = "UDCTypeID";
        public const string COL_UDCSEQ = "UDCSeq";
        public const string COL_UDCTYPE = "UDCType";
        public const string COL_CAPTION = "Caption";
        public const string COL_UDCVAL = "UDCVal";
        public const string COL_UDCVALID = "UDCValID";
        public const string COL_WORKORDERCODEID = "WorkOrderCodeID";
        public const string COL_WORKORDER = "WorkOrder";
        public const string COL_WORKORDERCODEDESC = "WorkOrderCodeDesc";
        /// <summary>
        /// Alias-qualified with tc. COL_TCCOMPANYID holds the same "tc.CompanyID" as
        /// COL_TC_COMPANYID further down.
        /// </summary>
        public const string COL_TCISACTIVE = "tc.IsActive";
        public const string COL_TCCOMPANYID = "tc.CompanyID";
        public const string COL_BILLPLANCONDITIONID = "BillPlanConditionID";
        public const string COL_BILLPLANCONDITION = "BillPlanCondition";
        public const string COL_BILLPLANEXCPTID = "BillPlanExcptID";
        public const string COL_EXCPTCOUNT = "ExcptCount";

        public const string COL_BILLPLANCODE = "BillPlanCode";
        public const string COL_BILLPLAN = "BillPlan";
        public const string COL_BILLPLANTYPE = "BillPlanType";
        public const string COL_BILLPLANTYPEID = "BillPlanTypeID";
        public const string COL_BILLPLANID = "BillPlanID";
        public const string COL_ALLOWMANUALBUDGET = "AllowManualBudget";
        public const string COL_SETTLEMENTOPT = "SettlementOpt";
        public const string COL_SETTLEMENTMONTH = "SettlementMonth";
        public const string COL_USAGEDIVISOR = "UsageDivisor";
        public const string COL_VARINCREMENT = "VarIncrement";
        public const string COL_HIVAR = "HiVar";
        public const string COL_LOVAR = "LoVar";
        public const string COL_RECALCFREQ = "RecalcFrequency";


        public const string COL_BACKFLOWMODELID = "BackFlowModelID";

        public const string COL_TESTMONTHS = "TestMonths";

        public const string COL_BACKFLOWID = "BackFlowID";

        public const string COL_INVENTORYITEMTYPEID = "InventoryItemTypeID";
        public const string COL_ADJUSTMENTNO = "AdjustmentNo";
        public const string COL_READTYPEID = "ReadTypeID";
        public const string COL_FORMMODE = "FormMode";
        public const string COL_METERMODELID = "MeterModelID";
        public const string COL_TRANSMITTERID = "TransmitterID";
        public const string COL_TRANMODELID = "TranModelID";
        public const string COL_ITEMNO = "ItemNo";
        public const string COL_MISCCODEID = "MiscCodeID";
        public const string COL_MISCCODE = "MiscCode";
        public const string COL_MISC = "Misc";
        public const string COL_GLCODEID = "GLCodeID";
        public const string COL_ROUNDMONEY = "RoundMoney";
        public const string COL_ROUNDMONEYID = "RoundMoneyID";
        public const string COL_FINALDEPOSITTYPE = "FinalDepositType";
        public const string COL_FINALDEPOSITTYPEID = "FinalDepositTypeID";
        public const string COL_INTERESTAPPLICATION = "InterestApplication";
        public const string COL_INTERESTAPPLICATIONID = "InterestApplicationID";
        public const string COL_DEPOSITTYPE = "DepositType";
        public const string COL_DEPOSITTYPEID = "DepositTypeID";
        public const string COL_DEPOSITREFUNDTYPE = "DepositRefundType";
        public const string COL_DEPOSITREFUNDTYPEID = "DepositRefundTypeID";
        public const string COL_COMPANY = "Company";
        /// <summary>
        /// A TBL name placed among columns. It holds "Company", the same as COL_COMPANY just above.
        /// </summary>
        public const string TBL_COMPANYDETAILS = "Company";
        public const string COL_COMPANYFEEDISTRIBUTIONID = "CompanyFeeDistributionID";
        public const string COL_FEETYPE = "FeeType";
        public const string COL_FEEPRIORITYNO = "FeePriorityNo";
        public const string COL_FEEPRIORITYID = "FeePriorityID";
        public const string COL_CALCULATIONMETHOD = "CalculationMethod";
        public const string COL_APPLYTYPE = "ApplyType";
        public const string COL_APPLYTRANTYPEID = "ApplyTranTypeID";
        public const string COL_VARIANCEID = "VarianceID";
        public const string COL_VARIANCEFACTOR = "VarianceFactor";
        public const string COL_HIGHLOW = "HighLow";
        /// <summary>
        /// Alias-qualified names, with the aliases tc, tnt, tn and tsl. Each is usable only in a
        /// query that declares that alias.
        /// </summary>
        public const string COL_TC_ACCOUNTNO = "tc.AccountNo";
        public const string COL_TNT_NOTETYPE = "tnt.NoteType";
        public const string COL_TN_NOTESUBJECT = "tn.NoteSubject";
        public const string COL_TSL_LOCATIONID = "tsl.LocationID";
        public const string COL_CUSTOMERNO = "CustomerNo";
        public const string COL_CUSTOMER = "Customer";
        public const string COL_LOCATIONNO = "LocationNo";
        public const string COL_DATESCHEDULED = "DateScheduled";
        public const string COL_WORKORDERNO = "WorkOrderNo";
        /// <summary>
        /// The same "WorkOrderTypeID" as COL_WORKORDER_TYPEID above.
        /// </summary>
        public const string COL_WORKORDERTYPEID = "WorkOrderTypeID";
        public const string COL_REQUIREADJUSTMENTREASONCODES = "RequireAdjustmentReasonCodes";

        public const string COL_DEVICEHISTORYID = "DeviceHistoryID";
        public const string COL_DEVICEHISTORYTYPEID = "DeviceHistoryTypeID";
        public const string COL_DEVICEHISTORYTYPE = "DeviceHistoryType";
        public const string COL_DEVICEHISTORYDATE = "DeviceHistoryDate";
        public const string COL_CURRENTDEVICEHISTORYID = "CurrentDeviceHistoryID";
        public const string COL_ADDRESS = "Address";
        public const string COL_SERVICELOCATIONID = "ServiceLocationID";
        public const string COL_BASEMULTIPLIER = "BaseMultiplier";
        public const string COL_ALLOWANCES = "Allowances";
        public const string COL_APARTMENTS = "Apartments";
        public const string COL_SERVICELOCATIONBACKFLOWID = "ServiceLocationBackflowID";
        public const string COL_MANUFACTURERID = "ManufacturerID";
        public const string COL_SERVICELOCATIONITEMID = "ServiceLocationItemID";
        public const string COL_QUANTITY = "Quantity";
        public const string COL_UNITCOST = "UnitCost";
        public const string COL_ACCOUNTNO = "AccountNo";
        public const string COL_EXPORTCONTACT = "ExportContact";
        public const string COL_NOTETYPE = "NoteType";
        public const string COL_NOTESUBJECT = "NoteSubject";
        public const string COL_CUSTLOCNOTEID = "CustLocNoteID";
        public const string COL_CUSTOMERID = "CustomerID";
        public const string COL_CONVID = "ConvID";
        public const string COL_PERMITNO = "PermitNo";
        /// <summary>
        /// Holds the generic "Description", the same as COL_DESCRIPTION, so the permit part of the
        /// identifier is not in the value.
        /// </summary>
        public const string COL_PERMITDESCRIPTION = "Description";
        public const string COL_STATUS = "Status";
        public const string COL_NOTE = "Note";
        public const string COL_NOTEFOR = "NoteFor";
        public const string COL_NOTEID = "NoteID";
        public const string COL_NOTETYPEID = "NoteTypeID";
        public const string COL_LOCATIONUDCID = "LocationUDCID";
        public const string COL_CUSTOMER_OWNERID = "Customer_OwnerID";
        public const string COL_CUSTOMERNAME = "CustomerName";
        public const string COL_CUSTOMERNAMEFIRSTLAST = "CustomerNameFirstLast";
        public const string COL_DATECREATED = "DateCreated";
        public const string COL_DATEEMAILCREATED = "DateEmailCreated";
        public const string COL_USERCREATED = "UserCreated";
        public const string COL_STREETNO = "StreetNo";
        public const string COL_STREETSUFFIX = "StreetSuffix";
        public const string COL_LOCATIONADRS2 = "LocationAdrs2";
        public const string COL_LOCATIONADRS3 = "LocationAdrs3";
        public const string COL_CITY = "City";
        public const string COL_ZIPCODE = "ZIPCode";
        public const string COL_ZIP = "Zip";
        public const string COL_MODE = "Mode";
        public const string COL_ISNEW = "IsNew";
        public const string COL_ISCHANGED = "IsChanged";
        public const string COL_ADRSTYPE = "AdrsType";
        public const string COL_ADRSTYPEID = "AdrsTypeID";
        public const string COL_SERVICELOCATIONCONTRACTID = "ServiceLocationContractID";
        public const string COL_CONTRACTNO = "ContractNo";
        public const string COL_INSTALLMENTCOST = "InstallmentCost";
        public const string COL_CONTRACTTYPEID = "ContractTypeID";
        public const string COL_CONTRACTMEMO = "ContractMemo";
        public const string COL_INITIALCOST = "InitialCost";
        public const string COL_INSTALLMENTCOUNT = "InstallmentCount";
        public const string COL_RATEPERCENT = "RatePercent";
        public const string COL_DOWNPAYMENTCOST = "DownPaymentCost";
        public const string COL_CONTRACTCOST = "ContractCost";
        public const string COL_DATESTART = "DateStart";
        public const string COL_UTILITYSTATUSID = "UtilityStatusID";
        public const string COL_UTILITYSTATUS = "UtilityStatus";
        public const string COL_EQUALITYSEARCHOPTIONID = "EqualitySearchOptionsID";
        public const string COL_EQUALITYSEARCHOPTION = "EqualitySearchOptions";
        public const string COL_LOCATIONTEMPLATEID = "LocationTemplateID";
        public const string COL_LOCATIONTEMPLATE = "LocationTemplate";
        public const string COL_PARCELNO = "ParcelNo";
        public const string COL_STREETNAME = "StreetName";
        /// <summary>
        /// Alias-qualified names. "tu.customerID" has a lower-case c after the dot, unlike the
        /// unqualified COL_CUSTOMERID.
        /// </summary>
        public const string COL_TR_RATETYPEID = "tr.RateTypeID";
        public const string COL_TCL_LOCATIONID = "tcl.LocationID";
        public const string COL_TU_CUSTOMERID = "tu.customerID";
        public const string COL_UTILITYID = "UtilityID";
        public const string COL_ALLOWEDEXCPTCOUNT = "AllowedExcptCount";
        public const string COL_MANUALINPUT = "ManualInput";
        public const string COL_MANUALUSAGEINPUT = "ManualUsageInput";
        public const string COL_BILLPLANSTARTDATE = "BillPlanStartDate";
        public const string COL_BILLPLANENDDATE = "BillPlanEndDate";
        public const string COL_ISBUDGETBILLOPEN = "IsBudgetBillOpen";
        public const string COL_ISBUDGETBILL = "IsBudgetBill";
        public const string COL_MAXUSAGE = "MaxUsage";
        public const string COL_ISDEPOSITTRANSFER = "IsDepositTransfer";
        public const string COL_DEPOSITNO = "DepositNo";
        public const string COL_DEPOSITDATE = "DepositDate";
        public const string COL_MINUSAGEPENALTY = "MinUsagePenalty";
        public const string COL_AMTOVERRIDE = "AmtOverride";
        public const string COL_USAGEOVERRIDE = "UsageOverride";
        public const string COL_ISAMTOVERRIDE = "IsAmtOverride";
        public const string COL_ISUSAGEOVERRIDE = "IsUsageOverride";
        public const string COL_SURCHARGEID = "SurchargeID";
        public const string COL_TERMINATIONREASON = "TerminationReason";
        public const string COL_LOCATIONNOTEID = "LocationNoteID";
        public const string COL_BILLGROUPID = "BillGroupID";
        public const string COL_BILLGROUPCUSTOMER = "BillGroupCustomer";
        public const string COL_BILLOWNER = "BillOwner";
        public const string COL_FILTERBY = "FilterBy";
        public const string COL_FILTERTEXT = "FilterText";
        public const string COL_TEXT = "Text";
        public const string COL_CUSTADDRESS = "CustAddress";
        public const string COL_LOCADDRESS = "LocAddress";
        public const string COL_CUSTOMERADRS2 = "CustomerAdrs2";
        public const string COL_CUSTOMERADRS3 = "CustomerAdrs3";
        public const string COL_CUSTOMERADRS4 = "CustomerAdrs4";
        public const string COL_CUSTOMERCITY = "CustomerCity";
        public const string COL_CARRIERRTE = "CarrierRte";
        public const string COL_DATESERVICEON = "DateServiceOn";
        public const string COL_PRINTON = "PrintOn";
        public const string COL_PRINTONID = "PrintOnID";
        public const string COL_EXPIRATIONDATE = "ExpirationDate";
        public const string COL_ISPAYMENTCENTER = "IsPaymentCenter";
        public const string COL_CENTERNOTETYPE = "CenterNoteType";
        /// <summary>
        /// A run of names qualified by the alias tr. They resolve only where a query gives that
        /// alias to a table or view holding these columns.
        /// </summary>
        public const string COL_TR_ACCOUNTNO = "tr.AccountNo";
        public const string COL_TR_CUSTLASTFIRSTNAME = "tr.CustLastFirstName";
        public const string COL_TR_PERSONSSN = "tr.PersonSSN";
        public const string COL_TR_AREACODE = "tr.AreaCode";
        public const string COL_TR_PHONENO = "tr.PhoneNo";
        public const string COL_TR_BUSINESSTAXNO = "tr.BusinessTaxNo";
        public const string COL_TR_LOCATIONNO = "tr.LocationNo";
        public const string COL_TR_LOCATION = "tr.Location";
        public const string COL_TR_STREETNONAME = "tr.StreetNoName";
        public const string COL_TR_STREETNAMENO = "tr.StreetNameNo";
        public const string COL_TR_PARCELNO = "tr.ParcelNo";
        public const string COL_TR_SERIALNO = "tr.SerialNo";
        public const string COL_TR_PERSONDLNO = "tr.PersonDLNo";
        public const string COL_CUSTOMERTYPEID = "CustomerTypeID";
        public const string COL_SPOUSENAME = "Spousename";
        public const string COL_BUSINESSNAME = "BusinessName";
        public const string COL_BUSINESSTAXNO = "BusinessTaxNo";
        public const string COL_ISCORPORATE = "IsCorperate";
        public const string COL_PERSONDOB = "PersonDOB";
        public const string COL_NOPAYMENTS = "NoPayments";
        public const string COL_PERSONSSN = "PersonSSN";
        public const string COL_PERSONDLNO = "PersonDLNo";
        public const string COL_EMAILADRS = "EmailAdrs";
        public const string COL_WILLEMAILBILL = "WillEmailBill";
        public const string COL_WILLPRINTBILL = "WillPrintBill";
        public const string COL_NOCHECKS = "NoChecks";
        public const string COL_ISBILLGROUP = "IsBillGroup";
        public const string COL_SIGNATURE = "Signature";
        public const string COL_PAYMETHODID = "PayMethodID";
        public const string COL_COREPAYMETHODID = "CorePayMethodID";
        public const string COL_PRINTVALIDATION = "PrintValidation";
        public const string COL_PAYMENTSOURCEID = "PaymentSourceID";
        public const string COL_CARDTYPEID = "CardTypeID";
        public const string COL_CARD4 = "Card4";
        public const string COL_CARDID = "CardID";
        public const string COL_EXPIRATIONDAYS = "ExpirationDays";
        public const string COL_EXPIREMONTH = "ExpireMonth";
        public const string COL_EXPIREYEAR = "ExpireYear";
        public const string COL_WILLPRENOTIFY = "WillPrenotify";
        public const string COL_DRAFTTYPEID = "DraftTypeID";
        public const string COL_DRAFTACCOUNTNO = "DraftAccountNo";
        public const string COL_ISPRIMARY = "IsPrimary";
        public const string COL_CUSTOMERADRS1 = "CustomerAdrs1";
        public const string COL_TITLEID = "TitleID";
        public const string COL_PERSONFNAME = "PersonFName";
        public const string COL_PERSONMNAME = "PersonMName";
        public const string COL_PERSONLNAME = "PersonLName";
        public const string COL_PERSONSFX = "PersonSfx";
        public const string COL_PHONETYPEID = "PhoneTypeID";
        public const string COL_PHONETYPE = "PhoneType";
        public const string COL_AREACODE = "AreaCode";
        public const string COL_PHONENO = "PhoneNo";
        public const string COL_EXTENTION = "Extention";
        public const string COL_PHONENODESCRIPTION = "PhoneNoDescription";
        public const string COL_ISSMSSUBSCRIPTION = "IsSMSSubscription";
        public const string COL_CONTACTTYPEID = "ContactTypeID";
        public const string COL_CONTACTTYPE = "ContactType";
        public const string COL_CONTACTEMAILADRS = "ContactEmailAdrs";
        public const string COL_WILLSENDBILL = "WillSendBill";
        public const string COL_CONTACTFNAME = "ContactFName";
        public const string COL_CONTACTMNAME = "ContactMName";
        public const string COL_CONTACTLNAME = "ContactLName";
        public const string COL_CONTACTSFX = "ContactSfx";
        public const string COL_CONTACTID = "ContactID";
        public const string COL_CONTACTADRSTYPEID = "ContactAdrsTypeID";
        public const string COL_CONTACTADRSTYPE = "ContactAdrsType";
        public const string COL_CONTACTADRS1 = "ContactAdrs1";
        public const string COL_CONTACTADRS2 = "ContactAdrs2";
        public const string COL_CONTACTADRS3 = "ContactAdrs3";
        public const string COL_CONTACTCITY = "ContactCity";
        public const string COL_CONTACTPHONEID = "ContactPhoneID";
        public const string COL_PHONENUMBER = "PhoneNumber";
        public const string COL_LOCATION = "Location";
        public const string COL_OWNERNAME = "OwnerName";
        public const string COL_BILLGROUPOWNERID = "BillGroupOwnerID";
        public const string COL_BILLGROUPOWNERNAME = "BillGroupOwnerName";
        public const string COL_LOCATIONOWNERID = "LocationOwnerID";
        public const string COL_NEWLOCATIONS = "NewLocations";
        public const string COL_TR_COMPANYID = "tr.CompanyID";
        public const string COL_CUSTOMERTYPE = "CustomerType";
        public const string COL_PAYMETHOD = "PayMethod";
        public const string COL_DRAFTTYPE = "DraftType";
        public const string COL_CARDTYPE = "CardType";
        public const string COL_CUSTOMERADRSID = "CustomerAdrsID";
        public const string COL_CAREOF = "CareOf";
        public const string COL_BARCODE = "Barcode";
        public const string COL_PHONENODESC = "PhoneNoDesc";
        public const string COL_CUSTOMERPHONEID = "CustomerPhoneID";
        public const string COL_CUSTOMERPHONENO = "CustomerPhoneNo";
        public const string COL_CONTACTPHONENO = "ContactPhoneNo";
        public const string COL_USERNAME = "UserName";
        public const string COL_CUSTOMERUDCID = "CustomerUDCID";
        public const string COL_LOCATIONADDRESS = "LocationAddress";
        public const string COL_CUSTOMERNOTEID = "CustomerNoteID";
        public const string COL_FULLNAME = "FullName";
        /// <summary>
        /// A data table name placed among columns. DTB_CONTACTADRSTYPE below holds
        /// "ContactAdrsType", the same text as COL_CONTACTADRSTYPE.
        /// </summary>
        public const string DTB_CUSTOMERLOCATION = "CustomerLocation";
        public const string COL_PERSONDLSTATEID = "PersonDLStateID";
        public const string COL_PHONEISPRIMARY = "PhoneIsPrimary";
        public const string DTB_CONTACTADRSTYPE = "ContactAdrsType";
        public const string COL_ADRSISPRIMARY = "AdrsIsPrimary";
        public const string COL_TITLE = "Title";
        public const string COL_CANDELETECUSTOMER = "CanDeleteCustomer";
        public const string COL_CANDELETELOCATION = "CanDeleteLocation";
        public const string COL_FINALMETERREADID = "FinalMeterReadID";
        public const string COL_METERREADID = "MeterReadID";
        public const string COL_METERREADDATE = "MeterReadDate";
        public const string COL_REGISTERREADDATE = "RegisterReadDate";
        public const string COL_ISCHANGEOUT = "IsChangeOut";
        public const string COL_METERREAD = "MeterRead";
        public const string COL_METERREADTYPEID = "MeterReadTypeID";
        public const string COL_CURRENTMETERREADTYPEID = "CurrentMeterReadTypeID";
        public const string COL_METERREADTYPECODE = "MeterReadTypeCode";
        public const string COL_INITIALMETERREADID = "InitialMeterReadID";
        public const string COL_ISMETERRESET = "IsMeterReset";
        public const string COL_METERREADDATEALTERED = "MeterReadDateAltered";
        public const string COL_CURRENTREADDATE = "CurrentReadDate";
        public const string COL_SERVICELOCDATEALTERED = "ServiceLocDateAltered";
        public const string COL_METEROPID = "MeterOpID";
        public const string COL_CURRENTMETERREADID = "CurrentMeterReadID";
        public const string COL_CURRENTREADID = "CurrentReadID";
        public const string COL_SMSPHONENUMBER = "SMSPhoneNumber";
        public const string COL_SCHEDULEDDATE = "ScheduledDate";
        public const string COL_NAMEONACCOUNT = "NameOnAccount";
        public const string COL_LASTREADDATE = "LastReadDate";
        public const string COL_LASTREAD = "LastRead";
        public const string COL_IGNOREECODE = "IgnoreECode";
        public const string COL_USEALLOWANCE = "UseAllowance";
        public const string COL_USEMIN = "UseMin";
        public const string COL_USEMINIMUM = "UseMinimum";
        public const string COL_CURRENTSEQEST = "CurrentSeqEst";
        public const string COL_MAXSEQEST = "MaxSeqEst";
        public const string COL_ISITEMON = "IsItemOn";
        public const string COL_METERMODELDATEALTERED = "MeterModelDateAltered";
        public const string COL_METERDATEALTERED = "MeterDateAltered";
        public const string COL_METERDATEINSTALLDATEALTERED = "MeterDateInstallDateAltered";

        public const string COL_DATETESTING = "DateTesting";

        public const string COL_TESTRESULT = "TestResult";
        public const string COL_TESTRESULTID = "TestResultID";


        public const string COL_CERTIFICATENO = "CertificateNo";

        public const string COL_METEROP = "MeterOp";

        public const string COL_CERTID = "CertID";
        public const string COL_TESTINGCOMPANYID = "TestingCompanyID";
        public const string COL_TESTINGCOMPANY = "TestingCompany";
        public const string COL_TESTINGCERTID = "TestingCertID";
        public const string COL_TESTINGADRS1 = "TestingAdrs1";
        public const string COL_TESTINGADRS2 = "TestingAdrs2";
        public const string COL_TESTINGADRS3 = "TestingAdrs3";
        public const string COL_TESTINGCITY = "TestingCity";
        public const string COL_TESTINGZIP = "TestingZIP";
        public const string COL_MOVEOUTDATE = "MoveOutDate";
        public const string COL_ISZEROBILL = "IsZeroBill";
        public const string COL_WILLMOVEINOWNER = "WillMoveInOwner";
        public const string COL_DEPOSITAPPLICATIONMETHODID = "DepositApplicationMethodID";
        public const string COL_OWNERIS = "OwnerIs";
        public const string COL_MAKEUTILITYINACTIVE = "MakeUtilityInactive";
        public const string COL_TRANMASTERID = "TranMasterID";
        public const string COL_TRANDATE = "TranDate";
        public const string COL_AMOUNT = "Amount";
        public const string COL_AMOUNTTENDERED = "AmountTendered";
        public const string COL_TRANTYPE = "TranType";
        public const string COL_BILLEDUSAGE = "BilledUsage";
        public const string COL_WRITTENOFFAMOUNT = "WrittenOffAmount";
        public const string COL_REINSTATEAMOUNT = "ReinstateAmount";
        /// <summary>
        /// Alias-qualified again. "tc.CompanyID" repeats COL_TCCOMPANYID.
        /// </summary>
        public const string COL_TT_TRANTYPEID = "tt.TranTypeID";
        public const string COL_TTM_CUSTOMERID = "ttm.CustomerID";
        public const string COL_TL_LOCATIONID = "tl.LocationID";
        public const string COL_TC_COMPANYID = "tc.CompanyID";
        public const string COL_TL_LOCATIONNO = "tl.LocationNo";

        /// <summary>
        /// Upper-case twins of COL_CONST_NAMECAPS and COL_CONST_VALCAPS, with the same text.
        /// </summary>
        public const string COL_CONST_NAMES = "CONST_NAME";
        public const string COL_CONST_VALS = "CONST_VAL";

        /// <summary>
        /// The same "DateScheduled" as COL_DATESCHEDULED, under a differently spelled identifier.
        /// </summary>
        public const string COL_DATESHEDULED = "DateScheduled";
        public const string COL_WORKORDERID = "WorkOrderID";
        public const string COL_WORKORDERDETAILID = "WorkOrderDetailID";
        public const string COL_ENDREADID = "EndReadID";

        public const string COL_CUSTOMERADDRESS = "CustomerAddress";
        public const string COL_DATEISSUED = "DateIssued";

        public const string COL_ASSIGNNAME = "AssignName";

        public const string COL_WORKORDERASSOCID = "WorkOrderAssocID";
        public const string COL_ASSIGNEDTOID = "AssignedToID";
        public const string COL_WORKORDERASSIGNMENTCODE = "WorkOrderAssignmentCode";
        public const string COL_WOATITLEID = "WOATitleID";
        public const string COL_WOAFNAME = "WOAFName";
        public const string COL_WOAMNAME = "WOAMName";
        public const string COL_WOALNAME = "WOALName";
        public const string COL_WOASUFFIX = "WOASuffix";
        public const string COL_WTITLE = "WTitle";
        public const string COL_SESSIONID = "SessionID";
        public const string COL_ISOPEN = "IsOpen";
        public const string COL_WORKORDERCOST = "WorkOrderCost";
        public const string COL_TAXAMOUNT = "TaxAmount";
        public const string COL_OPENCOMMENT = "openComment";
        public const string COL_SERVICEORDER_COMMENTS = "ServiceOrderComments";
        public const string COL_WORKORDERDETAILDATE = "WorkOrderDetailDate";
        public const string COL_CUSTOMERZIPCODE = "CustomerZipCode";
        public const string COL_CUSTOMERSTATEABV = "CustomerStateAbv";
        public const string COL_CUSTOMERCOUNTY = "CustomerCounty";
        public const string COL_CLOSECOMMENT = "closeComment";
        public const string COL_ASSIGNEDBYID = "AssignedByID";
        public const string COL_WORKORDERASSIGNEDTOID = "WorkOrderAssignToID";
        public const string COL_SEARCHBY = "SearchBy";
        public const string COL_CUSTOMERCOUNTRY = "CustomerCountry";
        public const string COL_DATECOMPLETE = "DateComplete";
        public const string COL_ASSIGNEDBY = "AssignedBy";
        /// <summary>
        /// Holds "UserAssignedID", the same as COL_USERASSIGNEDID further down.
        /// </summary>
        public const string COL_ASSIGNEDUSER = "UserAssignedID";
        public const string COL_READING = "Reading";
        public const string COL_ASSIGNEDTO = "AssignedTo";
        public const string COL_ISSUETIME = "IssueTime";
        public const string COL_PROCESSTIME = "ProcessTime";
        public const string COL_PREVREAD = "PrevRead";
        public const string COL_REGISTERREADTYPECODE = "RegisterReadTypeCode";
        public const string COL_READMEASUREMENTTYPECODE = "ReadMeasurementTypeCode";
        public const string COL_CONSUMPTION = "Consumption";
        public const string COL_ISREADESTIMATED = "IsReadEstimated";
        public const string COL_ALLOWMULTIPLEREADS = "AllowMultipleReads";
        public const string COL_REGISTERINSTALLATIONID = "RegisterInstallationID";
        public const string COL_ACTUALCONSUMPTION = "ActualConsumption";
        public const string COL_RAWUSAGE = "RawUsage";
        public const string COL_UNBILLEDUSAGE = "UnbilledUsage";
        public const string COL_DATAREADMESSAGES = "DataReadMessages";
        public const string COL_MULTIPLIER = "Multiplier";
        public const string COL_DIALS = "Dials";
        public const string COL_DECIMALS = "Decimals";
        public const string COL_READEXCEPTION = "ReadException";
        public const string COL_FROMDATE = "FromDate";
        public const string COL_THROUGHDATE = "ThroughDate";
        public const string COL_COLLECTIONCO = "CollectionCo";
        public const string COL_STATE = "State";
        public const string COL_COLLECTIONCOID = "CollectionCoID";
        public const string COL_CONTACT = "Contact";
        public const string COL_COUNTRY = "Country";
        public const string COL_TRANSALEID = "TranSaleID";
        public const string COL_DATESOLD = "DateSold";
        public const string COL_PENNIES = "Pennies";
        public const string COL_COMMENTS = "Comments";
        public const string COL_FINALCONTRACTMETHODID = "FinalContractMethodID";
        public const string COL_FINALCONTRACTMETHOD = "FinalContractMethod";
        public const string COL_FINALMETHOD = "FinalMethod";
        public const string COL_BALANCE = "Balance";
        public const string COL_CURRENTDUE = "CurrentDue";
        /// <summary>
        /// The value "PaymentAmntDue" does not follow the identifier's wording, so search by value.
        /// </summary>
        public const string COL_CURRENTPAYMENT = "PaymentAmntDue";
        public const string COL_BATCHID = "BatchID";
        public const string COL_USERID = "UserID";
        public const string COL_USERASSIGNEDID = "UserAssignedID";
        public const string COL_BATCH = "Batch";
        public const string COL_REFERENCE = "Reference";
        public const string COL_BATCHNO = "BatchNo";
        public const string COL_BATCHDATE = "BatchDate";
        public const string COL_PAYCOUNT = "PayCount";
        public const string COL_TOTAL = "Total";
        public const string COL_RECEIPTOPTIONS = "ReceiptOptions";
        public const string COL_RECEIPTOPTIONSID = "ReceiptOptionsID";
        public const string COL_USERIDNO = "UserIDNo";
        public const string COL_NAME = "Name";
        public const string COL_ISPOSTED = "IsPosted";
        public const string COL_ISUNPOSTEDPAYMENT = "IsUnpostedPayment";
        public const string COL_TRANID = "TranID";
        public const string COL_TRANTYPEID = "TranTypeID";
        public const string COL_TRANSIDENTIFIER = "TransIdentifier";
        public const string COL_TRANMASTERDATEALTERED = "TranMasterDateAltered";
        public const string COL_COMMENT = "Comment";
        public const string COL_RETURNCODE = "ReturnCode";
        public const string COL_ERRORMSG = "ErrorMsg";
        public const string COL_STATEMENTID = "StatementID";
        public const string COL_ISPENDING = "IsPending";
        public const string COL_MISCCOST = "MiscCost";
        public const string COL_REFUND = "Refund";
        public const string COL_PAYTRANID = "PayTranID";
        public const string COL_CONSUMPTIONADJ = "ConsumptionAdj";
        public const string COL_ADJUSTMENT = "Adjustment";
        public const string COL_NSFCODE = "NSFCode";
        public const string COL_NSFCOST = "NSFCost";
        public const string COL_STATEMENTTOTALID = "StatementTotalID";
        public const string COL_BILLTYPE = "BillType";
        public const string COL_PRINTED = "Printed";
        public const string COL_NOTPRINTED = "NotPrinted";
        public const string COL_TOTALAMOUNT = "TotalAmount";
        public const string COL_TOTALCONS = "TotalCons";
        public const string COL_WRITEOFFCUSTOMERID = "WriteOffCustomerID";
        public const string COL_WRITEOFFLOCATIONID = "WriteOffLocationID";
        public const string COL_WRITEOFFACCOUNTNO = "WriteOffAccountNo";
        public const string COL_WRITEOFFLOCATIONNO = "WriteOffLocationNo";
        public const string COL_WRITEOFFDATE = "WriteOffDate";
        public const string COL_PREVCUSTOMERID = "PrevCustomerID";
        public const string COL_CURCUSTOMERID = "CurCustomerID";
        public const string COL_PREVLOCATIONID = "PrevLocationID";
        public const string COL_CURLOCATIONID = "CurLocationID";
        public const string COL_APPLIEDAMOUNT = "AppliedAmount";
        public const string COL_APPLIED = "Applied";
        public const string COL_MESSAGE = "Message";
        public const string COL_COUNT = "Count";
        public const string COL_APPLYMETHOD = "ApplyMethod";
        public const string COL_METHOD = "Method";
        public const string COL_UNAPPLIEDAMOUNT = "UnAppliedAmount";
        public const string COL_PAYMENTAMOUNT = "PaymentAmount";
        public const string COL_PAYMENTORDER = "PaymentOrder";
        public const string COL_PAYMASTERID = "PayMasterID";
        public const string COL_PAYMENTTYPE = "PaymentType";
        public const string COL_PAYMENTDATE = "PaymentDate";
        public const string COL_MAXIMUMAMOUNT = "MaximumAmount";
        public const string COL_ISAMOUNTOVERRIDE = "IsAmountOverride";
        public const string COL_CONVFEEAMOUNT = "ConvFeeAmount";
        public const string COL_CONVFEETAX = "ConvFeeTax";
        public const string COL_CONVFEE = "ConvFee";
        public const string COL_AMTTENDERED = "AmtTendered";
        public const string COL_TOTAL_APPLIED_AMOUNT = "TotalAppliedAmount";
        public const string COL_CUST_CHANGE = "CustChange";
        public const string COL_ISPAYMENT = "IsPayment";
        public const string COL_ISPAYMENTASSOCIATED = "IsPaymentAssociated";
        public const string COL_TOTALDUE = "TotalDue";
        public const string COL_ACTUALAMOUNT = "ActualAmount";
        public const string COL_BUDGETAMOUNT = "BudgetAmount";
        public const string COL_BUDGET_AMOUNT_DIFFERENCE = "DifferenceAmount";
        public const string COL_BUDGETPAID = "BudgetPaid";
        public const string COL_BUDGETCUSTOMERHISTORYID = "BudgetCustomerHistoryID";
        public const string COL_ISRECONCILED = "IsReconciled";
        public const string COL_CUMULATIVEBALANCE = "CumulativeBalance";
        public const string COL_ESTIMATETYPEID = "EstimateTypeID";
        public const string COL_DATEFROM = "DateFrom";
        public const string COL_DATETO = "DateTo";
        public const string COL_ESTIMATETYPE = "EstimateType";
        public const string COL_ISBILLPLANASSOCIATED = "IsBillPlanAssociated";
        public const string COL_SORTBY = "SortBy";
        public const string COL_ORDERBY = "OrderBy";
        public const string COL_ORDERBYDISPLAY = "OrderByDisplay";
        public const string COL_UNPOSTEDSHUTOFFTRANSACTIONS = "UnpostedShutoffTransactions";
        public const string COL_INACTIVE = "InActive";
        public const string COL_ALL = "All";
        public const string COL_NEW = "New";
        public const string COL_DATESERVICEONFROM = "DateServiceOnFrom";
        public const string COL_DATESERVICEONTHROUGH = "DateServiceOnThrough";
        public const string COL_DATECREATEDFROM = "DateCreatedFrom";
        public const string COL_DATECREATEDTHROUGH = "DateCreatedThrough";
        public const string COL_READEXCEPTIONID = "ReadExceptionID";
        public const string COL_METERREADDATEFROM = "MeterReadDateFrom";
        public const string COL_METERREADDATETHROUGH = "MeterReadDateThrough";
        public const string COL_CURRENT = "Current";
        public const string COL_FINAL = "Final";
        public const string COL_WAITING = "Waiting";
        public const string COL_TRANDATEFROM = "TranDateFrom";
        public const string COL_TRANDATETHROUGH = "TranDateThrough";
        public const string COL_STMTDATEFROM = "StmtDateFrom";
        public const string COL_STMTDATETHROUGH = "StmtDateThrough";
        public const string COL_REPORTVIEW = "ReportView";
        public const string COL_REPORTVIEWID = "ReportViewID";
        public const string COL_REPORTTYPE = "ReportType";
        public const string COL_REPORTTYPEID = "ReportTypeID";
        public const string COL_DATETESTINGFROM = "DateTestingFrom";
        public const string COL_DATETESTINGTHROUGH = "DateTestingThrough";
        public const string COL_DATERECEIVEDFROM = "DateReceivedFrom";
        public const string COL_DATERECEIVEDTHROUGH = "DateReceivedThrough";
        public const string COL_ISSHUTOFF = "IsShutOff";
        public const string COL_DATEINSTALLEDFROM = "DateInstalledFrom";
        public const string COL_DATEINSTALLEDTHROUGH = "DateInstalledThrough";
        public const string COL_HASEMAIL = "HasEmail";
        /// <summary>
        /// The values drop the "Register" in the identifiers: "ReadDateFrom" and "ReadDateThrough".
        /// </summary>
        public const string COL_REGISTERREADDATEFROM = "ReadDateFrom";
        public const string COL_REGISTERREADDATETHROUGH = "ReadDateThrough";
        public const string COL_INVENTORYMODELID = "InventoryModelID";
        public const string TBL_INVENTORYMODEL = "tblInventoryModel";
        public const string COL_DEVICEHISTORYDATEFROM = "DeviceHistoryDateFrom";
        public const string COL_DEVICEHISTORYDATETHROUGH = "DeviceHistoryDateThrough";
        public const string COL_STATUSDATEFROM = "StatusDateFrom";
        public const string COL_STATUSDATETHROUGH = "StatusDateThrough";
        public const string COL_BILLPERIODFROM = "BillPeriodFrom";
        public const string COL_BILLPERIODTHROUGH = "BillPeriodThrough";
        public const string COL_BALANCES = "Balances";
        public const string COL_BALANCESDISPLAY = "BalancesDisplay";
        public const string COL_CUSTACCOUNTNO = "CustAccountNo";
        public const string COL_EXPIRYDATE = "ExpiryDate";
        public const string COL_AUTHCODE = "AuthCode";
        public const string COL_AMRTYPE = "AMRType";
        public const string COL_AMRTYPEID = "AMRTypeID";
        public const string COL_IMPORTFILECONFIGID = "ImportFileConfigID";
        public const string COL_ADJUSTMENTTYPE = "AdjustmentType";
        public const string COL_ADJUSTMENTTYPEID = "AdjustmentTypeID";
        public const string COL_INVENTORYITEMMETERREGISTERID = "InventoryItemMeterRegisterID";
        public const string COL_CREATEGLENTRY = "CreateGlEntry";
        public const string COL_DELINQUENCYTYPEID = "DelinquencyTypeID";
        public const string COL_ISCREATEWORKORDER = "IsCreateWorkOrder";
        public const string COL_ACTIONID = "ActionID";
        public const string COL_INCLUDETYPE = "IncludeType";
        public const string COL_BILLSTATUSID = "BillStatusID";
        public const string COL_BILLSTATUS = "BillStatus";
        public const string COL_BILLDATE = "BillDate";
        public const string COL_STATEMENTDUEDATE = "StatementDueDate";
        public const string COL_ADVANCEDDATE = "AdvanceDate";
        public const string COL_ENDREADDATE = "EndReadDate";
        public const string COL_TBLTRAN = "tblTran";
        public const string COL_ERRORMESSAGE = "ErrorMessage";
        public const string COL_SELECTED = "Selected";
        public const string COL_SELECT = "Select";
        public const string COL_PLANTNAME = "PlantName";
        public const string COL_PRODUCTION = "Production";
        public const string COL_ACCOUNTING_PKG_NAME = "AccountingPkgName";
        public const string COL_ACCOUNTING_PKG = "AccountingPkg";
        public const string COL_ACCOUNTINGID = "AccountingID";
        public const string COL_FORMAT = "Format";
        public const string COL_ERRORCODE = "ErrorCode";
        public const string COL_STMTDATE = "StmtDate";
        public const string COL_DUEDATE = "DueDate";
        public const string COL_STMTDATE2 = "StmtDate2";
        /// <summary>
        /// "StmtDateFrom" and "StmtDateThrough" repeat COL_STMTDATEFROM and COL_STMTDATETHROUGH,
        /// while "ThrowStmtDate" between them is a distinct name.
        /// </summary>
        public const string COL_FROMSTMTDATE = "StmtDateFrom";
        public const string COL_THROWSTMTDATE = "ThrowStmtDate";
        public const string COL_THROUGHSTMTDATE = "StmtDateThrough";
        public const string COL_ISCREDITBALANCE = "IsCreditBalance";
        public const string COL_ISZEROBALANCE = "IsZeroBalance";
        public const string COL_ISDUPLICATE = "IsDuplicate";
        public const string COL_ISAUTOPAYMENT = "IsAutoPayment";
        public const string COL_ISEMAIL = "IsEmail";
        public const string COL_ISCERTIFYADDRESS = "IsCertifyAddress";
        public const string COL_SORTBYID = "SortByID";
        public const string COL_CUSTOMERTRANTYPE = "CustomerTranType";
        public const string COL_CUSTOMERMONTH = "CustomerMonth";
        public const string COL_LOCATIONTRANTYPE = "LocationTranType";
        public const string COL_LOCATIONMONTH = "LocationMonth";
        /// <summary>
        /// Holds a space in its value, so as a SQL identifier it would need delimiting.
        /// </summary>
        public const string COL_ALLMONTHS = "All Months";
        public const string COL_COMPANYEMAIL = "CompanyEmail";
        public const string COL_COMPANYERRORMESSAGE = "CompanyErrorMessage";
        public const string COL_ROUTESEQUENCEDETAILS = "RouteSequenceDetails";
        public const string COL_UTILITYDEPOSITID = "UtilityDepositID";
        public const string COL_UTILITYDEPOSIT = "UtilityDeposit";
        public const string COL_DEPOSITPAID = "DepositPaid";
        public const string COL_DEPOSITBALANCE = "DepositBalance";
        public const string COL_DATEDEPOSIT = "DateDeposit";
        public const string COL_LOCATIONADRS = "LocationAdrs";
        public const string COL_ROUTESEQUENCE = "RouteSequence";
        public const string COL_READSEQUENCE = "ReadSequence";
        public const string COL_MESSAGETEXT = "MessageText";
        public const string COL_TMDATEALTERED = "TM_DateAltered";
        public const string COL_REMARKS = "Remarks";
        public const string COL_SERVICEBALANCE = "ServiceBalance";
        public const string COL_OTHERNO = "OtherNo";
        public const string COL_PAYMENTTOTAL = "Paymenttotal";
        public const string COL_NUMBEROFPAYMENT = "Numberofpayments";
        public const string COL_ACTUALNUMBEROFPAYMENTS = "ActualNumberofpayments";
        public const string COL_ACTUALPAYMENTTOTAL = "ActualPaymenttotal";
        public const string COL_AUTHENTICATION = "Authentication";
        public const string COL_YEAR = "Year";
        public const string COL_MONTH = "Month";
        public const string COL_CARDAMOUNT = "CardAmount";
        public const string COL_PAYMENTTHROUGH = "PaymentThrough";
        public const string COL_TESTMODE = "TestMode";
        public const string COL_ISFINALBILL = "IsFinalBill";
        public const string COL_WORKORDDATES = "WrkOrd_Dates";
        public const string COL_WORKORDINCLDS = "WrkOrd_Inclds";
        public const string COL_DATEISSUEDFROM = "DateIssuedFrom";
        public const string COL_DATEISSUEDTHROUGH = "DateIssuedThrough";
        public const string COL_DATESCHEDULEDFROM = "DateScheduledFrom";
        public const string COL_DATESCHEDULEDTHROUGH = "DateScheduledThrough";
        public const string COL_DATECOMPLETEFROM = "DateCompleteFrom";
        public const string COL_DATECOMPLETETHROUGH = "DateCompleteThrough";
        public const string COL_ISSUED = "Issued";
        public const string COL_COMPLETED = "Completed";
        public const string COL_PROCESSED = "Processed";
        public const string COL_DATERANGEINITIAL = "DateRangeInitial";
        public const string COL_DATERANGEFINAL = "DateRangeFinal";
        public const string COL_APPLICATION_TYP = "ApplicationTyp";
        /// <summary>
        /// Upper-case values with underscores, unlike the mixed-case column names around them.
        /// </summary>
        public const string COL_ROUTE_NO = "ROUTE_NO";
        public const string COL_LOCATION_ADDR = "LOCATION_ADDR";
        public const string COL_DEPBANK_RTENO = "DepBankRteNo";
        public const string COL_DEPBANK_ACCTNO = "DepBankAcctNo";
        public const string COL_ACHR_TENO = "ACHRteNo";
        public const string COL_ACHOPEATOR_NAME = "ACHOperatorName";
        public const string COL_SENDBANK_RTENO = "SendBankRteNo";
        public const string COL_SENDBANK_NAME = "SendBankName";
        public const string COL_REFERENCE_CODE = "ReferenceCode";
        public const string COL_CREATEDEPOSIT = "CreateDeposit";
        public const string COL_BATCHDATEFROM = "BatchDateFrom";
        public const string COL_BATCHDATETHROUGH = "BatchDateThrough";
        /// <summary>
        /// The same "ECodeTypeAndValue" as COL_ECODETYPEANDVALUE below.
        /// </summary>
        public const string COL_ECODE_TYPEANDVALUE = "ECodeTypeAndValue";
        public const string COL_ECODETYPEID = "ECodeTypeID";
        public const string COL_ECODETYPE = "ECodeType";
        public const string COL_ECODETYPEANDVALUE = "ECodeTypeAndValue";
        public const string COL_ECODEVALUEID = "ECodeValueID";
        public const string COL_ECODEVALUE_DESC = "ECodeValueDesc";
        public const string COL_KEY = "Key";
        public const string COL_VALUE = "Value";
        public const string COL_DEPOSITCOST = "DepositCost";
        public const string COL_REFUNDDAYS = "RefundDays";
        public const string COL_REFUNDFIXEDCOST = "RefundFixedCost";
        public const string COL_REFUNDPERCENT = "RefundPercent";
        public const string COL_INTERESTPERCENT = "InterestPercent";
        public const string COL_INTERESTDAYS = "InterestDays";
        public const string COL_ISCOMPOUND = "IsCompound";
        public const string COL_MODIFIEDDEPOSITCOST = "ModifiedDepositCost";
        public const string COL_EXCEPTIONTYPEID = "ExceptionTypeID";
        /// <summary>
        /// Upper-case import column names with underscores. They match only upper-case headings
        /// under a case-sensitive comparison.
        /// </summary>
        public const string COL_IMPORT = "IMPORT";
        public const string COL_BATCH_ID = "BATCH_ID";
        public const string COL_PAY_DATE = "PAY_DATE";
        public const string COL_ACCT_NO = "ACCT_NO";
        public const string COL_SERV_ID = "SERV_ID";
        public const string COL_HOW_PAID = "HOW_PAID";
        public const string COL_USAGECALCMETHOD = "UsageCalcMethod";
        public const string COL_USAGECALCMETHODID = "UsageCalcMethodID";
        public const string COL_AVGRANGEMETHOD = "AvgRangeMethod";
        public const string COL_AVGRANGEMETHODID = "AvgRangeMethodID";
        public const string COL_ROUNDDIRECTION = "RoundDirection";
        public const string COL_ROUNDDIRECTIONID = "RoundDirectionID";
        public const string COL_ROUNDINCREMENT = "RoundIncrement";
        public const string COL_ROUNDINCREMENTID = "RoundIncrementID";
        public const string COL_AVGCCM = "AvgCCM";
        public const string COL_AVGCCMID = "AvgCCMID";
        public const string COL_NOUSAGEOPTION = "NoUsageOption";
        public const string COL_NOUSAGEOPTIONID = "NoUsageOptionID";
        public const string COL_AVERAGEUSAGEOPTION = "AverageUsageOption";
        public const string COL_AVERAGEUSAGEOPTIONID = "AverageUsageOptionID";
        public const string COL_FIRSTUSAGEOPTION = "FirstUsageOption";
        public const string COL_FIRSTUSAGEOPTIONID = "FirstUsageOptionID";
        public const string COL_REGULARUSAGEOPTION = "RegularUsageOption";
        public const string COL_REGULARUSAGEOPTIONID = "RegularUsageOptionID";
        public const string COL_FINALUSAGEOPTION = "FinalUsageOption";
        public const string COL_FINALUSAGEOPTIONID = "FinalUsageOptionID";
        public const string COL_WILLCALCSUPPLIMENTAL = "WillCalcSupplimental";
        public const string COL_TIERNO = "TierNo";
        public const string COL_EFFECTIVEDATE = "EffectiveDate";
        public const string COL_RATESLIPID = "RateSLIPID";
        public const string COL_RATETAXID = "RateTaxID";
        public const string COL_RATEDETAILID = "RateDetailID";
        public const string COL_RDTYPEID = "RDTypeID";
        public const string COL_COSTPERUNIT = "CostPerUnit";
        public const string COL_UNITVOLUME = "UnitVolume";
        public const string COL_VOLUMEALLOCATION = "VolumeAllocation";
        public const string COL_APPLICATIONCONDITION = "ApplicationCondition";
        public const string COL_APPLICATIONCONDITIONID = "ApplicationConditionID";
        /// <summary>
        /// A TBL name kept among column names. "tblMeterSize" pairs with COL_METERSIZE's
        /// "MeterSize".
        /// </summary>
        public const string TBL_METERSIZE = "tblMeterSize";
        public const string COL_METERSIZE = "MeterSize";
        public const string COL_METERSIZEDESC = "MeterSizeDesc";
        public const string COL_RATECOST = "RateCost";
        public const string COL_ISPRORATE = "IsProRate";
        public const string COL_RATEFLATID = "RateFlatID";
        public const string COL_RATEPHASEID = "RatePhaseID";
        public const string COL_BASEGLCODEID = "BaseGLCodeID";
        public const string COL_PROJREVENUE = "ProjRevenue";
        public const string COL_USAGETHROUGH = "UsageThrough";
        public const string COL_DOCUMENTID = "DocumentID";
        public const string COL_DOCUMENTTYPEID = "DocumentTypeID";
        /// <summary>
        /// "Filename" with a lower-case n and "isSecured" with a lower-case i are part of the
        /// values.
        /// </summary>
        public const string COL_FILENAME = "Filename";
        public const string COL_ISSECURED = "isSecured";
        public const string COL_DOCUMENTCODE = "DocumentCode";
        public const string COL_SETUPDOCASSOCID = "SetupDocAssocID";
        public const string COL_MENUITEMID = "MenuItemID";
        public const string COL_GRACEDATEFROM = "GraceDateFrom";
        public const string COL_GRACEDATETHROUGH = "GraceDateThrough";

        public const string COL_ACTIVE = "Active";
        public const string COL_USERNAMEFIRST = "UserNameFirst";
        public const string COL_USERNAMELAST = "UserNameLast";
        public const string COL_USERMI = "UserMI";
        public const string COL_ISADMIN = "IsAdmin";
        public const string COL_USERPWD = "UserPWD";
        public const string COL_PERMISSIONID = "PermissionID";
        public const string COL_PERMISSION = "Permission";
        public const string COL_ACTIVITYID = "ActivityID";
        public const string COL_SECURITYID = "SecurityID";
        public const string COL_ACTIVITY = "Activity";
        public const string COL_GROUPID = "GroupID";
        public const string COL_GROUPDESC = "GroupDesc";
        public const string COL_ISMULTIPLECUSTOMER = "IsMultipleCustomer";
        public const string COL_ISDRAFTCHANGED = "IsDraftChanged";
        public const string COL_ISNEWDRAFTMULTIPLE = "IsNewDraftMultiple";
        public const string COL_BUILDINGNO = "BuildingNo";
        public const string COL_UNITNO = "UnitNo";
        public const string COL_CBSWCUSTID = "CBSWCustID";
        public const string COL_PROPERTYNAME = "PropertyName";
        public const string COL_PROPERTYID = "PropertyID";
        public const string COL_MOVEDATE = "MoveDate";
        public const string COL_TYPE = "Type";
        public const string COL_PROPERTY = "Property";
        public const string COL_BUILDING = "Building";
        public const string COL_UNIT = "Unit";
        public const string COL_SELECTION = "Selection";
        public const string COL_REASON = "Reason";

        public const string COL_USERPERMID = "UserPermID";
        public const string COL_REPORTDESCRIPTION = "ReportDescription";
        public const string COL_REPORTQUERY = "ReportQuery";
        public const string COL_REPORTQUERYNAME = "ReportQueryName";
        public const string COL_REPORTFILENAME = "ReportFileName";
        public const string COL_REPORTCATEGORYID = "ReportCategoryID";
        public const string COL_REPORTLIST = "ReportList";
        public const string COL_REPORTLISTID = "ReportListID";
        public const string COL_TYPETPINVOKE = "TypeToInvoke";
        public const string COL_ISNEWTYPE = "IsNewType";
        public const string COL_REPORTQUERYID = "ReportQueryID";
        public const string COL_ISPRIVATE = "IsPrivate";
        public const string COL_ISSYSTEM = "IsSystem";
        public const string COL_REPORTS = "Reports";
        public const string COL_NOTECATEGORYID = "NoteCategoryID";

        public const string COL_NOTECATEGORY = "NoteCategory";
        public const string COL_ROUTECYCLEID = "RouteCycleID";
        public const string COL_BILLDATEDESC = "BillDateDesc";
        public const string COL_BILLDATEID = "BillDateID";
        public const string COL_RATEUSAGEFACTORID = "RateUsageFactorID";
        public const string COL_USAGEFACTORID = "UsageFactorID";
        public const string COL_USAGEFACTORTYPEID = "UsageFactorTypeID";
        public const string COL_USAGEFACTORTYPE = "UsageFactorType";
        public const string COL_USAGEFACTOR = "UsageFactor";
        public const string COL_ISDELETE = "IsDelete";
        public const string COL_FACTORORDER = "FactorOrder";
        public const string COL_USAGEFACTORDETAILID = "UsageFactorDetailID";
        public const string COL_USAGEFACTORVALUE = "UsageFactorValue";
        /// <summary>
        /// Data table names placed among columns. "UsageFactor" is also COL_USAGEFACTOR.
        /// </summary>
        public const string DTB_USAGEFACTORDETAIL = "UsageFactorDetail";
        public const string DTB_USAGEFACTOR = "UsageFactor";
        public const string COL_TRANSFER = "Transfer";
        public const string COL_TRANSFERBALANCE = "TransferBalance";
        public const string COL_TOSERVICE = "ToService";
        public const string COL_TRANSFERTOSERVICE = "TransferToService";
        public const string COL_TRANSFERFEE = "TransferFee";
        public const string COL_ACHOPTIONALID = "AchOptionalID";
        public const string COL_OPTIONALINFO = "OptionalInfo";
        public const string COL_BLOCKEXCLUDE = "BlockExclude";
        public const string COL_LINEORDER = "LineOrder";
        public const string COL_ACHOPTIONALTYPEID = "AchOptionalTypeID";
        public const string COL_ISDIRTY = "IsDirty";
        public const string COL_PROCMODE = "ProcMode";
        public const string COL_VERSION_NO = "Version_No";
        public const string COL_TM_VERSION_NO = "tm_version_no";
        public const string COL_LOCKBOXFORMATID = "LockboxFormatID";
        public const string COL_LOCKBOXFORMAT = "LockboxFormat";
        public const string COL_APPLICATIONTYPE = "ApplicationType";
        public const string COL_HEADERCONTROLID = "HeaderControlID";
        public const string COL_SATELLITEID = "SatelliteID";
        public const string COL_FILETYPE = "FileType";
        public const string COL_MERCHANTNO = "MerchantNo";
        public const string COL_MERCHANTNAME = "MerchantName";
        public const string COL_TRANSACTIONTYPE = "TransactionType";
        public const string COL_TRANSACTIONMETHOD = "TransactionMethod";
        public const string COL_FOOTERCONTROLID = "FooterControlID";
        public const string COL_ACHTYPEID = "ACHTypeID";
        public const string COL_ACHTYPE = "ACHType";
        public const string COL_WO_INTERFACETYPE = "WOInterfaceType";
        public const string COL_WO_INTERFACEID = "WOInterfaceID";
        public const string COL_WO_PARSERTYPE = "ParserType";
        public const string COL_WO_CODE = "WOCode";
        public const string COL_CREDITREVIEWPROVIDERID = "CreditReviewProviderID";
        public const string COL_CREDITREVIEWPROVIDER = "CreditReviewProvider";

        public const string COL_CLIENTMODULETYPE = "ClientModuleType";
        public const string COL_SERVERMODULETYPE = "ServerModuleType";
        public const string COL_GWTESTMODE = "GWTestMode";

        public const string COL_PERIODSTART = "PeriodStart";
        public const string COL_PERIODEND = "PeriodEnd";
        public const string COL_REPORTDESC = "ReportDesc";
        public const string COL_ISINCLUDED = "IsIncluded";
        public const string COL_DISTRIBUTEDTAG = "DistributedTag";
        public const string COL_BILLEDTAG = "BilledTag";
        public const string COL_ADJUSTMENTTAG = "AdjustmentTag";
        public const string COL_OTHERTAG = "OtherTag";
        public const string COL_LOSTTAG = "LostTag";
        public const string COL_PROPERTYSERVICEID = "PropertyServiceID";

        public const string COL_GROUPNAME = "GroupName";
        public const string COL_TIERMIN = "TierMin";
        public const string COL_TIERMAX = "TierMax";
        public const string COL_USAGEGROUPINGID = "UsageGroupingID";

        /// <summary>
        /// The identifier uses mixed case, unlike its neighbours, but the value "IsRental" follows
        /// the usual column style.
        /// </summary>
        public const string COL_IsRental = "IsRental";
        public const string COL_RATESTUDYNAME = "RateStudyName";
        public const string COL_RATESTUDYID = "RateStudyID";
        public const string COL_RDTYPEDESC = "RDTypeDesc";
        public const string COL_RATELISTDESC = "RateListDesc";
        public const string COL_EBILLTYPEID = "EBillTypeID";
        public const string COL_EBILLTYPE = "EBillType";
        public const string COL_EBILLPASSWORDTYPEID = "EBillPasswordTypeID";
        public const string COL_EBILLPASSWORDTYPE = "EBillPasswordType";
        public const string COL_ACCOUNTNOLENGTH = "AccountNoLength";
        public const string COL_LOCATIONNOLENGTH = "LocationNoLength";
        public const string COL_REGION = "Region";
        public const string COL_WORKORDERPROVIDERID = "WorkOrderProviderID";
        public const string COL_WORKORDERPROVIDER = "WorkOrderProvider";
        public const string COL_ISMANANGEDEXTERNALLY = "IsManagedExternally";
        public const string COL_ASSOCPMID = "AssocPMID";
        public const string COL_MANAGERID = "ManagerID";
        public const string COL_MANAGERCODE = "ManagerCode";
        public const string COL_MANAGERNAME = "ManagerName";
        public const string COL_EMAIL = "Email";
        public const string COL_PASSWRD = "Passwrd";
        public const string COL_USERTYPEID = "UserTypeID";

        public const string COL_AMSTYPEID = "AMSTypeID";
        public const string COL_AMSTYPE = "AMSType";
        public const string COL_MESSAGETYPEID = "MessageTypeID";
        public const string COL_MESSAGETYPE = "MessageType";
        public const string COL_LIMITPARAMETERS = "LimitParameters";
        public const string COL_AMIDIRECTTYPEID = "AMIDirectTypeID";

        public const string COL_CODETYPE = "CodeType";
        public const string COL_CODE = "Code";
        public const string COL_CODEIDENTIFIER = "CodeIdentifier";
        public const string COL_DESCRIPTION = "Description";
        public const string COL_ASSOCCOMMUNITYCODES = "AssocCommunityCodes";
        public const string COL_CODEOVERRIDETYPE = "CodeOverrideType";
        /// <summary>
        /// Ends in "Id" with a lower-case d, as COL_PREFERREDDATETYPEID's value does, unlike most
        /// ID columns here.
        /// </summary>
        public const string COL_CODEOVERRIDETYPEID = "CodeOverrideTypeId";
        public const string COL_CODETYPEID = "CodeTypeID";
        public const string COL_SOTID = "ServiceOrderTemplateID";
        public const string COL_CATEGORY = "Category";
        public const string COL_SERVICE_ORD_CATEGORY = "ServiceOrderCategory";
        public const string COL_SOTTASKID = "ServiceOrderTemplateTaskID";
        public const string COL_SERVICEORDERCODE = "ServiceOrderCode";
        public const string COL_CYCLEPERIOD = "CyclePeriod";
        public const string COL_READDATE = "ReadDate";
        public const string COL_STARTDATE = "StartDate";
        public const string COL_ENDDATE = "EndDate";
        public const string COL_ISBILLED = "IsBilled";
        public const string COL_ACCOUNTSERVICE = "AccountService";
        public const string COL_INCLUDEARRANGEMENTS = "IncludeArrangements";
        public const string COL_INCLUDEBANKRUPTS = "IncludeBankrupts";
        public const string COL_PREFERREDDATEID = "PreferredDateID";
        public const string COL_PREFERREDDATECODE = "PreferredDateCode";
        public const string COL_PREFERREDDATEDESC = "PreferredDateDescription";
        public const string COL_PREFERREDDATETERMDESC = "PreferredDateTermDesc";
        public const string COL_PREFERREDDATETERMID = "PreferredDateTermID";
        public const string COL_GRACEDAYS = "GraceDays";
        public const string COL_DAY = "Day";
        public const string COL_PREFERREDDATETYPEID = "PreferredDateTypeId";
        public const string COL_PREFERREDDATETYPEDESC = "PreferredDateTypeDesc";
        public const string COL_COMPPREFERREDDATEID = "CompanyPreferredDateID";

        public const string COL_COMPANYFISCALPERIODID = "CompanyFiscalPeriodID";

        public const string COL_PROXYNAME = "ProxyName";
        public const string COL_PROXYID = "ProxyID";
        public const string COL_ACCOUNTSTATUSID = "AccountStatusID";
        public const string COL_ACCOUNTSTATUS = "AccountStatus";
        public const string COL_DEBIT = "Debit";
        public const string COL_CREDIT = "Credit";
        /// <summary>
        /// Upper-case values with underscores, matched as written.
        /// </summary>
        public const string COL_NET_CHANGE = "NET_CHANGE";
        public const string COL_EXPORTED = "EXPORTED";
        public const string COL_TRAN_DATE_DISP = "TRAN_DATE_DISP";
        public const string COL_DESCRIP = "DESCRIP";
        public const string COL_ISPRIORROLLOVER = "IsPriorRollover";

        public const string COL_SERVICENAME = "ServiceName";

        public const string COL_CURRENTREAD = "CurrentRead";
        public const string COL_STARTREAD = "StartRead";
        public const string COL_ENDREAD = "EndRead";
        public const string COL_STARTREADDATE = "StartReadDate";
        public const string COL_READTYPECODE = "ReadTypeCode";
        public const string COL_PRIORREAD = "PriorRead";
        public const string COL_PRIORREADDATE = "PriorReadDate";

        public const string COL_CROSSSTREET = "CrossStreet";
        public const string COL_DISPLAYVALUE = "DisplayValue";
        public const string COL_COMPANYURL = "CompanyURL";
        public const string COL_COMPANYPHONE = "CompanyPhone";

        public const string COL_ISLOCATIONDESCREQUIRED = "IsLocationDescRequired";
        public const string COL_REQUIREBATCHFORPAYMENTS = "RequireBatchForPayments";
        public const string COL_WILLSUSPENDCCPROCESS = "WillSuspendCCProcess";
        public const string COL_ISOVERRIDEPOSTINGDATERANGE = "IsOverridePostingDateRange";
        public const string COL_PRIORITY = "Priority";
        public const string COL_PRIORITYID = "PriorityID";
        public const string COL_ISMANDATORY = "IsMandatory";

        public const string COL_SERVICELOCATION = "ServiceLocation";

        public const string COL_PAYDISTRIBUTION = "PayDistribution";
        public const string COL_PAYDISTRIBUTIONID = "PayDistributionID";

        public const string COL_MESSAGETEMPLATEID = "MessageTemplateID";
        public const string COL_MESSAGETEMPLATECODE = "MessageTemplateCode";
        public const string COL_MESSAGETEMPLATEDESCRIPTION = "MessageTemplateDescription";
        /// <summary>
        /// "MessageText" is also COL_MESSAGETEXT, and COL_BROADCASTSTATUS below holds "State", the
        /// same as COL_STATE.
        /// </summary>
        public const string COL_MESSAGETEMPLATETEXT = "MessageText";
        public const string COL_BROADCASTSELECTOR = "Selector";
        public const string COL_BROADCASTID = "BroadcastID";
        public const string COL_MSGSYSTEMBROADCASTID = "MsgSystemBroadCastID";
        public const string COL_BROADCAST = "Broadcast";
        public const string COL_BROADCASTDESCRIPTION = "BroadcastDescription";
        public const string COL_BROADCASTMESSAGETEXT = "BroadcastMessageText";
        public const string COL_BROADCASTSTATUS = "State";
        /// <summary>
        /// Data table names placed among columns. "tblMessageTemplate" repeats TBL_MESSAGETEMPLATE.
        /// </summary>
        public const string DTB_AMSCALLSTATUSLISTPREPOPULATE = "AMSCallStatusListPrepopulate";
        public const string DTB_AMSDATERANGE = "AMSDateRange";
        public const string COL_AMSDATEFROM = "AMSDateFrom";
        public const string COL_AMSDATETO = "AMSDateTo";
        public const string DTB_TBLMESSAGETEMPLATE = "tblMessageTemplate";

        public const string COL_ADDRESS1 = "Address1";
        public const string COL_ADDRESS2 = "Address2";
        public const string COL_ADDRESS3 = "Address3";
        public const string COL_ADDRESS4 = "Address4";
        public const string COL_ADDRESSBLOCK = "AddressBlock";
        public const string COL_ADDRESS_CHANGE = "ADDRESS_CHANGE";
        public const string COL_CONTACTSTATEID = "ContactStateID";
        public const string COL_CONTACTZIPCODE = "ContactZIPCode";
        public const string COL_POSTDATE = "PostDate";

        public const string COL_SESSIONNO = "SessionNo";
        public const string COL_GATEWAYID = "GateWayID";
        public const string COL_GATEWAYTYPE = "GateWayType";
        public const string COL_GATEWAYTYPEID = "GateWayTypeID";
        public const string COL_GWNAME = "GWName";
        public const string COL_VENDORID = "VendorID";
        public const string COL_VENDORSETTINGS = "VendorSettings";
        public const string COL_CARDPRESENTSETTINGS = "CardPresentSettings";
        public const string COL_RELAYSERVERURL = "RelayServerURL";
        public const string COL_RELAYCLIENTCREDENTIALSID = "RelayClientCredentialsID";
        public const string COL_VENDORNAME = "VendorName";

        public const string COL_RECURPAYID = "RecurPayID";
        public const string COL_PAYIDENTIFIER = "PayIdentifier";
        public const string COL_RECURRINGPAYOPTIONID = "RecurringPayOptionID";
        public const string COL_RECURRINGPAYMENTROWVERSION = "RecurringPaymentRowVersion";
        public const string COL_CUSTOMERTOKEN = "CustomerToken"; //CardReader
        public const string COL_PAYMENTTOKEN = "PaymentToken"; //CardReader

        public const string COL_SERVICETYPE = "ServiceType";
        public const string COL_SERVICETYPEID = "ServiceTypeID";
        public const string COL_HASBACKFLOW = "HasBackflow";

        public const string COL_ISTESTKITREQUIRED = "IsTestKitRequired";
        public const string COL_TESTKITRECALIBRATIONMONTHS = "TestKitRecalibrationMonths";
        public const string COL_ISACTIVECERTREQUIRED = "IsActiveCertRequired";

        public const string COL_TESTDATEFROM = "TestDateFrom";
        public const string COL_TESTDATETHROUGH = "TestDateThrough";

        public const string COL_REVERSALDATE = "ReversalDate";
        public const string COL_AUTOGENERATEDEPOSITNO = "AutoGenerateDepositNo";
        public const string COL_NEXTDEPOSITNO = "NextDepositNo";
        public const string COL_ENABLEDEPOSITARRANGEMENTS = "EnableDepositArrangements";
        public const string COL_MAXINSTALLMENTS = "MaxInstallments";
        public const string COL_ENABLEAUTOGENERATEDEPOSITNO = "EnableAutoGenerateDepositNo";
        public const string COL_WILLCEAOC = "WillCEAOC";
        public const string COL_HASDEPOSITS = "HasDeposits";
        public const string COL_TIERMULTIPLIEREXCLUDED = "TierMultiplierExcluded";
        public const string COL_WILLCREATEBILLINGCREDITASOC = "WillCreateBillingCreditAsOC";

        public const string COL_LOCATIONCODE = "Locationcode";
        public const string COL_GEOCODE = "GeoCode";
        public const string COL_COMPANYADRS1 = "CompanyAdrs1";
        public const string COL_COMPANYADRS2 = "CompanyAdrs2";
        public const string COL_COMPANYADRS3 = "CompanyAdrs3";
        public const string COL_LOCCOUNTRYID = "LocCountryID";
        public const string COL_LOCSTATEID = "LocStateID";
        public const string COL_LOCCOUNTYID = "LocCountyID";
        public const string COL_LOCCITY = "LocCity";
        public const string COL_LOCZIPCODE = "LocZipCode";

        public const string COL_IMAGETYPENAME = "ImageTypeName";
        public const string COL_IMAGEPATH = "ImagePath";
        public const string COL_IMAGETOOLTIP = "ImageToolTip";
        public const string COL_IMAGETOOLTIPTEXT = "ImageToolTipText";
        public const string COL_ENDORSEMENTDEFINITIONID = "EndorsementDefinitionID";
        public const string COL_ENDORSEMENTDEFINITIONNAME = "EndorsementDefinitionName";
        public const string COL_ENDORSEMENTDEFINITIONTEXT = "EndorsementDefinitionText";
        public const string COL_ENDORSEMENTTYPEID = "EndorsementTypeID";
        public const string COL_ENDORSEMENTTYPENAME = "EndorsementTypeName";

        public const string COL_ADDRESSLAYOUTID = "AddressLayoutID";
        public const string COL_ADDRESSLAYOUTLINE = "AddressLayoutLine";
        public const string COL_ADDRESSDISPLAYLINE = "AddressDisplayLine";
        public const string COL_SORTORDER = "SortOrder";
        public const string COL_REQUIREADDRESSLINE2 = "RequireAddressLine2";
        public const string COL_REQUIREADDRESSLINE3 = "RequireAddressLine3";
        public const string COL_REQUIREADDRESSLINE4 = "RequireAddressLine4";
        public const string COL_REQUIRESTATE = "RequireState";
        public const string COL_REQUIRECOUNTY = "RequireCounty";

        public const string COL_STANDARDADDRESSFIELDID = "StandardAddressFieldID";
        public const string COL_STANDARDADDRESSFIELDTEXT = "StandardAddressFieldText";
        public const string COL_STANDARDADDRESSFIELDDISPLAYTEXT = "StandardAddressFieldDisplayText";

        public const string COL_CUSTOMFIELDMASTERID = "CustomFieldMasterID";
        public const string COL_CUSTOMFIELDLINKID = "CustomFieldLinkID";
        public const string COL_CUSTOMFIELDVALUEID = "CustomFieldValueID";
        public const string COL_CUSTOMFIELDVALUE = "CustomFieldValue";
        public const string COL_CUSTOMFIELDCODE = "CustomFieldCode";
        public const string COL_CUSTOMFIELDNAME = "CustomFieldName";
        public const string COL_CUSTOMFIELDDISPLAYORDER = "CustomFieldDisplayOrder";
        public const string COL_CUSTOMFIELDGROUPLABEL = "CustomFieldGroupLabel";

        public const string COL_CUSTOMFIELDTABLEID = "CustomFieldTableID";
        public const string COL_CUSTOMFIELDTABLECODE = "CustomFieldTableCode";
        public const string COL_CUSTOMFIELDTABLEDESCRIPTION = "CustomFieldTableDescription";
        public const string COL_CUSTOMFIELDTABLENAME = "CustomFieldTableName";

        public const string COL_CUSTOMFIELDDETAILID = "CustomFieldDetailID";
        public const string COL_DATATYPEID = "DataTypeID";
        public const string COL_CUSTOMFIELDLABEL = "CustomFieldLabel";
        public const string COL_CUSTOMFIELDLENGTH = "CustomFieldLength";
        public const string COL_CUSTOMFIELDREQUIRED = "CustomFieldRequired";
        public const string COL_VALIDATIONID = "ValidationID";
        public const string COL_CUSTOMFIELDPRECISION = "CustomFieldPrecision";
        public const string COL_CUSTOMFIELDSCALE = "CustomFieldScale";
        public const string COL_CUSTOMFIELDDEFAULTVALUE = "CustomFieldDefaultValue";
        public const string COL_DEFAULTACCOUNTSTATUSID = "DefaultAccountStatusID";
        public const string COL_RECEIVABLETYPE = "ReceivableType";
        public const string COL_BILLYEAR = "BillYear";

        public const string COL_SCENARIOID = "ScenarioID";
        /// <summary>
        /// Debit and credit columns in two numbered sets, each with a matching ID column. The digit
        /// in each value equals the digit in its identifier.
        /// </summary>
        public const string COL_DEBIT1 = "Debit1";
        public const string COL_CREDIT1 = "Credit1";
        public const string COL_DEBIT2 = "Debit2";
        public const string COL_CREDIT2 = "Credit2";
        public const string COL_DEBIT1ID = "Debit1ID";
        public const string COL_CREDIT1ID = "Credit1ID";
        public const string COL_DEBIT2ID = "Debit2ID";
        public const string COL_CREDIT2ID = "Credit2ID";

        public const string COL_USEACCOUNTBUDGETS = "UseAccountBudgets";
        public const string COL_ACCOUNTBUDGETSDEMOGRAPHICITEMID = "AccountBudgetsDemographicItemID";


        public const string COL_ISSUPPRESSED = "IsSuppressed";

        public const string COL_SPECIALCONDITIONID = "SpecialConditionID";
        public const string COL_SPECIALCONDITIONCODE = "SpecialConditionCode";
        public const string COL_SPECIALCONDITIONDESC = "SpecialConditionDesc";
        public const string COL_WILLALLOWBILLSUPPRESSION = "WillAllowBillSuppression";

        public const string COL_SENDCARDDRAFTNOTIFICATION = "SendCardDraftNotification";
        public const string COL_SENDBANKDRAFTNOTIFICATION = "SendBankDraftNotification";

        public const string COL_BATCHELECTRONICPAYMENTSAUTO = "BatchElectronicPaymentsAuto";
        public const string COL_AUTOBATCHECHECKSSEPARATE = "AutoBatchECheckSeparate";
        public const string COL_INCLUDEECHECKINAUTOBATCHING = "IncludeECheckInAutoBatching";
        public const string COL_AUTOBATCHINGSHUTOFFTIME = "AutoBatchingShutOffTime";
        public const string COL_TIMEZONE = "TimeZone";
        public const string COL_TIMEZONEECHECK = "TimeZoneECheck";

        public const string COL_INCLUDEDEFERREDCHARGESINAUTOPAYAMOUNT = "IncludeDeferredChargesInAutoPayAmount";
        public const string COL_INCLUDEOPTIONALDEFERREDCHARGESINAUTOPAYAMOUNT = "IncludeOptionalDeferredChargesInAutoPayAmount";

        public const string COL_DEPOSITTRANMASTERTYPEID = "DepositTranMasterTypeID";
        public const string COL_DEPOSITTRANMASTERTYPEDESC = "DepositTranMasterTypeDesc";

        public const string COL_WILLEMAILONSHUTOFFPAYMENT = "WillEmailOnShutOffPayment";
        public const string COL_WILLEMAILONAUTOPAYSIGNUP = "WillEmailOnAutoPaySignUp";

        /// <summary>
        /// The value ends in "TimeeCheck", the whole word "Time" followed by "eCheck", and differs
        /// from COL_AUTOBATCHINGSHUTOFFTIME only by that ending.
        /// </summary>
        public const string COL_AUTOBATCHINGSHUTOFFTIMEECHECK = "AutoBatchingShutOffTimeeCheck";

        public const string COL_MINNOPASTDUEBILLS = "MinNoPastDueBills";

        public const string COL_ISSELECTED = "IsSelected";

        public const string COL_READMEASUREMENTTYPEID = "ReadMeasurementTypeID";
        public const string COL_READMEASUREMENTTYPEDESC = "ReadMeasurementTypeDesc";

        public const string COL_METERSIZEID = "MeterSizeID";

        public const string COL_DETAILID = "DetailID";

        public const string COL_ISSUPPLEMENTAL = "IsSupplemental";

        public const string COL_CURRENTSITUATIONCODEID = "CurrentSituationCodeID";

        public const string COL_ISADDITIONALDELQ = "IsAdditionalDelq";

        public const string COL_SLIPTIERNO = "SLIPTierNo";
        public const string COL_TIERUNIT = "TierUnits";
        public const string COL_SLIPPERCENT = "SLIPPercent";
        public const string COL_SLIPTIERID = "SLIPTierID";
        public const string COL_PRINTNOTICECOST = "PrintNoticeCost";
        public const string COL_MINCALCCOST = "MinCalcCost";
        public const string COL_MINCALCPERCENT = "MinCalcPercent";

        public const string COL_OLDSEQUENCE = "OldSequence";
        public const string COL_NEWSEQUENCE = "NewSequence";


        public const string COL_ISDIRECT = "IsDirect";

        public const string COL_RESTRICTPAYMENTSONSHUTOFFACC = "RestrictPaymentsOnShutoffAcc";
        public const string COL_REMOVERECURRINGPAYMENTDETAILSONFINALBILL = "RemoveRecurringPaymentDetailsOnFinalBill";
        public const string COL_HIDEOLDRATETIERS = "HideOldRateTiers";

        /// <summary>
        /// The generic "ID" and "Status", the same as COL_ID and COL_STATUS.
        /// </summary>
        public const string COL_SERVICEORDER_STATUS_ID = "ID";
        public const string COL_SERVICEORDER_STATUS_NAME = "Status";
        public const string COL_CONTRACT_STATUS_ID = "ContractStatusID";
        public const string COL_CONTRACT_STATUS = "ContractStatus";

        public const string COL_WILLAPPLYOVERPAYMENTTOUNBILLEDCONTRACT = "WillApplyOverPaymentToUnbilledContract";
        public const string COL_CUSTOMERSOURCE = "CustomerSource";

        public const string COL_UPDATECOMMUNICATIONPREFERENCES = "UpdateCommunicationPreferences";

        public const string COL_GATEWAY_BATCH_ID = "GatewayBatchID";
        public const string COL_GATEWAY_BATCH_DATE = "GatewayBatchDate";

        public const string COL_SERVICEACTIVE = "ServiceActive";

        public const string COL_ROUTEDESC = "RouteDesc";

        /// <summary>
        /// Fifteen upper-case column names with one shared prefix and underscores, matched as
        /// written under case-sensitive comparison.
        /// </summary>
        public const string COL_GURFEED_SEQ_NUM = "GURFEED_SEQ_NUM";
        public const string COL_GURFEED_ACTIVITY_DATE = "GURFEED_ACTIVITY_DATE";
        public const string COL_GURFEED_TRANS_DATE = "GURFEED_TRANS_DATE";
        public const string COL_GURFEED_TRANS_AMT = "GURFEED_TRANS_AMT";
        public const string COL_GURFEED_TRANS_DESC = "GURFEED_TRANS_DESC";
        public const string COL_GURFEED_DR_CR_IND = "GURFEED_DR_CR_IND";
        public const string COL_GURFEED_FUND_CODE = "GURFEED_FUND_CODE";
        public const string COL_GURFEED_ACCT_CODE = "GURFEED_ACCT_CODE";
        public const string COL_GURFEED_PROG_CODE = "GURFEED_PROG_CODE";
        public const string COL_GURFEED_ACTV_CODE = "GURFEED_ACTV_CODE";
        public const string COL_GURFEED_LOCN_CODE = "GURFEED_LOCN_CODE";
        public const string COL_GURFEED_ORGN_CODE = "GURFEED_ORGN_CODE";
        public const string COL_GURFEED_COST_CENTER = "GURFEED_COST_CENTER";
        public const string COL_GURFEED_SPEND_CATEGORY = "GURFEED_SPEND_CATEGORY";
        public const string COL_GURFEED_REVENUE_CATEGORY = "GURFEED_REVENUE_CATEGORY";


        #region Constants for labels
        /// <summary>
        /// Label keys built as "lbl" plus words. Several values do not follow their identifiers,
        /// e.g. LBL_PLAYEDWITH holds "lblPayedWith" and LBL_DOWNPAYMENTS holds the singular
        /// "lblDownPayment".
        /// </summary>
        public const string LBL_SERVICE = "lblService";
        public const string LBL_NOOFBILLS = "lblNoofBills";
        public const string LBL_ACTUALCONSUMPTION = "lblActualConsumption";
        public const string LBL_BILLEDCONSUMPTION = "lblBilledConsumption";
        public const string LBL_DEPOSITAPPLIED = "lblDepositApplied";
        public const string LBL_PREVIOUSBALANCE = "lblPreviousBalance";
        public const string LBL_CURRENTCHARGE = "lblCurrentCharge";
        public const string LBL_TAX = "lblTax";
        public const string LBL_NETAMOUNT = "lblNetAmount";
        public const string LBL_PENDINGLATEFEES = "lblPendingLateFees";
        public const string LBL_GROSSAMOUNT = "lblGrossAmount";
        public const string LBL_TRANSACTIONDATE = "lblTransactionDate";
        public const string LBL_OWNERNAME = "lblOwnerName";
        public const string LBL_PARCELNUMBER = "lblParcelNumber";
        public const string LBL_LIENAMOUNT = "lblLienAmount";
        public const string LBL_LIENFEE = "lblLienFee";
        public const string LBL_LIENBALANCE = "lblLienBalance";
        public const string LBL_DEPOSITNO = "lblDepositNo";
        public const string LBL_CHARGEDATE = "lblChargeDate";
        public const string LBL_LBLPAYMENT = "lblPayment";
        public const string LBL_AMOUNTOWED = "lblAmountOwed";
        public const string LBL_APPLIED = "lblApplied";
        public const string LBL_REFUNDED = "lblRefunded";
        public const string LBL_INTERESTHOLDING = "lblInterestHolding";
        public const string LBL_BALANCEHOLDING = "lblBalanceHolding";
        public const string LBL_LOCATIONNO = "lblLocationNo";
        public const string LBL_ACCOUNTNO = "lblAccountNo";
        public const string LBL_ERRORMESSAGE = "lblErrorMsg";
        public const string LBL_CUSTOMERNAME = "lblCustomerName";
        public const string LBL_LOCATIONADDRESS = "lblLocationAddress";
        public const string LBL_ROUTE = "lblRoute";
        public const string LBL_SERIALNO = "lblSerialNo";
        public const string LBL_SIZE = "lblSize";
        public const string LBL_MAKE = "lblMake";
        public const string LBL_DIALS = "lblDials";
        public const string LBL_MULTIPLIER = "lblMultiplier";
        public const string LBL_MEASURE = "lblMeasure";
        public const string LBL_INSTALLDATE = "lblInstallDate";
        public const string LBL_INSTALLEDREADING = "lblInstalledReading";
        public const string LBL_REMOTENUMBER = "lblRemoteNumber";
        public const string LBL_RATECODE = "lblRateCode";
        public const string LBL_RATEDESCRIPTION = "lblRateDescription";
        public const string LBL_RATECODETYPE = "lblRateCodeType";
        public const string LBL_MINIMUM = "lblMinimum";
        public const string LBL_CONSUMPTION = "lblConsumption";
        public const string LBL_METERSIZE = "lblMeterSize";
        public const string LBL_CHARGEAMOUNT = "lblChargeAmount";
        public const string LBL_ALLOWANCE = "lblAllowance";
        public const string LBL_VOLUME = "lblVolume";
        public const string LBL_PHASE = "lblPhase";
        public const string LBL_ITEMDESCRIPTION = "lblItemDescription";
        public const string LBL_STATUS = "lblStatus";
        public const string LBL_TESTRESULT = "lblTestResult";
        public const string LBL_NOTE = "lblNote";
        public const string LBL_USERNAME = "lblUserName";
        public const string LBL_CATEGORY = "lblCategory";
        public const string LBL_LOCATIONNAME = "lblLocationName";
        public const string LBL_DATECREATED = "lblDateCreated";
        public const string LBL_CUSTOMERPHONE = "lblCustomerPhone";
        public const string LBL_LOCATIONSTATEZIP = "lblLocationStateZip";
        public const string LBL_CUSTOMERWORKPHONE = "lblCustomerWorkPhone";
        public const string LBL_BACKFLOWSERIALNO = "lblBackflowSerialNo";
        public const string LBL_LBLMODELNAME = "lblModelName";
        public const string LBL_TESTEDBY = "lblTestedBy";
        public const string LBL_TESTDATE = "lblTestDate";
        public const string LBL_CERTIFICATENO = "lblCertificateNo";
        public const string LBL_NEXTTESTDATE = "lblNextTestDate";
        public const string LBL_PARCELNO = "lblParcelNo";
        public const string LBL_SERVICECOUNT = "lblServiceCount";
        public const string LBL_WORKORDERNO = "lblWorkOrderNo";
        public const string LBL_WORKORDERCODE = "lblWorkOrderCode";
        public const string LBL_DESCRIPTION = "lblDescription";
        public const string LBL_CHARGE = "lblCharge";
        public const string LBL_PROCESSDATE = "lblProcessDate";
        public const string LBL_COMPLETIONDATE = "lblCompletionDate";
        public const string LBL_TOTAL = "lblTotal";
        public const string LBL_ISSUEDATE = "lblIssueDate";
        public const string LBL_TOTALS = "lblTotals";
        public const string LBL_COUNT = "lblCount";
        public const string LBL_TRANSACTIONTYPE = "lblTransactionType";
        public const string LBL_AMOUNT = "lblAmount";
        public const string LBL_TOTALCONSUMPTIONINRANGE = "lblTotalConsumptioninRange";
        public const string LBL_UNITOFMEASURE = "lblUnitofMeasure";
        public const string LBL_NOOFRECORDS = "lblNoofRecords";
        public const string LBL_AVERAGECONSUMPTION = "lblAverageConsumption";
        public const string LBL_CODE = "lblCode";
        public const string LBL_TOTALAMOUNT = "lblTotalAmount";
        public const string LBL_PASTDUE = "lblPastDue";
        public const string LBL_PENALTYCHARGES = "lblPenaltyCharges";
        public const string LBL_CURRENTCHARGES = "lblCurrentCharges";
        public const string LBL_BILLGROUPACCOUNT = "lblBillGroupAccount";
        public const string LBL_BILLGROUPNAME = "lblBillGroupName";
        public const string LBL_BILLGROUPADDRESS = "lblBillGroupAddress";
        public const string LBL_CUSTOMERACCOUNTNO = "lblCustomerAccountNo";
        public const string LBL_BILLGROUPCITYSTATEZIP = "lblBillGroupCityStateZip";
        public const string LBL_PRINCIPLEAMOUNT = "lblPrincipleAmount";
        public const string LBL_ANNUALINTERESTRATE = "lblAnnualInterestRate";
        public const string LBL_INSTALLMENTAMOUNT = "lblInstallmentAmount";
        public const string LBL_NOOFINSTALLMENTS = "lblNoofInstallments";
        public const string LBL_DOWNPAYMENTS = "lblDownPayment";
        public const string LBL_DEFERREDAMOUNT = "lblDeferredAmount";
        public const string LBL_PAYMENTNUMBER = "lblPaymentNumber";
        public const string LBL_PRINCIPALAMOUNTOFINSTALLMENT = "lblPrincipalAmountofInstallment";
        public const string LBL_INTERESTOFPAYMENT = "lblInterestofPayment";
        public const string LBL_BALANCE = "lblBalance";
        public const string LBL_BILLINGADDRESS = "lblBillingAddress";
        public const string LBL_PAYMENTDATE = "lblPaymentDate";
        public const string LBL_RECEIPTNO = "lblReceiptNo";
        public const string LBL_RESPINITIALS = "lblRespInitials";
        public const string LBL_HOWPAID = "lblHowPaid";
        /// <summary>
        /// Holds a '#', part of the key text.
        /// </summary>
        public const string LBL_CHECKHASH = "lblCheck#";
        public const string LBL_TRANSAMOUNT = "lblTransAmount";
        public const string LBL_CONTACTNAME = "lblContactName";
        public const string LBL_CONTACTTYPE = "lblContactType";
        public const string LBL_CONTACTADDRESS = "lblContactAddress";
        public const string LBL_CONTACTCITYSTATE = "lblContactCityState";
        public const string LBL_CONTACTPHONENO = "lblContactPhoneNo";
        public const string LBL_COPYOFBILL = "lblCopyofBill";
        public const string LBL_CITYSTATE = "lblCityState";
        public const string LBL_HOMEPHONE = "lblHomePhone";
        public const string LBL_WORKPHONE = "lblWorkPhone";
        public const string LBL_TOTALCUSTOMERS = "lblTotalCustomers";
        public const string LBL_USER = "lblUser";
        public const string LBL_METERNO = "lblMeterNo";
        public const string LBL_EXCEPTIONTYPE = "lblExceptionType";
        public const string LBL_READINGSEQUENCE = "lblReadingSequence";
        public const string LBL_SITUATIONDESC = "lblSituationDesc";
        public const string LBL_READCODEDESC = "lblReadCodeDesc";
        public const string LBL_PREVIOUSDATE = "lblPreviousDate";
        public const string LBL_READINGDATE = "lblReadingDate";
        public const string LBL_READING = "lblReading";
        public const string LBL_TOTALCONSUMPTION = "lblTotalConsumption";
        public const string LBL_METERREADING = "lblMeterReading";
        public const string LBL_BILLDATE = "lblBillDate";
        public const string LBL_READCODE = "lblReadCode";
        public const string LBL_READSEQ = "lblReadSeq";
        public const string LBL_PRIORREAD = "lblPriorRead";
        public const string LBL_METERMESSAGE = "lblMeterMessage";
        public const string LBL_MUSTREAD = "lblMustRead";
        public const string LBL_METERSERIALNO = "lblMeterSerialNo";
        public const string LBL_PRIORREADDATE = "lblPriorReadDate";
        public const string LBL_CURRENTREADDATE = "lblCurrentReadDate";
        public const string LBL_CURRENTREAD = "lblCurrentRead";
        public const string LBL_PLAYEDWITH = "lblPayedWith";
        public const string LBL_CHECKNO = "lblCheckNo";
        public const string LBL_TOTALDUE = "lblTotalDue";
        public const string LBL_PAYMENTAMOUNT = "lblPaymentAmount";
        public const string LBL_AMOUNTTENDERED = "lblAmountTendered";
        public const string LBL_CUSTOMERSCHANGE = "lblCustomersChange";
        public const string LBL_LIENAGAINST = "lblLienAgainst";

        public const string LBL_NUMBEROFCUSTOMERS = "lblNumberofCustomers";

        #endregion

        /// <summary>
        /// Integer bounds. DTP_MIN_ALLOWED_DATE equals the number written in DEFAULT_YEAR.
        /// </summary>
        public const int DTP_MAX_ALLOWED_DATE = 2500;
        public const int DTP_MIN_ALLOWED_DATE = 1900;

        /// <summary>
        /// Display labels with spaces and no lbl prefix, unlike the keys above.
        /// </summary>
        public const string LBL_STARTING_CHECK_NUMBER = "Starting Check Number";
        public const string LBL_NEWSTARTING_NO = "New Starting No";
        public const string LBL_STARTING_CHECK_NO = "Starting Check No";
        public const string LBL_ENDING_CHECK_NO = "Ending Check No";
        public const string COL_SERVICEADDRESS = "ServiceAddress";
        public const string COL_ISOVERRIDEEBILL = "IsOverrideEBill";
        public const string COL_DONOTACCEPTPAYMENTS = "DoNotAcceptPayments";
        public const string COL_ISNEWCUSTOMEREBILL = "IsNewCustomerEBill";

        public const string LBL_PHONENO = "lblPhoneNo";
        public const string LBL_ERRORCODEDETAIL = "lblErrorCodeDetail";
        public const string LBL_AMSERRORREPORT = "lblAmsErrorReport";
        public const string LBL_CUSTOMERNO = "lblCustomerNo";
        public const string LBL_MASSADDSERVICEERRORREPORT = "lblMassAddServiceErrorReport";

        #region Params
        /// <summary>
        /// Report parameter names, each value "prm" plus words. Only PRM_PAYMENT_DATE in this
        /// region starts with "pdt", so a search for prm-prefixed values misses it.
        /// </summary>
        public const string PRM_DATE_SERVICE_ON_FROM = "prmDateServiceOnFrom";
        public const string PRM_DATE_SERVICE_ON_THROUGH = "prmDateServiceOnThrough";
        public const string PRM_FROM_DATE = "prmFromDate";
        public const string PRM_TO_DATE = "prmToDate";
        public const string PRM_SORT_CRITERIA = "prmSortCriteria";
        public const string PRM_DISCONNECT_DATE = "prmDisconnectDate";
        public const string PRM_CUSTOMER_DEPOSIT = "prmCustomerDeposit";
        public const string PRM_LOCATION_DEPOSIT = "prmLocationDeposit";
        public const string PRM_UTILITYSTATUSWAITING = "prmUtilityStatusWaiting";
        public const string PRM_ISBANKRUPT = "prmIsBankrupt";
        public const string PRM_ISEBILL = "prmIsEbill";
        public const string PRM_WITHEMAIL = "prmWithEmail";
        public const string PRM_WITHOUTEMAIL = "prmWithoutEmail";
        public const string PRM_NOCHECKS = "prmNoChecks";
        public const string PRM_NOPAYMENTS = "prmNoPayments";
        public const string PRM_COMPANYNAME = "prmCompanyName";
        public const string PRM_UTILITYSTATUS = "prmUtilityStatus";
        public const string PRM_STOCK_CLASSIFICATION = "prmStockClassification";
        public const string PRM_NON_SERVICE_CERTIFICATES = "prmNonServiceCertificates";
        public const string PRM_CERTIFICATE_STATUS = "prmCertificateStatus";
        public const string PRM_INCLUDE_PLEDGEES = "prmIncludePledgees";
        public const string PRM_PROXIES_VOTED = "prmProxiesVoted";
        public const string PRM_SHARES_VOTED = "prmSharesVoted";
        public const string PRM_AGINGPERIOD = "prmAgingPeriod";
        public const string PRM_NEGATIVEBALANCES = "prmNegativeBalances";
        public const string PRM_POSITIVEBALANCES = "prmPositiveBalances";
        public const string PRM_ZEROBALANCES = "prmZeroBalances";
        public const string PRM_CURRENTCUSTOMERS = "prmCurrentCustomers";
        public const string PRM_FINALCUSTOMERS = "prmFinalCustomers";
        public const string PRM_TAXDETAILS = "prmTaxDetails";
        public const string PRM_METERON = "prmMeterOn";
        public const string PRM_METEROFF = "prmMeterOff";
        public const string PRM_METERSIZE = "prmMeterSize";
        public const string PRM_REMOTEMETERS = "prmRemoteMeters";
        public const string PRM_NOREMOTEMETERS = "prmNoRemoteMeters";
        public const string PRM_ALLMETERS = "prmAllMeters";
        public const string PRM_TRANSMITTER = "prmTransmitter";
        public const string PRM_NOTRANSMITTER = "prmNoTransmitter";
        public const string PRM_NEXT = "prmNext";
        public const string PRM_BACKFLOWSIZE = "prmBackflowSize";
        public const string PRM_ALLBACKFLOWS = "prmAllBackflows";
        public const string PRM_ASSEMBLYTYPE = "prmAssemblyType";
        public const string PRM_ALLASSEMBLYTYPES = "prmAllAssemblyTypes";
        public const string PRM_DATEFILTERTYPE = "prmDateFilterType";
        public const string PRM_TESTRESULT = "prmTestResult";
        public const string PRM_UNTESTED = "prmUntested";
        public const string PRM_TESTED = "prmTested";
        public const string PRM_CURRENTSTATUS = "prmCurrentStatus";
        public const string PRM_HISTORYSTATUS = "prmHistoryStatus";
        public const string PRM_METERINSTALLED = "prmMeterInstalled";
        public const string PRM_TURNEDOFF = "prmTurnedOff";
        public const string PRM_TURNEDON = "prmTurnedOn";
        public const string PRM_CHANGEOUT = "prmChangeOut";
        public const string PRM_REMOVED = "prmRemoved";
        public const string PRM_DELETED = "prmDeleted";
        public const string PRM_ACTIVE = "prmActive";
        public const string PRM_EFFECTIVE = "prmEffective";
        public const string PRM_EXPIRATION = "prmExpiration";
        public const string PRM_FEDTAX = "prmFedTax";
        public const string PRM_STATETAX = "prmStateTax";
        public const string PRM_CITYTAX = "prmCityTax";
        public const string PRM_COUNTYTAX = "prmCountyTax";
        public const string PRM_OTHERTAX = "prmOtherTax";
        public const string PRM_DISC = "prmDisc";
        public const string PRM_PEN = "prmPen";
        public const string PRM_INT = "prmInt";
        public const string PRM_SHUTOFF = "prmShutOff";
        public const string PRM_NSF = "prmNSF";
        public const string PRM_COLLECTION = "prmCollection";
        public const string PRM_LIEN = "prmLien";
        public const string PRM_SESSIONID = "prmSessionID";
        public const string PRM_DATE = "prmDate";
        public const string PRM_YES = "prmYes";
        public const string PRM_NO = "prmNo";
        public const string PRM_NOCURRENTBILL = "prmNoCurrentBill";
        public const string PRM_CREDITBALANCE = "prmCreditBalance";
        public const string PRM_ZEROBILLS = "prmZeroBills";
        public const string PRM_HIGHBILL = "prmHighBills";
        public const string PRM_REGULARBILLS = "prmRegularBills";
        public const string PRM_FINALBILLS = "prmFinalBills";
        public const string PRM_PRINTDUPLICATES = "prmPrintDuplicates";
        public const string PRM_CERTIFYADDRESSES = "prmCertifyAddresses";
        public const string PRM_USERID = "prmUserID";
        public const string PRM_NO_TRANSACTIONS = "prmNoTransactions";
        public const string PRM_ACCOUNT_NUMBER = "prmAccountNumber";
        public const string PRM_LOCATION_NUMBER = "prmLocationNumber";
        public const string PRM_CUSTOMER_NAME = "prmCustomerName";
        public const string PRM_PAY_TRANID = "prmPayTranID";
        /// <summary>
        /// Starts with "pdt" instead of "prm".
        /// </summary>
        public const string PRM_PAYMENT_DATE = "pdtPaymentDate";
        public const string PRM_PAID_WITH = "prmPaidWith";
        public const string PRM_CHEQUE_NUMBER = "prmChequeNumber";
        public const string PRM_TOTAL_DUE = "prmTotalDue";
        public const string PRM_PAYMENT_AMOUNT = "prmPaymentAmount";
        public const string PRM_AMOUNT_TENDERED = "prmAmountTendered";
        public const string PRM_CHANGE = "prmChange";
        public const string PRM_PAID_WITH_TYPEID = "prmPaidWithTypeID";
        public const string PRM_CUST_L_NAME = "prmCustomerLName";
        public const string PRM_CUST_F_NAME = "prmCustomerFName";
        public const string PRM_MeterModels = "prmMeterModels";
        public const string PRM_SpecificModels = "prmSpecificModels";
        public const string PRM_EXCEPTION_TYPES_INCLUDED = "prmExceptionTypesIncluded";
        public const string PRM_POSTED_OPTION = "prmPostedOption";
        public const string PRM_EVALUATE_OPTION = "prmEvaluateOption";
        public const string PRM_SERVICES = "prmServices";
        public const string PRM_TOP_N = "prmTopN";
        public const string PRM_TOP_BASED_ON = "prmTopBasedOn";
        public const string PRM_TOP_OPTION = "prmTopOption";
        public const string PRM_INCLUDE_CURRENT = "prmIncludeCurrent";
        public const string PRM_INCLUDE_WAITING = "prmIncludeWaiting";
        public const string PRM_GROUP_FIELD = "prmGroupField";
        public const string PRM_SHOW_VACANT_ONLY = "prmShowVacantOnly";
        public const string PRM_DISPOSITION = "prmDisposition";
        public const string PRM_INVENTORYMODEL = "prmInventoryModel";
        public const string PRM_FILTERUDC = "prmFilterUDC";
        public const string PRM_CHARGEDTAXES = "prmChargedTaxes";
        public const string PRM_COLLECTEDTAXES = "prmCollectedTaxes";
        public const string PRM_AdjustmentReasonCodes = "prmAdjustmentReasonCodes";
        public const string PRM_IncludeNoCodeAdjustments = "prmIncludeNoCodeAdjustments";
        public const string PRM_DepositCodes = "prmDepositCodes";

        public const string PRM_PREFERENCEMATCHING = "prmPreferenceMatching";
        public const string PRM_SEARCHTYPE = "prmSearchType";
        public const string PRM_INCLUDES = "prmIncludes";
        public const string PRM_COMMUNICATIONPREFERENCES = "prmCommunicationPreferences";
        public const string PRM_AUDIT_AREA = "prmAuditArea";
        public const string PRM_INCLUDE_WEB_USERS = "prmIncludeWebUsers";
        public const string PRM_IS_RENTAL = "prmIsRental";
        public const string PRM_DATEFILTERTYPEID = "prmDateFilterTypeID";
        public const string PRM_ARRANGEMENTSTATUSES = "prmArrangementStatuses";
        public const string PrmDelinquencyType = "prmDelinquencyType";
        #endregion
        #endregion
        #region DELETE TYPES
        //common deletes
        public const int DEL_COMPANY = 1;
        /// <summary>
        /// Delete-kind codes. No two DEL_ constants share a number. The numbers 48, 79, 80, 89 to
        /// 109, 111, 114 to 125 and 128 to 130 are not used by any DEL_ constant here.
        /// </summary>
        public const int DEL_SERVICES = 2;
        public const int DEL_COUNTRY = 3;
        public const int DEL_COUNTY = 4;
        public const int DEL_STATE = 5;
        public const int DEL_SECURITYMAINTAINENCE = 6;
        public const int DEL_COMPANYLISTING = 7;
        public const int DEL_REVENUECLASS = 8;
        public const int DEL_METERSIZES = 9;
        public const int DEL_UNITOFMEASURE = 10;
        public const int DEL_USAGEVARIANCE = 11;
        public const int DEL_TAXCODE = 12;
        public const int DEL_TAXCALCULATIONDETAIL = 13;
        public const int DEL_DELIQUENCY = 14;
        public const int DEL_DEPOSITCODE = 15;
        public const int DEL_DISCOUNT = 16;
        public const int DEL_LIENCODE = 17;
        public const int DEL_MISCFEE = 18;
        public const int DEL_PAYMENTPLAN = 19;
        public const int DEL_PAYMENTPLANEXCEPTION = 20;
        public const int DEL_TESTINGCERTIFICATE = 21;
        public const int DEL_REFUNDEXCEPTION = 22;
        public const int DEL_INTERESTEXCEPTION = 23;
        public const int DEL_RATES = 24;
        public const int DEL_CONSUMTIONTIER = 25;
        public const int DEL_INVENTORY = 26;
        public const int DEL_METERDEVICE = 27;
        public const int DEL_BACKFLOWDEVICE = 28;
        public const int DEL_TRANSMITTERDEVICE = 29;
        public const int DEL_REMOTEDEVICE = 30;
        public const int DEL_BILLPERIOD = 31;
        public const int DEL_CYCLE = 32;
        public const int DEL_ROUTE = 33;
        public const int DEL_ADJREASON = 34;
        public const int DEL_BANK = 35;
        public const int DEL_METERSITUATIONCODE = 36;
        public const int DEL_MULTIFIXEDITEM = 37;
        public const int DEL_TESTINGCOMPANY = 38;
        public const int DEL_USERDEFINEDCODE = 39;
        public const int DEL_WORKERCODE = 40;
        public const int DEL_WORKORDERCATEGORY = 41;
        public const int DEL_WORKORDERCODE = 42;
        public const int DEL_GLCHARTOFACCOUNTS = 43;
        public const int DEL_GLCODEOFGROUPS = 44;
        public const int DEL_TEMPLATES = 45;
        public const int DEL_CUSTOMERADDRESS = 46;
        public const int DEL_CUSTOMERPHONE = 47;
        public const int DEL_CUSTOMERUDC = 49;
        public const int DEL_CUSTOMERNOTES = 50;
        public const int DEL_CUSTOMERSERVICE = 51;
        public const int DEL_LOCATIONSERVICE = 52;
        public const int DEL_LOCATIONNOTES = 53;
        public const int DEL_INSTALLEDDEVICES = 54;
        public const int DEL_METERNOTES = 55;
        public const int DEL_METERUDC = 56;
        public const int DEL_METERTESTDATA = 57;
        public const int DEL_BACKFLOWTESTDATA = 58;
        public const int DEL_UTILITYDEPOSIT = 59;
        public const int DEL_UTILITYCONTRACT = 60;
        public const int DEL_LOCATIONUDC = 61;
        public const int DEL_UTILITY = 62;
        public const int DEL_MFI = 63;
        public const int DEL_WORKORDER = 64;
        public const int DEL_WORKORDERTASK = 65;
        public const int DEL_MISFEE = 66;
        public const int DEL_REINSTATEMENT = 67;
        public const int DEL_REFUND = 68;
        public const int DEL_REVERSAL = 69;
        public const int DEL_NSF = 70;
        public const int DEL_ADJUSTMENT = 71;
        public const int DEL_BATCH = 72;
        public const int DEL_BATCHPAYMENT = 73;
        public const int DEL_METER = 74;
        public const int DEL_BACKFLOW = 75;
        public const int DEL_TRANSMITTER = 76;
        public const int DEL_REMOTE = 77;
        public const int DEL_GLCODE = 78;
        public const int DEL_MISCFEEDETAIL = 81;
        public const int DEL_UNPOSTEDPAYMENT = 82;
        public const int DEL_NOTE = 83;
        public const int DEL_UNPOSTEDTRANSACTIONS = 84;
        public const int DEL_UNPOSTEDTRANSACTION = 85;
        public const int DEL_CODEFILTER = 86;
        public const int DEL_CODEFILTERS = 87;
        public const int DEL_USAGEFACTOR = 88;
        public const int DEL_CONTACTPHONE = 110;
        public const int DEL_NSFCODE = 112;
        public const int DEL_COLLECTIONCODE = 113;
        public const int DEL_CUSTOMFIELDGROUP = 126;
        public const int DEL_CUSTOMFIELDDETAIL = 127;
        /// <summary>
        /// Strings, not ints, unlike the DEL_ codes around them. Their text "129" and "130"
        /// compares with no DEL_ int unless parsed.
        /// </summary>
        public const String VoidTransactionsTitleResource = "129";
        public const String ImportPaymentTitleResource = "130";
        public const int DEL_INVENTORYITEMNOTE = 131;
        public const int DEL_ATTACHMENT = 132;
        #endregion
        /// <summary>
        /// Column heading texts. "Charge ", "Number Of Units " and "Max Number Of Units " keep a
        /// trailing space, so an equality test has to include it.
        /// </summary>
        public const string HED_METEROPERATION = "Meter Operation";
        public const string HED_Templatelist = "Template List";
        public const string HED_TIERNO = "Tier No.";
        public const string HED_CHARGE = "Charge ";
        public const string HED_NUMBEROFUNITS = "Number Of Units ";
        public const string HED_MAXNUMOFUNITS = "Max Number Of Units ";
        public const string HED_EFFECTIVEDATE = "Effective Date";
        public const string HED_VIEWSCHEDULEDPAYMENTS = "View Scheduled Payments";

        /// <summary>
        /// Self-contained keys and texts. ZERO holds "0", as Zero does near the top, and
        /// ZERO_DECIMAL holds "0.00", which differs from "0" as a string even though both parse to
        /// zero.
        /// </summary>
        public const string CONSTTVAL_MASSADDOFSERVICE = "ADD_SERVICE_PROCESS";
        public const string CT_GLEXPORTOPTION = "GLExportOption";
        public const string FS_DOCUMENT_FOLDER_SETTING_NAME = "DocumentLocation";
        public const string CHARGE_TRANSACTION = "Charge";
        public const string ZERO = "0";
        public const string ZERO_DECIMAL = "0.00";
        //Tran Dates.
        public const string ALL_TRANSACTIONS = "All Transactions";
        public const string REVIEW_TRANSACTIONS = "Review Transactions";


        public const string SMS_PHONE_NUMBER = "SMS Phone Number";
        public const string WEB_USER_GUIDE_TITLE = "WebUserGuideTitle"; //Bug #8364
        public const string RELEASE_NOTES_TITLE = "ReleaseNotesTitle";  //Bug #8364

        public const string NAME_ON_ACCOUNT_LABEL = "lblNameOnAccount"; //Bug #8548


        /// <summary>
        /// Regex prefixes that test only the start of a card number. "^5[1-5]" matches "5412..."
        /// but not "5612...", "^3[47]" matches "34..." or "37...", and "^4" matches any string
        /// starting with 4. Length and later digits are not checked, and a leading space stops any
        /// match.
        /// </summary>
        public const string CC_EXP_MASTERCARD = "^5[1-5]";
        public const string CC_EXP_VISA = "^4";
        public const string CC_EXP_AMEX = "^3[47]";
        public const string CC_EXP_DISCOVER = "^6011";

        #region Conservation

        #region Lookup DataTables
        /// <summary>
        /// A data table name for allocation types, kept in its own group.
        /// </summary>
        public const string DTB_CONSERVATIONALLOCATIONTYPE = "ConservationAllocationType";
        #endregion

        #region Columns
        /// <summary>
        /// "CompanyID" here repeats COL_COMPANYID, and "Action" repeats DTB_ACTION.
        /// </summary>
        public const string COL_ALLOCATIONTYPEID = "AllocationTypeID";
        public const string COL_ALLOCATIONCOMPANYID = "CompanyID";
        public const string COL_ALLOCATIONTYPE = "AllocationType";
        public const string COL_ACTION = "Action";
        #endregion

        #region DataTables
        public const string DTB_CALCULATEDCONSERVATION = "CalculatedConservation";
        #endregion

        #region Columns
        public const string COL_CALCULATEDCONSERVATIONID = "CalculatedConservationID";
        #endregion

        #endregion

        /// <summary>
        /// "ConservationHistory", distinct from DTB_CALCULATEDCONSERVATION's
        /// "CalculatedConservation".
        /// </summary>
        public const string DTB_CONSERVATIONHISTORY = "ConservationHistory";

        /// <summary>
        /// Upper-case identifiers whose values use mixed case, e.g. "SetupServiceType" and
        /// "SelectedServiceType".
        /// </summary>
        public const string SETUPSERVICETYPE = "SetupServiceType";

        public const string MSG_SAVE_BEFORE_CLOSE = "MSG_SAVE_BEFORE_CLOSE";

        public const string SELECTEDSERVICETYPE = "SelectedServiceType";

        #region AQ2

        /// <summary>
        /// "StartDate" repeats COL_STARTDATE, and "TranNumber" and "DocumentType" do not follow
        /// their identifiers' wording.
        /// </summary>
        public const string COL_AQ2_BUSINESS_DATE = "BusinessDate";
        public const string COL_AQ2_BATCH_NUMBER = "BatchNumber";
        public const string COL_AQ2_AMOUNT_DISPLAY = "AmountDisplay";
        public const string COL_AQ2_TRANSACTION_NUMBER = "TranNumber";
        public const string COL_AQ2_ITEM_STATUS = "ItemStatus";
        public const string COL_AQ2_START_DATE = "StartDate";
        public const string COL_AQ2_JOB_NAME = "JobName";
        public const string COL_AQ2_PROCESSEDBY = "ProcessedBy";
        public const string COL_AQ2_DOC_TYPE = "DocumentType";
        public const string COL_AQ2_FRONTIMAGE = "FrontImage";
        public const string COL_AQ2_REARIMAGE = "RearImage";
        public const string COL_AQ2_CHECKNUMBER = "CheckNumber";
        public const string COL_AQ2_ENCODEDATE = "EncodeDate";

        /// <summary>
        /// Mixed-case keys without a prefix.
        /// </summary>
        public const string EDITCUSTOMFIELDDETAIL = "EditCustomFieldDetail";
        public const string SELECTEDLISTITEM = "SelectedListItem";

        #endregion
        #region Reading Exception Suppression
        public const string READINGEXCEPTIONSUPPRESSION = "ReadingExceptionSuppression";

        public const string SELECTEDSREADEXCEPTION = "SelectedReadException";
        #endregion
        #region Special Conditions
        public const string SETUPSPECIALCONDITIONS = "SetupSpecialConditions";
        /// <summary>
        /// Holds the same "SelectedSpecialCondition" as SELECTEDSPECIALCONDITION two entries below.
        /// </summary>
        public const string SELECTEDSPECAILCONDITION = "SelectedSpecialCondition";
        public const string EDITSPECIALCONDITION = "EditSpecialCondition";
        public const string SELECTEDSPECIALCONDITION = "SelectedSpecialCondition";
        #endregion
        #region DT - Stock
        public const string SETUPCOMPANYSTOCKOPTIONS = "SetupCompanyStockOptions";
        /// <summary>
        /// "Property" and "Usage" are bare words; the from/through pair names an amount range.
        /// </summary>
        public const string DTB_PROPERTY = "Property";

        public const string COL_AMOUNTFROM = "AmountFrom";
        public const string COL_AMOUNTTHROUGH = "AmountThrough";
        public const string COL_USAGE = "Usage";
        public const string COL_TRANSACTIONDATE = "TransactionDate";
        public const string DTB_SERVICEDATA = "ServiceData";

        #endregion

        public const string COL_WILLPOPULATEHPF = "WillPopulateHPF";
        public const string COL_RESETCUSTOMERLOGINTEXT = "ResetCustomerLoginText";
        public const string COL_ISREFERENCEFIELDMANDATORY = "IsReferenceFieldMandatory";

        #region Billing Demographic
        public const string DTB_RATEDEMOGRAPHIC = "RateDemographic";
        #endregion
        /// <summary>
        /// Display texts with spaces, matched as written.
        /// </summary>
        public const string GATEWAY_ONLY = "Gateway Only";

        /// <summary>
        /// Upper-case status texts. "REFUNDED IN GATEWAY" starts with "REFUNDED", so a StartsWith
        /// or Contains test for REFUNDED matches both.
        /// </summary>
        public const string REFUNDED = "REFUNDED";
        public const string REFUNDEDINGATEWAY = "REFUNDED IN GATEWAY";
        public const string DISPUTED = "DISPUTED";

        public const string SELECTEDSTOCKCLASS = "SelectedStockClass";

        #region Location Stock History
        public const string LOCATIONSTOCKHISTORY = "LocationStockHistory";
        #endregion
        public const string UMS_ONLY = "UMS Only";

        public const string COL_TRANSACTIONID = "TransactionID";

        public const string COL_ISEXTERNALDATABASECONNECTION = "IsExternalDatabaseConnection";

        #region DepositTranMasterType
        public const string DTB_DEPOSITTRANMASTERTYPE = "DepositTranMasterType";
        public const string COL_ISDEPOSIT = "IsDeposit";
        public const string COL_ITEMID = "ItemID";
        #endregion
        public const string COL_WILLSORTBYROUTEREADSEQUENCE = "WillSortByRouteReadSequence";
        public const string COL_METERID = "MeterID";

        public const string DTB_LOCATIONDETAILS = "LocationDetails";

        /// <summary>
        /// Qualified by "#tblMeterDetail". In T-SQL a leading # names a local temporary table, so
        /// the name only resolves in a session that created that table.
        /// </summary>
        public const string COL_TBLMETERDETAIL_ROUTESEQUENCE = "#tblMeterDetail.ROUTE_SEQUENCE";

        public const string COL_PRIMARYTRANMASTERID = "PrimaryTranMasterID";

        #region Auto-Retry Bank Draft column names
        /// <summary>
        /// Retry option columns: start and end times with override flags, and a count limit with a
        /// minimum duration.
        /// </summary>
        public const string COL_ISOVERRIDERETRY = "IsOverrideRetry";

        public const string COL_DAILYSTARTTIME = "DailyStartTime";
        public const string COL_ISOVERRIDETIME = "IsOverrideTime";
        public const string COL_DAILYENDTIME = "DailyEndTime";

        public const string COL_MAXRETRIES = "MaxRetries";
        public const string COL_MINRETRYDURATION = "MinRetryDuration";
        #endregion
        /// <summary>
        /// A key with a prefix used nowhere else in this class.
        /// </summary>
        public const string GSTL_ACCOUNTLEVELBUDGETHISTORY = "AccountLevelBudgetHistory";

        /// <summary>
        /// The column "Last4" has no space, while its label "Last 4" has one.
        /// </summary>
        public const string COL_LAST4 = "Last4";
        public const string LBL_LAST4 = "Last 4";

        public const string COL_AUTHORIZEDAMOUNT = "AuthorizedAmount";

        public const string LBL_TRANSTYPE = "Trans Type";
        public const string LBL_TRANDATE = "Transaction Date";

        public const string LBL_GATEWAYBATCHID = "Gateway Batch ID";
        public const string LBL_GATEWAYBATCHDATE = "Gateway Batch Date";

        #region DayRangeGroup Table

        /// <summary>
        /// The value "DayRangeName" lacks the word Group, as COL_DAYRANGEGROUPID's "DayRangeID"
        /// does.
        /// </summary>
        public const string COL_DAYRANGEGROUPNAME = "DayRangeName";

        #endregion
        #region DayRange Table

        /// <summary>
        /// Holds a data table name with a dtb prefix, though the identifier starts with COL_.
        /// </summary>
        public const string COL_DAYRANGEGROUPDETAILSTABLE = "dtbDayRangeGroupDetails";
        public const string COL_DAYRANGEGROUPID = "DayRangeID";
        public const string COL_DAYRANGETIER = "DayRangeTier";
        public const string COL_DAYRANGEMIN = "DayRangeMin";
        public const string COL_DAYRANGEMAX = "DayRangeMax";
        public const string COL_DAYRANGETYPEMIN = "DayRangeTypeMin";
        public const string COL_DAYRANGETYPEMAX = "DayRangeTypeMax";

        //DayRangeDetailsGrid
        public const int COL_GRD_DAYRANGETIER = 0;
        /// <summary>
        /// Grid column ordinals. The data table ordinals below follow a different order with an
        /// extra id at 0, so only the max position, 3, is the same in both. Mapping tier from 0 to
        /// 1, min from 1 to 2, type min from 2 to 4 and type max from 4 to 5 needs these names.
        /// </summary>
        public const int COL_GRD_DAYRANGEMIN = 1;
        public const int COL_GRD_DAYRANGETYPEMIN = 2;
        public const int COL_GRD_DAYRANGEMAX = 3;
        public const int COL_GRD_DAYRANGETYPEMAX = 4;

        //DayRange dtb
        public const int COL_DTB_DAYRANGEID = 0;
        /// <summary>
        /// Data table ordinals: id 0, tier 1, min 2, max 3, type min 4, type max 5. Inserting a
        /// column before any of these shifts every later ordinal.
        /// </summary>
        public const int COL_DTB_DAYRANGETIER = 1;
        public const int COL_DTB_DAYRANGEMIN = 2;
        public const int COL_DTB_DAYRANGEMAX = 3;
        public const int COL_DTB_DAYRANGETYPEMIN = 4;
        public const int COL_DTB_DAYRANGETYPEMAX = 5;

        #endregion
        /// <summary>
        /// Balance and date columns. "DisconnectDate" is also DTB_DISCONNECTDATE.
        /// </summary>
        public const string COL_PASTDUE = "PastDue";
        public const string COL_ACCOUNTBALANCE = "AccountBalance";
        public const string COL_DUEBEFOREDATE = "DueBeforeDate";
        public const string COL_DISCONNECTDATE = "DisconnectDate";
        public const string COL_STATEMENTAMOUNTDUE = "StatementAmountDue";

        public const string COL_SERVICEORDERSTATUSID = "ServiceOrderStatusID";
        /// <summary>
        /// The generic "ID", also held by COL_SERVICEORDER_STATUS_ID.
        /// </summary>
        public const string COL_ID = "ID";

        #region Sales Tax Reporting: Locations With Location Options Column Names
        /// <summary>
        /// Report parameters with the usual prm prefix.
        /// </summary>
        public const string PRM_PHONE = "prmPhone";
        public const string PRM_FAX = "prmFax";
        #endregion

        #region Constants for Audit report
        /// <summary>
        /// Audit columns and two user-filter labels with spaces. "AuditRecords" is a table name
        /// without a tbl prefix.
        /// </summary>
        public const string COL_ENTITY = "Entity";
        public const string COL_CHANGETYPE = "ChangeType";
        public const string COL_CHANGEFIELD = "ChangeField";
        public const string COL_OLDVALUE = "OldValue";
        public const string COL_NEWVALUE = "NewValue";
        public const string COL_RELATEDTO = "RelatedTo";
        public const string COL_AUDITID = "AuditID";
        public const string LBL_WEB_USERS = "Web Users";
        public const string LBL_ALL_USERS = "All Users";
        public const string TBL_AUDITRECORDS = "AuditRecords";
        #endregion     
        /// <summary>
        /// The value "UsageAdjustment" differs from the identifier's wording.
        /// </summary>
        public const string COL_USAGEADJUSTED = "UsageAdjustment";
        /// <summary>
        /// Identifiers in mixed case whose values equal their names.
        /// </summary>
        public const string tblSession = "tblSession";
        public const string SessionDateFrom = "SessionDateFrom";
        public const string SessionDateThrough = "SessionDateThrough";



        #region Service Fee Threshold Amounts
        /// <summary>
        /// The values drop the word Calculation that the identifiers carry.
        /// </summary>
        public const string COL_SERVICEFEETHRESHOLDCALCULATIONTYPE = "ServiceFeeThresholdType";
        public const string COL_SERVICEFEETHRESHOLDCALCULATIONTYPEID = "ServiceFeeThresholdTypeID";
        #endregion

        public const string COL_REMOVESERVICE = "RemoveService";//#8867
        public const string COL_QBOCONFIGID = "QBOConfigID";

        /// <summary>
        /// An ID and a name column for one code.
        /// </summary>
        public const string COL_DRAFTSECCODEID = "DraftSECCodeID";
        public const string COL_DRAFTSECCODE = "DraftSECCode";

        /// <summary>
        /// "DECLINED/RETURNED" holds a slash. NSF's "NSF" is also COL_NSF.
        /// </summary>
        public const string RETURNED = "DECLINED/RETURNED";
        public const string NSF = "NSF";

        /// <summary>
        /// Identifiers without the usual COL_ prefix, with values equal to their names.
        /// </summary>
        public const string AverageAggregationOption = "AverageAggregationOption";
        public const string AverageAggregationOptionID = "AverageAggregationOptionID";

        public const string COL_DETAIL = "Detail";

        #region Error Label JIRNo: BG-38
        /// <summary>
        /// Label keys with the usual lbl prefix.
        /// </summary>
        public const string LBL_TYPE = "lblType";
        public const string LBL_MESSAGE = "lblMessage";
        public const string LBL_DETAIL = "lblDetail";
        #endregion
        public const string LBL_ERRORREPORT = "lblErrorReport";
        /// <summary>
        /// A menu key with an mnu prefix sits beside two action keys and an id key for the same
        /// connection. Their values equal their identifiers written in mixed case.
        /// </summary>
        public const string QUICKBOOKSONLINE = "QuickBooksOnline";

        public const string MNUSETUPQUICKBOOKSONLINE = "mnuSetupQuickBooksOnline";
        public const string CONNECTQUICKBOOKSONLINE = "ConnectQuickBooksOnline";
        public const string DISCONNECTQUICKBOOKSONLINE = "DisconnectQuickBooksOnline";
        public const string QUICKBOOKS_COMPANY_ID = "QuickBooksCompanyID";

        #region QuickInstaller

        /// <summary>
        /// The values start with "MSG_" while the identifiers start with "SPLASH_", so a search by
        /// identifier text does not find the key in message data.
        /// </summary>
        public const string SPLASH_CHECKFORUPDATES = "MSG_SPLASH_CHECKFORUPDATES";
        public const string SPLASH_LOADINGPROCESSOR = "MSG_SPLASH_LOADINGPROCESSOR";
        public const string SPLASH_UPDATECHECKERROR = "MSG_SPLASH_UPDATECHECKERROR";
        public const string SPLASH_NOUPDATE = "MSG_SPLASH_NOUPDATE";
        public const string SPLASH_ASKSKIPUPDATE = "MSG_SPLASH_ASKSKIPUPDATE";
        public const string MNUCONFIGURESOFTWAREUPDATES = "mnuConfigureSoftwareUpdates";
        #endregion

        #region ConnectPivAndCrw

        /// <summary>
        /// Upper-case keys whose values equal their identifiers.
        /// </summary>
        public const string QUICKBOOKS_ONLINE_CAPTION = "QUICKBOOKS_ONLINE_CAPTION";
        public const string QUICKBOOKS_ONLINE_NAME = "QUICKBOOKS_ONLINE_NAME";
        public const string ENTER_PIV_CARD = "ENTER_PIV_CARD";
        public const string ENTER_CREDENTIALS = "ENTER_CREDENTIALS";
        public const string SELECT_VALID_CERTIFICATE = "SELECT_VALID_CERTIFICATE";
        public const string CHOOSE_CERTIFICATE = "CHOOSE_CERTIFICATE";

        #endregion
        /// <summary>
        /// A menu key with the mnu prefix, like the menu keys above.
        /// </summary>
        public const string MNUCONFIGUREESRI = "mnuConfigureEsri";
        #endregion

        // The limit option (LimitOption CONST_VAL, 0 to 6) of the picked customers and locations,
        // under which the statement process and the bill process clear their include and print options.
        public const int RB_LIMIT_SELECTED = 2;

        /// <summary>
        /// The only constructor. Being private, it blocks both creating an instance and deriving
        /// from the class anywhere outside it, and it has no body because the class keeps no
        /// instance state.
        /// </summary>
        private Constants()
        {
        }
    }


}
