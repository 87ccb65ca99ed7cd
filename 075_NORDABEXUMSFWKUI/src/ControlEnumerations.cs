/*
 * Defines the UI layer's named constants as enums nested in one class, plus one static helper that
 * turns a label key into text through the client resources. Almost every member has an explicit
 * int value, and many enums give one value two or more names. Such aliases compare equal and
 * cannot both appear as case labels in one switch, and ToString on the shared value returns one of
 * the names without C# defining which. Enums that start at 1 have no member for 0, although 0 is
 * still each enum's default value. Values in different enums often coincide numerically, but
 * comparing them takes explicit int casts.
 */
namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Holds no fields and no instance members. Callers reach each enum as
    /// ControlEnumerations.Name, and StringResource is static, so an instance of this class gains
    /// nothing.
    /// </summary>
    public class ControlEnumerations
    {
        /// <summary>
        /// Ten members valued 1 to 10 with no gaps. Nothing here is 0, so
        /// default(AmrApplicationType), or a 0 cast in, gives an unnamed value: Enum.IsDefined
        /// reports it as false and ToString prints "0".
        /// </summary>
        public enum AmrApplicationType
        {
            EZR = 1,
            RMS = 2,
            ABB = 3,
            ANeptune = 4,
            Badger = 5,
            Connect = 6,
            MVRS = 7,
            Neptune = 8,
            Radix = 9,
            Sensus = 10
        }

        /// <summary>
        /// Values rise from 1 to 5 in declaration order. Code that compares periods with &lt; or
        /// &gt; compares these ints, so a period inserted between two existing ones needs the later
        /// numbers moved as well.
        /// </summary>
        public enum BillPeriod
        {

            Monthly = 1,
            BiMonthly = 2,
            Quarterly = 3,
            SemiAnnual = 4,
            Annual = 5
        }

        public enum BillPlanType
        {
            // Note: Don't change the enum values - it would be replicated in system 
            BudgetPlan = 1,
            /// <summary>
            /// Only 1 and 2 are named. A cast such as (BillPlanType)3 still compiles and yields an
            /// unnamed value, so a switch over this enum needs a default branch to reach it.
            /// </summary>
            LevelizedPlan = 2
        }

        /// <summary>
        /// Calculate, ReviewCalculations and Post hold 1, 2 and 3 here and also in
        /// DepositProcessAction. PostAndCreateStatement (4) and BillEditListReport (93) have no
        /// counterpart there.
        /// </summary>
        public enum BillProcessAction
        {
            Calculate = 1,
            ReviewCalculations = 2,
            Post = 3,
            PostAndCreateStatement = 4,
            /// <summary>
            /// The value jumps to 93, leaving 5 to 92 unnamed. Enum.GetValues returns these members
            /// in value order: 1, 2, 3, 4, 93.
            /// </summary>
            BillEditListReport = 93
        }

        /// <summary>
        /// The reports the bill process prints after a run, by their report type numbers: the exported
        /// bills, the process exceptions and the bill register of the calculated bills.
        /// </summary>
        public enum ReportNames
        {
            /// <summary>
            /// Enum members must be constant expressions, so each value is the int of the
            /// ReportTypeEnum member, fixed at compile time. BillProcessErrors carries ExportBill's
            /// number rather than one of its own, and casting any ReportNames to int gives back
            /// that report type number.
            /// </summary>
            BillProcessErrors = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.ExportBill,
            ExceptionReport = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.BillingException,
            BillRegisterCal = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.BillRegister
        }

        /// <summary>
        /// First, Current and Final hold 1, 2 and 3, the same numbers Phase gives First, Normal and
        /// Final. The two are separate types, so moving a value from one to the other takes an int
        /// cast.
        /// </summary>
        public enum BillStatus
        {
            First = 1,
            Current = 2,
            Final = 3
        }

        /// <summary>
        /// Budget is 1 and Actual is 2. Neither is 0, so an unassigned field of this type matches
        /// neither name.
        /// </summary>
        public enum BudgetBillOption
        {
            Budget = 1,
            Actual = 2
        }

        // Description for client side Exceptions
        // First 200 Messages are reserved for Client Validation Rules.
        // 99999 is reserved for Server Exception.

        public enum ClientExceptionName
        {
            /// <summary>
            /// This is the only negative member. Enum.GetValues sorts by unsigned magnitude, so
            /// -999, seen as 0xFFFFFC19, comes last in that array rather than first, after even the
            /// 900000-range members.
            /// </summary>
            EMPTY_STRING = -999,
            /// <summary>
            /// Many later names are also 100, among them FieldRequired, RequiredField,
            /// NotNullValue, R0100, X100, _100_Required and _7003_RequiredFieldMissing. All of them
            /// compare equal to MSG_ISEMPTY, and formatting any of them may print any of those
            /// names.
            /// </summary>
            MSG_ISEMPTY = 100,
            /// <summary>
            /// 101 is also INVALID_NUMERIC and NumericOnly further down.
            /// </summary>
            MSG_ISNUMERIC = 101,
            /// <summary>
            /// 102, 103 and 104 are reused below under other names: INVALID_INTEGER and
            /// ErRequiredInt for 102, INVALID_FLOAT for 103, and INVALID_AMOUNT and
            /// INVALID_DECIMAL_AMOUNT for 104.
            /// </summary>
            MSG_ISINTEGER = 102,
            MSG_ISFLOAT = 103,
            MSG_ISCURRENCY = 104,
            /// <summary>
            /// 105 is also INVALID_DATE_FORMAT, and 106 below is also INVALID_DECIMAL and
            /// INVALID_DECIMAL_FORMAT.
            /// </summary>
            MSG_ISDATEFORMAT = 105,
            MSG_ISDECIMAL = 106,
            /// <summary>
            /// 107 is also CE00107, ValueMustBeGreaterThanZero and
            /// INVALID_AMOUNT_GREATER_THAN_ZERO. All four are one value.
            /// </summary>
            MSG_ISGREATERTHANZERO = 107,
            /// <summary>
            /// 108 is also INVALID_MIN_LENGTH.
            /// </summary>
            MSG_ISMINIMUMLENGTH = 108,
            /// <summary>
            /// 109 has many aliases further down, including CE00109, ErMaxLen,
            /// FieldStringMaxLength, MaxLengthExceeded, StringLength, RangeExceeded,
            /// Validation_StringLengthMaximum and X109. Only one of them can serve as a case label
            /// in a switch on this enum.
            /// </summary>
            MSG_ISMAXIMUMLENGTH = 109,
            /// <summary>
            /// 110 is also INVALID_MIN_VALUE and R0110.
            /// </summary>
            MSG_ISMINIMUMVALUE = 110,
            /// <summary>
            /// 111 is also INVALID_LENGTH and InvalidLength.
            /// </summary>
            MSG_ISWITHINLENGTH = 111,
            /// <summary>
            /// 112 is also INVALID_RANGE, InvalidRange, NumericRange, RangeError and
            /// ValueOutOfRange.
            /// </summary>
            MSG_ISWITHINRANGE = 112,
            /// <summary>
            /// 113 is also FROM_DATE_IS_GREATER_THAN_TO_DATE and InvalidDateRange.
            /// </summary>
            MSG_ISTODATEGREATERTHANFROMDATE = 113,
            /// <summary>
            /// 114 is also INVALID_FORMAT, INVALID_PATTERN, X114 and _114_InvalidEmailAddress.
            /// </summary>
            MSG_ISVALIDEXPRESSIONFORMAT = 114,
            MSG_INVALIDUSER = 115,
            MSG_ISACTIVEUSER = 116,
            MSG_NOPERMISSION = 117,
            MSG_LOGINFAILED = 118,
            MSG_PWDMISMATCH = 119,
            MSG_COMPANYEXISTS = 120,
            MSG_CLOSE_CONFIRM = 121,
            MSG_LAST_COMPANY = 122,
            MSG_VALIDATION_FAIL = 123,
            MSG_BILL_CYCLE_CHANGED = 124,
            MSG_UNIQUE_TIERNO = 125,
            MSG_SERIAL_VALUE_EXISTS = 126,
            MSG_UNIQUE_ITEM = 127,
            MSG_UNIQUE_CERTIFICATE = 128,
            MSG_USER_CANNOT_DELETE_HIMSELF = 129,
            MSG_TAXCODE_MUST_HAVE_ONE_DETAIL = 130,
            MSG_CANCEL_CONFIRM = 131,
            MSG_DELETE_CONFIRM = 132,
            MSG_DATE_EARLIER_THAN_SYSDATE = 133,
            MSG_DATE_GREATER_THAN_SYSDATE = 134,
            MSG_NO_ROW_SELECTED = 135,
            MSG_PENALTY_EXISTS_FOR_DEP_CODE = 136,
            MSG_SHUTTOFF_EXISTS_FOR_DEP_CODE = 137,
            MSG_NSF_EXISTS_FOR_DEP_CODE = 138,
            MSG_LATE_INT_EXISTS_FOR_DEP_CODE = 139,
            MSG_LIEN_EXISTS_FOR_DEP_CODE = 140,
            MSG_MIN_BILLS_EXISTS_FOR_DEP_CODE = 141,
            MSG_PENALTY_EXISTS_FOR_PYMT_PLAN = 142,
            MSG_LATE_INT_EXISTS_FOR_PYMT_PLAN = 143,
            MSG_NSF_EXISTS_FOR_PYMT_PLAN = 144,
            MSG_SHUTOFF_EXISTS_FOR_PYMT_PLAN = 145,
            MSG_LIENED_EXISTS_FOR_PYMT_PLAN = 146,
            MSG_ACC_NUMBER_NOT_MAPPED = 147,
            MSG_USER_NOT_ASSOCIATED = 148,
            MSG_CANNOT_CREATE_ADMIN = 149,
            MSG_EXIT_INSTALL_CONFIRM = 150,
            MSG_METER_DOES_NOT_EXIST = 151,
            MSG_SERVICE_DOES_NOT_EXIST = 152,
            MSG_SAVE_DEPOSIT_CHARGE = 153,
            MSG_UNIQUE_TO_ANOTHER = 154,
            MSG_MAKE_OWNER_CONFIRM = 155,
            MSG_MAIL_OR_EMAIL = 156,
            MSG_NO_CODE_DEFINED = 157,
            MSG_TAX_TYPE_NOT_SELECTED = 158,
            MSG_CALC_DETAILS_NOT_SELECTED = 159,
            MSG_ATLEAST_ONE_UDC_VALUE = 160,
            MSG_VOID_CONTRACT_CONFIRM = 161,
            MSG_TEMP_PROBLEM_RETRIEVING = 162,
            MSG_TEMP_PROBLEM_SAVING = 163,
            MSG_TEMP_PROBLEM_DELETING = 164,
            MSG_IS_GREATER_THAN = 165,
            MSG_IS_DATE_FORMAT_TYPE2 = 166,
            MSG_IS_VLD_AMOUNT = 167,
            MSG_DATALOSTINSEARCH = 168,
            MSG_BRACKETMAXCONSTRAINT = 169,
            MSG_RATEFIXEDCONSTRAINT = 170,
            MSG_ATLEAST_ONE_MODEL_VALUE = 171,
            MSG_SERIALNUMBER_EMPTY = 172,
            MSG_EXIT_APP_CONFIRM = 173,
            MSG_REMOTE_CONNTECTION_FAILURE = 174,
            MSG_LOGOFF_CONFIRM = 175,
            MSG_ATLEAST_ONE_SERVICE_VALUE = 176,
            MSG_UNIQUE_UDCVALUES = 177,
            MSG_INVALID_DATEFORMAT = 178,
            MSG_ACTIVE_COMPANY_DELETE = 179,
            MSG_VALID_FEEDISTRIBUTION = 180,
            MSG_SYSTEM_ATLEAST_ONE_ADMIN = 181,
            MSG_VALID_USERNAME = 182,
            MSG_NODATAFOUND = 183,
            MSG_CANNOT_DELETE_ACTIVE_COMPANY = 184,
            MSG_INCOMPLETE_INVENTORY_DETAILS = 185,
            MSG_SERIAL_NO_EXCEEDED_MAXLENGTH = 186,
            /// <summary>
            /// This member is 187 and is distinct from MSG_DELETE_ALL_CONFIRM, which is 716. The
            /// two names differ only by the MSG_ prefix but compare unequal.
            /// </summary>
            DELETE_ALL_CONFIRM = 187,
            MSG_PAYMENT_GREATERTHAN_APPLIED = 188,
            MSG_SELECT_TRANSACTION_TYPE = 189,
            /// <summary>
            /// Numbering jumps from 189 to 199, so 190 to 198 have no name.
            /// </summary>
            MSG_MUST_DEFINE_AT_LEAST_ONE_CHALLENGE_QUESTION = 199,
            MSG_ALPHABETS = 200,
            MSG_ALPHANUMERIC = 201,
            MSG_ALPHANUMERIC_WITH_HYPHEN = 202,
            MSG_ALPHANUMERIC_WITH_SPACE = 203,
            MSG_ALPHANUMERIC_WITH_UNDERSCORE = 204,
            MSG_CREDITCARD_INVALID = 205,
            MSG_EMAIL_INVALID = 206,
            MSG_TELEPHONE_INVALID = 207,
            MSG_LOWERCASE = 208,
            MSG_CUSTOM = 209,
            MSG_INTEGER = 210,
            MSG_INTEGER_BETWEEN = 211,
            MSG_DECIMAL = 212,
            MSG_DECIMAL_BETWEEN = 213,
            MSG_PERCENTAGE = 214,
            MSG_PERCENTAGE_BETWEEN = 215,
            MSG_EQUAL = 216,
            MSG_NOT_EQUAL = 217,
            MSG_GREATER_THAN = 218,
            MSG_GREATER_THAN_OR_EQUAL = 219,
            MSG_LESS_THAN = 220,
            MSG_LESS_THAN_OR_EQUAL = 221,
            MSG_VALUE_SHOULD_BE_DATE = 222,
            MSG_COMPARISON_VALUE_REQD = 223,
            MSG_ANOTHER_EDIT_FORM_ALREADY_OPEN = 224,
            MSG_CLOSE_CHILD_FORMS = 225,
            MSG_ATLEAST_ONE_SERVICE_REQD = 226,
            MSG_ATLEAST_ONE_CONS_DETAIL_REQD = 227,
            MSG_ATLEAST_ONE_MFI_DETAIL_REQD = 228,
            MSG_ATLEAST_ONE_MIN_DETAIL_REQD = 229,
            MSG_ATLEAST_ONE_CONS_AND_MFI_REQD = 230,
            MSG_ATLEAST_ONE_CONS_AND_MIN_REQD = 231,
            MSG_INVALID_DECIMAL_FORMAT = 232,
            MSG_CUSTOMER_DOES_NOT_EXIST = 233,
            MSG_PRIMARY_ADRS_BLANK = 234,
            MSG_PRIMARY_PHONE_BLANK = 235,
            MSG_EXPIRE_MONTH_LESS_THAN_CURR_MONTH = 236,
            MSG_EXPIRE_YEAR_LESS_THAN_CURR_YEAR = 237,
            MSG_CANNOT_DELETE_PRIMARY_ADRS = 238,
            MSG_CANNOT_DELETE_PRIMARY_PHONE = 239,
            MSG_DIFFERENT_CYCLE_SELECTED = 240,
            MSG_NO_SERVICE_AVAILABLE_AT_LOCATION = 241,
            MSG_UTILITY_ALREADY_EXISTS_AT_LOCATION = 242,
            MSG_NO_RATES_AVAILABLE_FOR_SERVICE = 243,
            MSG_NEW_LOCATION_CREATED = 244,
            MSG_NEW_CUSTOMER_CREATED = 245,
            MSG_LOCATION_NO_WILL_BE_AUTOGENERATED = 246,
            MSG_ACCOUNT_NO_WILL_BE_AUTOGENERATED = 247,
            MSG_INVALID_EMAIL_ADDRESS = 248,
            MSG_CONFIRM_TEMPLATE_OVERWRITE = 249,
            MSG_CONFIRM_TEMPLATE_DELETE = 250,
            MSG_NOT_IN_VALID_CURRENCY_FORMAT = 251,
            MSG_BACKFLOW_SERIAL_NO_EMPTY = 252,
            MSG_METER_SERIAL_NO_EMPTY = 253,
            MSG_REMOTE_SERIAL_NO_EMPTY = 254,
            MSG_TRANSMITTER_SERIAL_NO_EMPTY = 255,
            MSG_DEVICE_WITH_SERIAL_NO_EXISTS = 256,
            MSG_CONFIRM_FORM_CLOSE = 257,
            MSG_CUSTOMER_DETAILS_EXISTS = 258,
            MSG_REQD_FIELDS_FOR_TEMPLATE = 259,
            MSG_INVALID_FOR_SMALLDATETIME = 260,
            MSG_CONFIRM_RATETYPE_CHANGE = 261,
            MSG_METER_BELONGS_TO_DIFF_SERVICE = 262,
            MSG_BACKFLOW_BELONGS_TO_DIFF_SERVICE = 263,
            MSG_TRANSMITTER_BELONGS_TO_DIFF_SERVICE = 264,
            MSG_REMOTE_BELONGS_TO_DIFF_SERVICE = 265,
            MSG_DEVICE_MEASURE_UNIT_NOT_LISTED = 266,
            MSG_DEVICE_APERTURE_NOT_LISTED = 267,
            MSG_INSTALL_CHANGED_OUT_METER = 268,
            MSG_INSTALL_DELETED_METER = 269,
            MSG_ISMINIMUMDIGITLENGTH = 270,
            MSG_CANNOT_DELETE_RECORD_BEING_EDITED = 271,
            MSG_CASS_SUCCESSFULLY_EXPORTED = 272,
            MSG_CASS_SUCCESSFULLY_IMPORTED = 273,
            MSG_DUPLICATE_PAYMENTS_IN_IMPORT = 274,
            MSG_CONFIRM_IMPORT_DUPLICATE_PAYMENTS = 275,
            MSG_LOCKBOX_SUCCESSFULLY_IMPORTED = 276,
            MSG_SELECT_INCLUDE_OPTION = 277,
            MSG_SELECT_PAYMENT_BATCH = 278,
            MSG_NO_RECORDS_TO_EXPORT = 279,
            MSG_PATH_DOESNOT_EXIST = 280,
            MSG_RECORDS_SUCCESSFULLY_EXPORTED = 281,
            MSG_SELECT_FILE = 282,
            MSG_FILE_DOESNOT_EXIST = 283,
            MSG_INVALID_FILE_PATH = 284,
            MSG_FOLDER_IS_READONLY = 285,
            MSG_REINSTATE_SHOULD_BE_LESS_THAN_WRITEOFF = 286,
            MSG_PERCENT_AND_BRACKET_MAX_NOT_IN_ORDER = 287,
            MSG_ATLEAST_ONE_WORKORDERTASK_REQD = 288,
            MSG_LOCATION_DOES_NOT_EXIST = 289,
            MSG_CUSTOMER_NOT_ASSOC_WITH_LOC = 290,
            MSG_REPORT_RETURNS_ZERO_RECORDS = 291,
            MSG_MODEL_NO_ALREADY_EXISTS = 292,
            MSG_NOOFLINES_MUST_BE_GREATER_THAN_ONE = 293,
            MSG_DELIMITER_CANNOT_BE_BLANK = 294,
            MSG_START_POS_CANT_BE_BLANK = 295,
            MSG_END_POS_CANT_BE_BLANK = 296,
            MSG_START_POS_MUST_BE_NUMERIC = 297,
            MSG_END_POS_MUST_BE_NUMERIC = 298,
            MSG_START_POS_CANT_BE_GREATER_THAN_END_POS = 299,
            MSG_SIZE_CANT_BE_BLANK = 300,
            MSG_SIZE_MUST_BE_NUMERIC = 301,
            MSG_CANT_HAVE_LINEBREAK_FOR_LAST_INCLD_FILE = 302,
            MSG_LINE_BREAK_MUST_BE_ONE_LESS_TO_TOTAL = 303,
            MSG_CANT_HAVE_LINEBREAK_IN_NONINCLUDED_FLD = 304,
            MSG_CONFIG_FILE_UPDATED_SUCCESSFULLY = 305,
            MSG_START_POS_SHOULD_BE_GREATER_THAN_ZERO = 306,
            MSG_END_POS_SHOULD_BE_GREATER_THAN_ZERO = 307,
            MSG_FIELD_DESC_CANT_BE_BLANK = 308,
            MSG_ATLEAST_ONE_FIELD_MUST_BE_INCLD = 309,
            MSG_FIELD_DESC_CANNOT_START_WITH_NUMBER = 310,
            MSG_FILLER_VALUE_INVALID = 311,
            MSG_APP_TYPE_CANNOT_START_WITH_NUMBER = 312,
            MSG_APP_TYPE_CANNOT_BE_BLANK = 313,
            MSG_CANT_ENTER_CONS_ADJ_WITHOUT_CONS = 314,
            MSG_WORKORDER_CREATED = 315,
            MSG_WORKORDERTASK_ALREADY_EXISTS = 316,
            MSG_REFUND_AMT_CANT_EXCEED_CREDIT_BAL = 317,
            MSG_ANOTHER_ADD_FORM_ALREADY_OPEN = 318,
            MSG_CASS_IMP_FAILED = 319,
            MSG_CONFIRM_ASSOC_COMPANY_DELETE = 320,
            MSG_ATLEAST_ONE_BILLTYPE_SHOULD_BE_SELECTED = 321,
            MSG_CUSTOMER_DOESNT_HAVE_UTILITIES = 322,
            MSG_SELECT_FILE_FORMAT = 323,
            MSG_MAX_VALUE_OF_SIZE = 324,
            MSG_MAX_VALUE_OF_START_POSN = 325,
            MSG_MAX_VALUE_OF_END_POSN = 326,
            MSG_NO_GL_ACCOUNTS_FOUND = 327,
            MSG_NO_DATA_TO_IMPORT = 328,
            MSG_SELECT_GL_LAYOUT = 329,
            MSG_CONFIRM_USER_DELETE = 330,
            MSG_USER_ASSOCIATED = 331,
            MSG_DATE_NOT_IN_POSTING_RANGE = 332,
            MSG_CREDIT_CARD_AUTHORIZATION_FAILED = 333,
            MSG_LOC_NOT_ASSOCIATED_WITH_CUSTOMER = 334,
            MSG_CREDITCARD_PROCESSING_SUSPENDED = 335,
            MSG_LOC_DOESNOT_HAVE_UTILITIES = 336,
            MSG_DISALLOWED_PAY_METHOD = 337,
            MSG_CUST_LOC_COMBI_DOES_NOT_EXIST = 338,
            MSG_SERVICES_USE_FROM_BUDGET_SERVICE = 339,
            MSG_NSF_CODE_NOT_CREATED = 340,
            MSG_CONFIRM_PYMNT_PLAN_DELETE = 341,
            MSG_CONFIRM_ALREADY_EXPORTED_GL_TRNS = 342,
            MSG_MDIFORM_CLOSE = 343,
            MSG_NO_RECORDS_MATCH_SPECIFIED_CRITERIA = 344,
            MSG_GREATER_THAN_AND_LESS_THAN = 345,
            MSG_EDIT_RECORDS_DELETED = 346,
            MSG_CREDITCARD_FAILED = 347,
            MSG_EMAIL_ADDRESS_DOES_NOT_EXISTS = 348,
            MSG_EITHER_INITIALFIXEDAMT_OR_PERCENT = 349,
            MSG_EITHER_DISCOUNTAMT_OR_PERCENT = 350,
            MSG_EITHER_FEEAMT_OR_PERCENT = 351,
            MSG_TRANDATE_SHOULD_BE_BETWEEN = 352,
            MSG_AND = 353,
            MSG_REFUND_AMOUNT_CANNOT_BE_0 = 354,
            MSG_BATCH_COULD_NOT_BE_DELETED = 355,
            MSG_CREDIT_CARD_NOT_PRESENT = 356,
            MSG_NO_RECORDS_FOUND_FOR_THIS_ROUTE = 357,
            MSG_OPEN_WORKORDER_ASSOCIATED_WITH_THIS_METER_DO_YOU_WISH_TO_DELETE_IT = 358,
            MSG_CURRENT_METER_READ_CANNOT_EXCEED_NO_OF_DIALS = 359,
            MSG_PRIOR_METER_READ_CANNOT_EXCEED_NO_OF_DIALS = 360,
            MSG_REGENERATE_THE_BILL = 361,
            MSG_DELETING_ALL_TASKS_ASSOCIATED_WITH_THE_WORKORDER = 362,
            MSG_CREATE_SELECT_PURCHASING_COMPANY = 363,
            MSG_SELECT_ATLEAST_ONE_METER_SELECTION_MODIFIER = 364,
            MSG_ZERO_BALANCE_OPEN_CREDIT = 365,
            MSG_BILLPLAN_CUSTOMER = 366,
            MSG_TIER_CHANGED = 367,
            MSG_APERTURE_CHANGED = 368,
            MSG_MFI_CHANGED = 369,
            MSG_MINADVANCETRANSACTION_NOT_LESS_THAN_TRANSACTION_DATE = 370,
            MSG_STATEMENTDUEDATE_NOT_LESS_THAN_TRANSACTION_DATE = 371,
            MSG_METER_READINGS_EXPORTED = 372,
            MSG_TRANSACTION_DATE_NOT_LESS_THAN_PAYMENT_DATE = 373,
            MSG_ADJ_TRANSACTION_DATE_NOT_LESS_THAN_TRANSACTION_DATE = 374,
            MSG_ACH_SUCCESSFULLY_EXPORTED = 375,
            MSG_ACH_NO_RECORDS_TO_EXPORT = 376,
            MSG_SAVE_BEFORE_PROCED = 377,
            MSG_CUSTLOC_CANNOT_BE_EMPTY = 378,
            MSG_SELECT_CONSUMPTION_RATE = 379,
            MSG_CREATE_CUTOMERLOC_UTILITY = 380,
            MSG_SAVE_METER_BEFORE_PROCEED = 381,
            MSG_SAVE_BACKFLOW_BEFORE_PROCEED = 382,
            MSG_CUSTOMER_NOT_BILLGROUP = 383,
            MSG_SELECT_CUSTOMERS_TO_INCLUDE = 384,
            MSG_PROCESS_DRAFT_TO_REVIEW_ACHFILE = 385,
            MSG_ADD_ATLEAST_ONE_MISCFEE = 386,
            MSG_COMPANY_CHANGE_CONFIRM = 387,
            MSG_RECORD_POSTED_OR_DELETED_ANOTHER_USER = 388,
            MSG_TODATE_CANNOT_LESS_THAN_FROMDATE = 389,
            MSG_METERSIZE_UNIQUE = 390,
            MSG_MFIUNIQUE_ITEM = 391,
            MSG_PIDUPLICATE_FOUND = 392,
            MSG_SELECT_RECORDS_TO_IMPORT = 393,
            MSG_SELECT_ATLEAST_ONE_ROUTE = 394,
            MSG_SELECT_ATLEAST_ONE_CYCLE = 395,
            MSG_DUEDATE_LESS_THAN_FINALDATE = 396,
            MSG_MODIFY_POSTED_RECORDS = 397,
            MSG_SELECT_FINALBILL_OPTION = 398,
            MSG_WORKORDER_COMPLETED_OR_DELETED_ANOTHER_USER = 399,
            MSG_ERROR_CERITIFICATION_ADDRESS = 400,
            MSG_ADD_CERT_FAILED = 401,
            MSG_FETCH_ADDRESS = 402,
            MSG_WAIT_ADDRESS = 403,
            MSG_CERT_ADDRESS = 404,
            MSG_CERT_ADDRESS_OVER = 405,
            MSG_ISSUE_DATETIME_GREATERTHAN_OR_EQUAL_TO_PROCESS_DATETIME = 406,
            MSG_COMPLETE_DATETIME_GREATERTHAN_OR_EQUAL_TO_ISSUE_DATETIME = 407,
            /// <summary>
            /// 408 has no name; the sequence runs 406, 407 and then 409.
            /// </summary>
            MSG_TOTAL_DOLLARS_SHOULD_BE_GREATER_THAN_ZERO = 409,
            MSG_NO_MISCFEE_FOR_SERVICES_PRESENT_FOR_THIS_CUSTOMER_LOCATION = 410,
            MSG_NO_EXPORTFILE_CONFIGURED = 411,
            MSG_NO_IMPORTFILE_CONFIGURED = 412,
            MSG_NO_IMPORTFILEDIR_CONFIGURED = 413,
            MSG_ADDRESS_EXPORTED = 414,
            MSG_OLDPWD_WRONG = 415,
            MSG_STATEMENTDUEDATE_CANNOT_LESSTHAN_EQUAL_TO_TRANSACTIONDATE = 416,
            MSG_METERREADINGS_IMPORTED = 417,
            MSG_STATEMENTDUEDATE_CANNOT_LESSTHAN_STATEMENTDATE = 418,
            MSG_SELECT_METERED_SERVICE = 419,
            MSG_PAYMENTPLAN_TOOLTIP_TEXT = 420,
            MSG_SERVICES_NOT_EXISTS_AT_LOCATION = 421,
            MSG_CLEAR_THIS_FORM = 424,
            MSG_PREVIEW_POSTING_REPORT = 425,
            MSG_CONTINUE_POSTING = 426,
            MSG_SELECT_DEPENDENT_SERVICE = 427,
            MSG_CLOSE_BATCH_CONFIRM = 428,
            MSG_SELECT_ONE_WORKORDER = 429,
            MSG_LOCKBOX_IMP_FAIL = 431,
            MSG_INVALID_CARD_DETAILS = 433,
            MSG_COMPANY_POSTING_INITIALDATE_VALUE = 434,
            MSG_NO_TEMPLATES_AVAILABLE = 435,
            MSG_UNIQUE_CONDITION = 436,
            MSG_CHANGEDOUT = 437,        //***** Just a display message, not for validation
            MSG_EITHER = 438,
            /// <summary>
            /// From here the numbers thin out (459, 460, 461, 462, 465 and so on). An int that
            /// falls in a gap casts to an unnamed value.
            /// </summary>
            MSG_ACH_PAYMENT_PROCESSED = 459,
            MSG_APPLICATION_FATAL_ERROR = 460,
            MSG_APPLICATION_NOT_LICENSED = 461,
            MSG_APPLICATION_LICENSE_EXPIRED = 462,
            MSG_APPLICATION_SERVER_ERROR = 465,
            MSG_APPLICATION_UNKNOWN_ERROR = 466,
            MSG_LOCATION_LICENSE_LIMIT = 467,
            MSG_REPORT_MISSING = 481,
            MSG_CONVFEE_CANNOT_GREATER_THAN_MAXAMOUNT = 491,
            MSG_NO_PRINTER_INSTALLED = 517,
            MSG_ACCOUNTNO_SHOULDBE_NONZERO = 560,
            MSG_LOCATIONNO_SHOULDBE_NONZERO = 561,
            MSG_ATLEAST_ONE_BALANCETYPE_SHOULD_BE_SELECTED = 573,
            MSG_ASOF_DATE_BEFORE_BEGIN_DATE = 574,
            MSG_SERIAL_NO_QUANTITY = 591,
            MSG_MIN_QUANTITY = 592,
            MSG_INVALID_QUANTITY_TITLE = 593,
            MSG_VALID_SERIAL_NO = 594,
            MSG_UNPOSTEDFINALBILL_EXISTS = 602,
            MSG_NOCOMMUNITY_ASSOCIATION = 638,
            MSG_SELECT_ATLEAST_ONE_COMMUNITY = 647,
            MSG_ADMIN_EXISTS = 655,
            MSG_LICENSELIMIT_WARNING = 661,
            MSG_CONFIRM_PROCESS_ACTIVE_COMPANY = 662,
            MSG_ERROR_SHOWING_REPORT = 677,
            MSG_NO_DATA_TO_REPORT_ON = 678,
            MSG_CYCLEPERIOD_DOES_NOT_EXIST = 679,
            MSG_CYCLEPERIOD_BILL_DATE_DONT_MATCH = 680,
            MSG_CYCLEPERIOD_STATEMENT_DATE_DONT_MATCH = 681,
            MSG_REPORT_DATA_EXPORTED = 713,
            MSG_CYCLEPERIOD_OUTSIDE_BILLPERIOD_PROMPT = 714,
            MSG_DO_NOT_ACCEPT_PAYMENTS = 715,
            MSG_DELETE_ALL_CONFIRM = 716,
            MSG_SELECT_AT_LEAST_ONE_EXCEPTION_TYPE = 717,
            MSG_EMAIL_COMMUNITY_USER_LOGIN = 718,
            MSG_OPEN_FILE_NOW = 719,
            MSG_NO_MRTK_TEMPLATES_DEFINED = 720,
            MSG_MRTK_ADDRESS_UPDATE_COMPLETE = 721,
            MSG_MRTK_DPV_WARNING = 722,
            MSG_CUSTOM_FIELD_VALUE_INVALID = 723,
            MSG_TOTAL_CHARGES_CALCULATION_INVALID = 724,
            MSG_MRTK_NO_ERRORS = 725,
            MSG_SELECT_BACKFLOWS_TO_INCLUDE = 726,
            MSG_MODEL_CHANGE_WARNING = 728,
            MSG_MAXDAYSWITHINRANGE = 730,
            MSG_MINDAYSWITHINRANGE = 731,
            MSG_CANNOT_BE_EMPTY = 800,
            /// <summary>
            /// 1000 and 1001 are declared before 760 and 1200. Declaration order does not set
            /// values, so Enum.GetValues still lists 760 before 800, 1000 and 1001.
            /// </summary>
            MSG_CONFIRM_CLOSE_WITH_SAVE = 1000,
            MSG_CONFIRM_CLOSE_WITH_ERROR = 1001,
            MSG_MESSAGE_TEMPLATE_REQUIRED = 760,
            MSG_RATE_CODE_CHANGED = 1200,
            MSG_NONZERO = 1500,
            MSG_CANNOT_DOWNLOAD_CUSTOMREPORTS = 1501,

            #region Import Messages 2000 - 2099 Reserved

            /// <summary>
            /// #region lines only fold source and set no values, so every number in this block is
            /// the one written beside its name.
            /// </summary>
            MSG_IMPORTERRORTYPE_DATAINDEXMISMATCH = 2000,
            MSG_IMPORTERRORTYPE_DUPLICATEPAYMENT = 2001,
            MSG_IMPORTERRORTYPE_DUPLICATERECORD = 2002,
            MSG_IMPORTERRORTYPE_FIELDSMISMATCH = 2003,
            MSG_IMPORTERRORTYPE_INVALIDFORMAT = 2004,
            MSG_IMPORTERRORTYPE_INVALIDPAYMENTACCOUNT = 2005,
            MSG_IMPORTERRORTYPE_INVALIDPAYMENTLOCATION = 2006,
            MSG_IMPORTERRORTYPE_INVALIDTRAILERDATA = 2007,
            MSG_IMPORTERRORTYPE_MISSINGCOMPANYID = 2008,
            MSG_IMPORTERRORTYPE_NOTLOGINCOMPANY = 2009,
            MSG_IMPORTERRORTYPE_OUTOFBALANCE = 2010,
            MSG_IMPORTERRORTYPE_TRAILERMISSING = 2011,
            MSG_IMPORTERRORTYPE_BADDEBTCUSTOMER = 2012,
            /// <summary>
            /// This member takes 290 rather than a 2000-range number. It therefore equals
            /// MSG_CUSTOMER_NOT_ASSOC_WITH_LOC and CE00290, and all three compare equal.
            /// </summary>
            MSG_IMPORTERRORTYPE_CUSTOMERLOCATIONNOTEXISTS = 290,
            MSG_IMPORTERRORTYPE_CASHONLY = 2013,
            /// <summary>
            /// This member is 337, equal to MSG_DISALLOWED_PAY_METHOD and CE00337.
            /// </summary>
            MSG_IMPORTERRORTYPE_DISALLOWEDPAYMETHOD = 337,
            /// <summary>
            /// This member is 715, equal to MSG_DO_NOT_ACCEPT_PAYMENTS and CE00715.
            /// </summary>
            MSG_IMPORTERRORTYPE_DONOTACCEPTPAYMENTS = 715,
            MSG_IMPORTERRORTYPE_OVERPAYFINALACCOUNT = 2014,
            MSG_IMPORTERRORTYPE_ISONSHUTOFF = 2015,
            MSG_IMPORTERRORTYPE_EXISTINGINTEREST = 2016,
            MSG_IMPORTERRORTYPE_NOPAYMENTS = 2017,

            /// <summary>
            /// 2018 has no name. NOPAYMENTS is 2017, and this member is 2019, which CE02019 below
            /// also names.
            /// </summary>
            MSG_IMPORTERRORTYPE_MISSINGPAYMETHOD = 2019,

            /// <summary>
            /// 2027 sits above the 2020 to 2026 batch members in value but comes before them in the
            /// source.
            /// </summary>
            MSG_IMPORTERRORTYPE_ISSQLEXCEPTION = 2027,

            // The Batch Estimated Amount and Count messages are extra messages
            // to be appended to the Review Batch form to let the user know if
            // the Estimated Amount and Estimated Count don't agree with what
            // the Import processing corrected them to. For example, if in the
            // original Review Batch form, if the Estimated Amount is $3,000
            // and the sum of the Total Amount column is $2,900, then the
            // MSG_BATCH_ESTIMATED_AMOUNT_OFF message will be appended.
            MSG_BATCH_ESTIMATED_AMOUNT_OFF = 2020,
            MSG_BATCH_ESTIMATED_COUNT_OFF = 2021,
            MSG_WANT_TO_CONTINUE = 2022,
            MSG_IMPORTED_ONE_RECORD = 2023,
            MSG_IMPORTED_RECORDS = 2024,
            MSG_IMPORT_FINISHED = 2025,
            MSG_GO_BACK_CONFIRM = 2026,

            #endregion Import Messages 2000 - 2099

            #region Quick Search Messages 2030 - 2049 Reserved

            /// <summary>
            /// 2031 and 2032 are also CLIENT_2031_FIELD_LENGTH_GT_ZERO and CLIENT_2032_MAX_LENGTH
            /// further down, so each client name is one value with the search message here.
            /// </summary>
            MSG_SEARCH_RESULT_FOUND = 2031,
            MSG_SEARCH_RESULTS_FOUND_FORMAT = 2032,
            MSG_SEARCH_RESULTS_IN_SECOND = 2033,
            MSG_SEARCH_RESULTS_IN_SECONDS_FORMAT = 2034,
            MSG_SEARCH_READY = 2035,
            MSG_SEARCH_DISPLAY_X_OF_Y = 2036,

            #endregion Quick Search Messages 2030 - 2049

            #region Backflow Inventory Messages 2060 - 2069 Reserved

            /// <summary>
            /// 2060 and 2061 are the only two members in this span.
            /// </summary>
            MSG_BACKFLOW_NO_DEVICE = 2060,
            MSG_BACKFLOW_DEVICE_IN_USE = 2061,

            #endregion Backflow Inventory Messages 2060 - 2069

            #region Payment Wizard Messages 2100 - 2199 Reserved

            /// <summary>
            /// 2100 to 2120 run without gaps. The numbering continues at 2121 to 2123 a few lines
            /// down, after the 2221 block.
            /// </summary>
            MSG_UNSAVED_CHANGES_IN_FORM = 2100,

            MSG_PULL_BILL_GROUP_CUSTOMER_PAYMENT_FORMAT = 2101,
            MSG_INVALID_SERVICE_BALANCE_APPLICATION = 2102,
            MSG_DELETE_CONFIRM_FORMAT = 2103,
            MSG_SELECTED_BATCH_NOT_CASH_NOR_CHECKS = 2104,
            MSG_SELECTED_BATCH_NOT_CHECKS = 2105,
            MSG_SELECTED_BATCH_NO_PAY_METHODS = 2106,

            MSG_INVALID_DIRECTORY_NAME = 2107,
            MSG_INVALID_FILE_NAME = 2108,
            MSG_PROCESSED_ONE_RECORD = 2109,
            MSG_PROCESSED_RECORDS = 2110,
            MSG_PROCESS_FINISHED = 2111,
            MSG_FILE_CONTENTS_EMPTY = 2112,
            MSG_RESET_PRENOTIFICATION_FINISHED = 2113,
            MSG_RESETTING_PRENOTIFICATION = 2114,
            MSG_IO_FILE_ERROR_FORMAT = 2115,
            MSG_CHOOSE_DIFFERENT_FILE_LOCATION = 2116,
            MSG_BILLGROUP_CANNOT_BE_EMPTY = 2117,
            MSG_VALIDATECHECKRESULT_ERROR = 2118,
            MSG_VALIDATECHECKRESULT_NOTENABLED = 2119,
            MSG_VALIDATECHECKRESULT_EMPTYPAYMENT = 2120,


            /// <summary>
            /// These eight hold 2221 to 2228 even though they sit inside the 2100 to 2199 region.
            /// Nothing checks the region text against the values.
            /// </summary>
            MSG_NOCUSTOMFIELDMASTER = 2221,
            MSG_VALUEUSED = 2222,
            MSG_GROUPUSED = 2223,
            MSG_FIELDUSED = 2224,
            MSG_FIELDBLANK = 2225,
            MSG_LENGTH = 2226,
            MSG_VALIDATIONFAIL = 2227,
            MSG_CUSTOMFIELDSREQUIRED = 2228,

            //Wiring charges
            MSG_SELECTED_BATCH_NOT_CREDIT_CARD = 2121,
            /// <summary>
            /// 2122 and 2123 carry on from 2121 on the line above and from the 2120 before the 2221
            /// block.
            /// </summary>
            MSG_SELECTED_BATCH_NOT_DRAFTS = 2122,
            MSG_VALIDATECHECKRESULT_EMPTYENDORSEMENT = 2123,

            #endregion Payment Wizard Messages 2100 - 2199

            #region Customer Location Definition Messages 2125-2149

            /// <summary>
            /// The block begins at 2126; 2125 has no name. 2126 to 2129 lie inside the payment
            /// wizard's numeric span but match none of its values.
            /// </summary>
            MSG_CONTEXT_IS_REQUIRED = 2126,
            MSG_DELIMITER_IS_REQUIRED = 2127,
            MSG_DUPLICATEPRODUCTCODE = 2128,
            MSG_DUPLICATEREVENUECLASS_SERVICE = 2129,

            #endregion Customer Location Definition Messages 2125-2149

            #region Data Base Configuration Messages 2300-2399

            /// <summary>
            /// These are the only two members from 2300 up to 3099.
            /// </summary>
            MSG_INVALIDDATABASECONFIG = 2300,
            MSG_DATABASECONNECTIONSUCCESS = 2301,

            #endregion Data Base Configuration Messages 2300-2399

            #region Payment Method Gateway Configuration 3000-3199 Reserved

            #region Payment Gateway Transaction Result Messages

            /// <summary>
            /// The nested region holds 3100 to 3104, and the enclosing region's members carry on at
            /// 3105 without a break.
            /// </summary>
            MSG_PAYMENTGATEWAYRESULT_DECLINED = 3100,
            MSG_PAYMENTGATEWAYRESULT_INCOMPLETE = 3101,
            MSG_PAYMENTGATEWAYRESULT_AUTHORIZATIONFAILURE = 3102,
            MSG_PAYMENTGATEWAYRESULT_USERCANCELED = 3103,
            MSG_PAYMENTGATEWAY_CANCEL_CONFIRM = 3104,

            #endregion Payment Gateway Transaction Result Messages

            MSG_INVALIDHTTPSFORMAT = 3105,
            MSG_RELAYSERVER_CANNOTCONNECT = 3106,
            MSG_RELAYSERVER_CLEARCLIENTCREDENTIALS = 3107,
            MSG_PAYMENTTOKEN_DELETETOKENFIRST = 3108,
            MSG_CUSTOMERPAYMENTGATEWAY_UNDEFINED = 3109,
            MSG_CUSTOMERPAYMENTGATEWAY_UNSUPPORTED = 3110,
            MSG_CREDITCARDRECURRINGPAYMENTS_COMPLETE = 3111,
            MSG_PAYMENTGATEWAY_INVALIDSETTINGS = 3112,
            MSG_SELECTALL_TOOMANY_FORMAT = 3113,
            MSG_PAYMENTGATEWAY_CARD_PRESENT_EMPTY = 3114,
            MSG_PAYMENTGATEWAY_CARD_NOT_PRESENT_EMPTY = 3115,
            MSG_ECHECK_AUTHORIZE_SUCCESS_FORMAT = 3116,
            MSG_HAS_AUTHORIZED_PAYMENTS_WARNING = 3117,
            MSG_HAS_AUTHORIZED_PAYMENTS = 3118,
            MSG_LOCAL_WEBSERVER_NOT_RUNNING = 3119,
            MSG_GATEWAY_RESPONSE_PARSE_ERROR = 3120,
            MSG_HOSTED_PAYMENT_FORM_NOT_CREATED = 3121,
            MSG_PAYMENTGATEWAYRESULT_TIMEOUT = 3122,
            MSG_PAYMENTGATEWAYRESULT_DUPLICATE = 3123,
            MSG_PAYMENTGATEWAY_HASASSOCIATIONS_FORMAT = 3124,
            MSG_ERROR_SAVING_GLCODE = 3125,
            MSG_CANNOT_ADD_ENTRY_RULE_NO_ACCOUNTS = 3126,
            MSG_ERROR_PROCESSING_THE_REQUESTED_ACTION = 3127,

            /// <summary>
            /// 3128 and 3129 are unnamed; numbering resumes at 3130.
            /// </summary>
            MSG_RELAYSERVER_CONNECTION_SUCCESS = 3130,
            MSG_RELAYSERVER_CLIENT_CONNECT_FAILED = 3131,
            MSG_PAYMENT_TEST_SUCCESS = 3132,
            MSG_PAYMENT_TEST_FAIL = 3133,
            MSG_CREDITCARD_AUTHORIZE_SUCCESS_FORMAT = 3134,
            MSG_LIVEMODE_ENSURE = 3135,

            MSG_COMPANYRELAYCLIENTCREDENTIALS_NOTSETUP = 3136,
            MSG_COMPANYGATEWAY_NOTSETUP = 3137,
            MSG_TESTWEBPOST_ENSURE = 3138,


            /// <summary>
            /// 3139 and 3140 close the gateway block, and 3141 to 3199 are unnamed.
            /// </summary>
            MSG_OVERPAYMENT_NOT_ALLOWED = 3139,
            MSG_NONCASHTENDERED_GREATERTHAN_PAYMENTAMOUNT = 3140,


            #endregion Payment Method Gateway Configuration 3000-3199

            #region Setup Messages 3200-3499 Reserved

            /// <summary>
            /// This group holds 3200 to 3202 and 3250 to 3251; the numbers between them are
            /// unnamed.
            /// </summary>
            MSG_IS_REQUIRED_FIELD = 3200,
            MSG_PHONE_NUMBER_NO_RESULTS = 3201,
            MSG_PHONE_NOTE_REQUIRED = 3202,

            MSG_RECURRING_AMOUNT_REQUIRED = 3250,
            MSG_RECURRING_SERVICES_REQUIRED = 3251,

            #endregion Setup Messages 3200-3499

            #region Control Panel Messages 3500-3599 Reserved

            /// <summary>
            /// These two are 3500 and 3501, and the AMR group below is 3600 to 3604.
            /// </summary>
            MSG_UNSAVED_CHANGES_OPEN_NEW_CONTROL_PANEL = 3500,
            MSG_OPEN_IN_EXISTING_CONTROL_PANEL = 3501,

            #endregion Control Panel Messages 3500-3599

            #region Other AMR 3600 - 3699 Reserved

            MSG_TESTKITNOTCALIBRATED = 3600,
            MSG_CERTIFICATEEXPIRED = 3601,
            MSG_LOCALWEBHOST_ERROR = 3602,
            MSG_LOCALWEBHOST_ALREADY_REGISTERED = 3603,
            MSG_LOCALWEBHOST_VERIFYREGISTRATION_FAILED = 3604,

            #endregion Other AMR 3600 - 3699


            #region Security Settings 3700 - 3799 Reserved

            /// <summary>
            /// 3700, 3701, 3703, 3704, 3705, 3708 and 3711 are named again further down as
            /// _3700_PasswordConfirmRequired and the rest. Each of those equals the member here.
            /// </summary>
            MSG_PASSWORD_CONFIRM = 3700,
            MSG_PASSWORD_CONFIRM_MISMATCH = 3701,
            MSG_SECURITY_SETTINGS_SAVED = 3702,
            MSG_PASSWORD_REQUIREMIXEDCASE = 3703,
            MSG_PASSWORD_REQUIRENUMBER = 3704,
            MSG_PASSWORD_REQUIRESPECIAL = 3705,
            MSG_ROLENAME_UNIQUE = 3706,
            MSG_ACTIVEDIRECTORY_VALIDATIONFAILED = 3707,
            MSG_USERID_UNIQUE = 3708,

            MSG_REQUIRE_PASSWORD_CHANGE = 3709,
            MSG_USERID_LOCKEDOUT = 3710,
            MSG_PASSWORD_REPEATED = 3711,

            MSG_PASSWORD_DAYS_TO_CHANGE_FORMAT = 3712,
            MSG_PASSWORD_ONE_DAY_TO_CHANGE = 3713,
            MSG_PASSWORD_EXPIRES_TODAY = 3714,
            /// <summary>
            /// 3715 is skipped, so this member is 3716.
            /// </summary>
            MSG_PASSWORD_VALIDATE_ERROR = 3716,
            MSG_ADD_SERVICES = 3717,
            MSG_NO_PRIMARY_PHONE = 3718,
            /// <summary>
            /// 3740 to 3742 are declared before 3719, 3750 and 3799, so source order and value
            /// order differ here.
            /// </summary>
            MSG_ASSIGNED_USERS_REQUIRED = 3740,
            MSG_PAYMENT_METHODS_REQUIRED = 3741,
            MSG_BATCH_DATE_CHANGED = 3742,
            MSG_UNPOSTED_SHUTOFF_TRANSACTIONS = 3719,
            MSG_CODE_MUST_BE_UNIQUE = 3750,
            MSG_CANNOT_OVERPAY_INACTIVE_SERVICE = 3799,

            #endregion Security Settings 3700 - 3799

            #region User Messages 3800 - 3899 Reserved

            /// <summary>
            /// 3800 to 3816 run without gaps. 3803, 3804 and 3810 are reused below by
            /// _3803_EffectiveDateCannotBeAfterExpirationDate, _3804_AtLeastOneDayMustBeAssigned
            /// and _3810_EntryWasLessThanMinimum.
            /// </summary>
            MSG_MENU_SHOWTEXTORIMAGE = 3800,
            MSG_MENU_NOSTANDARDITEMS = 3801,
            MSG_EVENT_NOASSIGNEDDAY = 3802,
            MSG_EVENT_EXPIRATIONBEFOREEFFECTIVE = 3803,
            MSG_EVENT_WEEKLYREQUIREDAY = 3804,
            MSG_CANNOT_VIEW_SECURE_DOCUMENTS = 3805,
            MSG_FILE_NOT_FOUND = 3806,
            MSG_AUTOUPDATECHANGED = 3807,
            MSG_REPORT_CREATE_EMAIL_FAILED = 3808,
            MSG_REPORT_ALREADY_IN_PROGRESS = 3809,
            MSG_CUSTOMER_HAS_FINAL_STATUS_CONTRACT = 3810,

            MSG_ADDRESSLINE2REQUIRED = 3811,
            MSG_ADDRESSLINE3REQUIRED = 3812,
            MSG_ADDRESSLINE4REQUIRED = 3813,
            MSG_STATEREQUIRED = 3814,
            MSG_COUNTYREQUIRED = 3815,
            MSG_DELETE_CONFIRM_REMOVE_ASSOC = 3816,

            #endregion User Messages 3800 - 3899

            #region Meter 3840 - 3849 Reserved

            /// <summary>
            /// 3841 and 3842 also lie within 3800 to 3899 but above 3816, the highest User Messages
            /// value, so no value is shared.
            /// </summary>
            MSG_READ_MEASUREMENT_TYPE_DUPLICATED = 3841,
            MSG_BLANK = 3842,

            #endregion Meter 3840 - 3849

            #region Various Payment Transaction Messages

            MSG_PAYMENT_TOKEN_COULD_NOT_BE_CREATED = 3994,
            /// <summary>
            /// Some members from here on drop the MSG_ prefix. VoidTransaction is 4009, while
            /// VoidTransactionInformation far below is 900706, so the two are distinct.
            /// </summary>
            VoidTransaction = 4009,
            MSG_IMPORT_CONFIRM_FORMAT = 4010,
            MSG_EXPORT_REPORT_DATA = 4011,
            CreditReviewProviderNotConfigured = 4015,
            CreditReviewProviderCannotExport = 4016,
            InactiveRegisterUtilizationMessage = 4017,
            ChangeReadTypeConfirmationMessage = 4018,

            WebView2ErrorMessage = 4019,
            WebView2ErrorDetail = 4020,

            #endregion Various Payment Transaction Messages

            #region Payment Method Wizard 5000 - 5019 Reserved

            /// <summary>
            /// 5000 to 5003 here and 5010 to 5011 below fall in overlapping region spans but share
            /// no value.
            /// </summary>
            MSG_PAYMENT_NOT_ALLOWED = 5000,
            MSG_ACCEPT_NO_PAYMENTS = 5001,
            MSG_ACCEPT_NO_CHECKS = 5002,
            MSG_NOPAYMENT_DELETE_TOKEN = 5003,

            #endregion Payment Method Wizard 5000 - 5019

            #region AutoPay Confirm 5010 - 5029

            MSG_CHANGE_AUTOPAY_TITLE = 5010,
            MSG_REMOVE_AUTOPAY_TITLE = 5011,

            #endregion AutoPay Confirm 5010 - 5029


            #region UnBilled Consumption 8000 - 8019

            /// <summary>
            /// 8000 to 8002, with 8020 following outside the region.
            /// </summary>
            MSG_DELETE_UNBILLED_USAGE = 8000,
            MSG_DELETE_UNBILLED_USAGE_SUCCESS = 8001,
            MSG_DELETEALL_UNBILLED_USAGE = 8002,

            #endregion

            MSG_NO_WHITESPACE = 8020,

            #region Misc Fees 9000 - 9019

            // The High Value (Add/Edit) misc fee checking occurs before saving in the Calc Details Grid Control.
            // The High Total RG/NR misc fee checking occurs after adding/editing/deleting in the MassAdd/Import forms.                       
            MSG_MAX_VALUE_MISC_FEE_DETAILS = 9000,
            /// <summary>
            /// 9001 and 9002 follow 9000. The permission, posting and drafts messages below
            /// continue at 9003 to 9007.
            /// </summary>
            MSG_ISPOSITIVE = 9001,
            MSG_MAX_TOTAL_MISC_FEE_DETAILS = 9002,

            #endregion Misc Fees 9000 - 9019

            #region Permission Based Messages

            MSG_DELETE_PERMISSIONS = 9003,

            #endregion Permission Based Messages

            #region Early Payment Discount Posting

            /// <summary>
            /// 9004 is also CE09004 and _9004.
            /// </summary>
            MSG_UNPOSTED_PAYMENTS_WITH_INTEREST = 9004,

            #endregion Early Payment Discount Posting

            #region BillingPrint Drafts

            MSG_CLEAR_ALL_UNBILLED_WARNING = 9005,
            MSG_CHECKBOX_CLEAR_ALL_UNBILLED_WARNING = 9006,

            #endregion

            #region Posting

            MSG_NOTHING_TO_POST = 9007,
            /// <summary>
            /// Numbering jumps from 9007 to the five-digit 90002. 90002, 90003 and 90004 are the
            /// same numbers as ServerExceptionName's DataHasBeenModifiedByAnotherUser,
            /// DataHasBeenDeletedByAnotherUser and DataNotFound, but the types differ, so comparing
            /// them needs int casts.
            /// </summary>
            MSG_RECORD_EDITED_OR_DELETED = 90002,
            MSG_RECORD_DELETED = 90003,
            MSG_POSTING_DATERANGE_CHANGE = 90004,
            #endregion Posting

            #region Communications 90005 - 90020 Reserved

            /// <summary>
            /// 90005 to 90015 coincide numerically with ServerExceptionName's 90005 to 90015. For
            /// example, 90010 is MSG_N_EMAILS_SENT_FAILED here and UniquenessViolatedForCompany
            /// there.
            /// </summary>
            MSG_ATTEMPT_TO_SEND_N_EMAILS = 90005,
            MSG_SENT_N_EMAILS = 90006,
            MSG_REPORT_FOR_N_FAILURES = 90007,

            MSG_DELETE_TRANS_FROM_POSTING = 90008,
            MSG_WILL_NOT_DELETE_REFUND_TRANS = 90009,
            MSG_N_EMAILS_SENT_FAILED = 90010,

            MSG_N_ROBOCALLS_SENT_FAILED = 90011,
            MSG_N_TEXTS_SENT_FAILED = 90012,
            MSG_N_COMMS_SENT_FAILED = 90013,
            MSG_ATTEMPT_TO_SEND_N_COMMUNICATIONS = 90014,
            MSG_MUST_SELECT_COMMUNCIATION_TYPE = 90015,

            #endregion Communications 90005 - 90020 Reserved

            #region Software Updates Messages

            /// <summary>
            /// 9010 and, below, 9011 sit among the five-digit members but are four-digit values.
            /// </summary>
            MSG_DATABASE_SIZE_WARNING = 9010,

            // Control Panel
            MSG_APPLICATION_TLS_SUPPORT = 90051,

            #endregion Software Updates Messages

            #region AMS Messages

            /// <summary>
            /// These are 90030 and 90039. The diagnostics block below takes 90032 and 90033, and
            /// the robocall and text members take 90035 and 90036.
            /// </summary>
            MSG_USER_LICENSE_LIMIT = 90030,
            MSG_REGISTER_READ_INVALID_CHECK_DIALS_DECIMALS = 90039,
            // Control Panel
            MSG_FIELDSERVICETECHSNOTALLOWED = 90040,
            MSG_FIELD_SERVICE_TECH_LICENSE_LIMIT = 90041,

            #endregion AMS Messages

            #region AMS Diagnostics 90031 - 90050 Messages                            

            //***** Try to group the values to be the same order as the Error Codes
            //***** in InstallLocator

            // Basic Failure
            MSG_AMS_TEST_FAILURE = 90033,

            /// <summary>
            /// These are six-digit values: the digits of MSG_AMS_TEST_FAILURE's 90033 followed by 0
            /// and 1. They clash with no five-digit member, and the names added at the end of the
            /// enum go on from 900332.
            /// </summary>
            MSG_AMS_TEST_FAILURE_1 = 900330,
            MSG_AMS_TEST_FAILURE_2 = 900331,

            /// <summary>
            /// 90032 is declared after 90033 and its two six-digit relatives; the values stand as
            /// written.
            /// </summary>
            MSG_AMS_PROCESS_ERRORS = 90032,

            #endregion

            MSG_MAX_TOTAL_INSTALL_AMOUNT = 9011,

            #region Meter / Backflow errors

            /// <summary>
            /// 90036 is declared before 90035.
            /// </summary>
            MSG_ATTEMPT_TO_SEND_N_ROBOCALLS = 90036,
            MSG_ATTEMPT_TO_SEND_N_TEXTMESSAGES = 90035,

            #endregion

            #region Meter Change Out

            /// <summary>
            /// 90050 lies below 90051, the TLS support member above.
            /// </summary>
            MSG_INVALID_EFFECTIVE_DATE = 90050,

            #endregion

            #region Pre-Validations 3301 Messages

            /// <summary>
            /// 3301 stands alone between the 3200s and 3500s.
            /// </summary>
            MSG_NUMERIC_WITH_HYPHEN = 3301,

            #endregion Pre-Validations 3301 Messages

            MSG_COMMS_ON_SEND = 90073,

            MSG_SSNORDLNO_DETAILS_EXISTS = 90095,

            MSG_MANDATORY_COMMPREF = 90100,

            MSG_GATEWAY_REC_IMPORT_ERROR = 90101,

            MSG_GATEWAY_REC_IMPORT_DUPLICATE_AUTH = 90102,

            /// <summary>
            /// 90103 to 90107 carry no MSG_ prefix, but they are ordinary members of this enum and
            /// format under these names.
            /// </summary>
            FileImportNoRecordsFound = 90103,

            FileImportInvalidRecords = 90104,

            FileImportFileReadingError = 90105,

            FileImportExcessiveInvalidRecords = 90106,

            FileImportProceed = 90107,

            /// <summary>
            /// 90108 and 90109 are also Message90108 and Message90109 below. 90113 and 90114
            /// likewise have Message90113 and Message90114.
            /// </summary>
            MergeFieldInvalidForCommActivity = 90108,

            InvalidEditsForMergeFieldUsedByCommActivity = 90109,

            QuickBooksCompanyID = 90110,

            SystemRequirementsNoAdditionalRecommendations = 90111,

            SystemRequirementsFetchError = 90112,

            /// <summary>
            /// 900023 has the same number and name as
            /// ServerExceptionName.RecurringPaymentDataHasBeenModifiedByAnotherUser. Sharing a name
            /// does not make the two types interchangeable.
            /// </summary>
            RecurringPaymentDataHasBeenModifiedByAnotherUser = 900023,

            MSG_MESSAGE_BODY_REQUIRED = 90113,
            MSG_SUBJECT_TEXT_REQUIRED = 90114,

            #region Credit Transfer Messages

            // BalanceApplication - to be used for account to account transfer screen
            // TransactionBalanceApplication
            // SelectAccountsToApplyTo
            MSG_INVALID_TRAN_BALANCE_APPLICATION = 90115,

            #endregion

            MSG_NO_MANUAL_DEPOSIT_OVERPAY = 90116,

            MSG_MUST_BE_VALID_URI = 90117,

            MSG_METER_MODEL_REQUIRE_REGISTER = 90118,

            MSG_SELECT_MINIMUM = 90119,

            MSG_CREDIT_IS_FROZE = 90120,

            MSG_WARNWAITINGSERVICESREMOVED = 90121,

            MSG_N_UDCS_ADDED_FAILED = 90122,

            MSG_SELECT_SERVICES_TO_APPLY_TO = 90123,

            MSG_PAYMENT_ARRANGEMENTS_REPORT_FAILED_TO_LOAD = 90124,

            MSG_PLEASE_SELECT_AT_LEAST_ONE_ITEM = 90125,

            /// <summary>
            /// 90126 is unnamed; the sequence goes 90125 and then 90127.
            /// </summary>
            MSG_DELETE_RECURRING_AUTOPAY_CCARD = 90127,

            MSG_FAIL_TO_OPEN_FILE = 90128,

            SoftwareUpdates_AutomaticUpdates_ValidationMessage_NotScheduledDateIsFuture = 90129,

            SoftwareUpdates_AutomaticUpdates_ValidationMessage_NotScheduledDateIsWithinDayRange = 90130,

            /// <summary>
            /// 90195 is well past 90130, and 90131 to 90194 have no name.
            /// </summary>
            MSG_SSNORDLNO_DETAILS_ACP_EXISTS = 90195,

            // Names the view models, SDK client and WCF clients give their messages. A name that repeats
            // a message above takes its value; a number in the name is the message number.
            ALPHA128_NO_SPACE_PATTERN = 20000,
            /// <summary>
            /// The new values in this block rise in declaration order from 20000 to 20145. Members
            /// that reuse an existing value are skipped; for example, ALPHA16_PATTERN is 20001 and
            /// AlphabeticOnly is 20005.
            /// </summary>
            ALPHA16_PATTERN = 20001,
            ALPHA32_PATTERN = 20002,
            ALPHA50_PATTERN = 20003,
            ALPHA64_PATTERN = 20004,
            AlphabeticOnly = 20005,
            AppliedAmountCanNotBeNegativeMessage = 20006,
            AppliedAmountMustBeLessThanCurrentDue = 20007,
            BadAccountNumber = 20008,
            BadLocationNumber = 20009,
            /// <summary>
            /// The CE names carry existing numbers. CE00107 is 107, like MSG_ISGREATERTHANZERO, and
            /// CE02001 is 2001, like MSG_IMPORTERRORTYPE_DUPLICATEPAYMENT, so each compares equal
            /// to its counterpart.
            /// </summary>
            CE00107 = 107,
            CE00109 = MSG_ISMAXIMUMLENGTH,
            CE00290 = 290,
            CE00337 = 337,
            CE00715 = 715,
            CE00800 = 800,
            CE02001 = 2001,
            CE02005 = 2005,
            CE02006 = 2006,
            CE02012 = 2012,
            CE02013 = 2013,
            CE02014 = 2014,
            CE02015 = 2015,
            CE02017 = 2017,
            CE02019 = 2019,
            CE09004 = 9004,
            /// <summary>
            /// 2031 and 2032 equal MSG_SEARCH_RESULT_FOUND and MSG_SEARCH_RESULTS_FOUND_FORMAT.
            /// 2038 matches no other member.
            /// </summary>
            CLIENT_2031_FIELD_LENGTH_GT_ZERO = 2031,
            CLIENT_2032_MAX_LENGTH = 2032,
            CLIENT_2038_INVALID_EMAIL = 2038,
            CannotSaveTemplateWithEmptyText = 20010,
            CannotSaveTemplateWithInvalidMergeFields = 20011,
            Client_Num_can_Not_greater_than_this = 20012,
            Client_String_length_can_not_greater_300 = 20013,
            CommonProductCodeAssignedInComposite = 20014,
            CompareInAllowableRange = 20015,
            ContactServer_BadURL = 20016,
            ControlViewModel_ActionClientExceptionOccurred_GenericInvalidLength = 20017,
            ControlViewModel_ActionClientExceptionOccurred_GenericVariableValidationFailed = 20018,
            CreateNumberSequenceOutsideOfRange = 20019,
            CreditCardPaymentNotAllowed = 20020,
            CustomMaximumDateError = 20021,
            CustomMessage = 20022,
            DATE_PATTERN = 20023,
            DataInputNotValid = 20024,
            DataSize = 20025,
            DataTypeNoWhiteSpacesAllowed = 20026,
            DataTypeinvalidLength = 20027,
            DecimalOnlyZero = 20028,
            DependencyObjectRequiresTrue = 20029,
            DepositCannotBeOverpaidMessage = 20030,
            DepositSpecificServiceIsRequired = 20031,
            DiskTemplateMissing = 20032,
            DuplicateInFile = 20033,
            EMPTY_VALIDATOR = 20034,
            ERR_INVALID_MIN_LENGTH_WITHOUT_SPC = 20035,
            ERR_INVALID_POSITIVE = 20036,
            ER_REQUEST_IS_BEING_PROCESSED = 20037,
            ER_SCHEDULED_BROADCAST_SCHEDULED_FOR_TOMORROW = 20038,
            ER_SELECT_VALID_BROADCAST_SCHEDULE_DATE = 20039,
            E_FieldValInvalidLength = 20040,
            E_FieldValInvalidRange = 20041,
            E_FieldValRequired = MSG_ISEMPTY,
            E_NoUsersSelectedForBatch = 20042,
            E_PayConvFee_AmountOutOfRange = 20043,
            E_PayMethodNotSelected = 20044,
            ErInvalidRange = 20045,
            ErMaxLen = MSG_ISMAXIMUMLENGTH,
            ErPrecision45 = 20046,
            ErRequiredInt = MSG_ISINTEGER,
            FIELDLENGTH = 20047,
            FOAC_PATTERN = 20048,
            /// <summary>
            /// 25340 lies outside the 20000 to 20145 run and is shared with no other member.
            /// </summary>
            FRM_25340 = 25340,
            FROM_DATE_IS_GREATER_THAN_TO_DATE = MSG_ISTODATEGREATERTHANFROMDATE,
            FieldAtLeastOneServiceMustExist = 20049,
            FieldInADecimalRangeRequired = 20050,
            FieldMustBeFilled = MSG_ISEMPTY,
            FieldRequired = MSG_ISEMPTY,
            FieldStringMaxLength = MSG_ISMAXIMUMLENGTH,
            FieldTooLongMessage = 20051,
            FileNotFound = 20052,
            FixedDecimalOutOfRange = 20053,
            FormClosingUnsavedChanges = 20054,
            General_SelectRequiredItem = 20055,
            Generic = 20056,
            GreaterThanValue = 20057,
            INVALID_AMOUNT = MSG_ISCURRENCY,
            INVALID_AMOUNT_GREATER_THAN_ZERO = MSG_ISGREATERTHANZERO,
            INVALID_DATE_FORMAT = MSG_ISDATEFORMAT,
            INVALID_DECIMAL = MSG_ISDECIMAL,
            INVALID_DECIMAL_AMOUNT = MSG_ISCURRENCY,
            INVALID_DECIMAL_FORMAT = MSG_ISDECIMAL,
            INVALID_EMAIL = 20058,
            INVALID_FLOAT = MSG_ISFLOAT,
            INVALID_FORMAT = MSG_ISVALIDEXPRESSIONFORMAT,
            INVALID_INTEGER = MSG_ISINTEGER,
            INVALID_LENGTH = MSG_ISWITHINLENGTH,
            INVALID_MAX_LENGTH = MSG_ISMAXIMUMLENGTH,
            INVALID_MIN_LENGTH = MSG_ISMINIMUMLENGTH,
            INVALID_MIN_VALUE = MSG_ISMINIMUMVALUE,
            INVALID_NUMERIC = MSG_ISNUMERIC,
            INVALID_PATTERN = MSG_ISVALIDEXPRESSIONFORMAT,
            INVALID_RANGE = MSG_ISWITHINRANGE,
            InactiveServiceCannotBeOverpaidMessage = 20059,
            InputStringLength = 20060,
            InvalidAccountOwner = 20061,
            InvalidAutoPayAccount = 20062,
            InvalidBankLockbox = 20063,
            InvalidCheckPayment = 20064,
            InvalidControlLength = 20065,
            InvalidControlRange = 20066,
            InvalidControlValue = 20067,
            InvalidDateRange = MSG_ISTODATEGREATERTHANFROMDATE,
            InvalidDirectPayment = 20068,
            InvalidField = 20069,
            InvalidFileConfigurationDelimiter = 20070,
            InvalidLength = MSG_ISWITHINLENGTH,
            InvalidMergeFieldsWarning = 20071,
            InvalidOnlinePayment = 20072,
            InvalidPostingDateRange = 20073,
            InvalidProperty = 20074,
            InvalidRange = MSG_ISWITHINRANGE,
            InvalidSelection = 20075,
            InvalidValue = 20076,
            InvalidValueReset = 20077,
            IsGreaterThanOr = 20078,
            IsValidAddress2 = 20079,
            IsValidAddress3 = 20080,
            IsValidAddress4 = 20081,
            IsValidCountryAddressLayoutText = 20082,
            IsValidCounty = 20083,
            IsValidState = 20084,
            ItemMustFallWithinRangeOfXX = 20085,
            LengthOfXXFieldCannotBeMoreThanYY = 20086,
            MAXIMUM_LENGTH_EXCEEDED = MSG_ISMAXIMUMLENGTH,
            MaxCharAllowed = 20087,
            MaxLengthExceeded = MSG_ISMAXIMUMLENGTH,
            MaximumLengthExceeded = MSG_ISMAXIMUMLENGTH,
            MenuItemLayoutMustShowImageOrText = 20088,
            Message90108 = 90108,
            Message90109 = 90109,
            Message90113 = 90113,
            Message90114 = 90114,
            MeterModelMustContainASingleRegister = 20089,
            Min0Max100Error = 20090,
            MiscDateInvalid = 20091,
            MissingAccountAccessRight = 20092,
            MissingLocationAccessRight = 20093,
            MissingPaymentCategoryAccessRight = 20094,
            MissingWorkflowRight = 20095,
            MustNotExceed = 20096,
            NUM3_PATTERN = 20097,
            NameLength = 20098,
            NetDate1MustBeAfterDate2 = 20099,
            NonZeroValue = 20100,
            NotAllowed = 20101,
            NotAllowedRange = 20102,
            NotInThisRange = 20103,
            NotNullValue = MSG_ISEMPTY,
            NumericGreaterthan1 = 20104,
            NumericOnly = MSG_ISNUMERIC,
            NumericRange = MSG_ISWITHINRANGE,
            OverpayOnFinalAcct = 20105,
            PCC_FILE_SYSTEM_FOLDER_SELECTION_CONFIRMATION = 20106,
            PCC_NO_DATA = 20107,
            PROMPT_SLAP_TaskNameRecordValidatorNameResultTaskExists = 20108,
            PaddedNumericOnly = 20109,
            PaymentDataServiceFailedWarning = 20110,
            PaymentMethodMissing = 20111,
            PaymentReceiptTypeNotAllowed = 20112,
            PhoneNumberWrongFormat = 20113,
            PossibleDuplicateFullPayment = 20114,
            /// <summary>
            /// R0100 and R0110 are plain 100 and 110, so they equal MSG_ISEMPTY and
            /// MSG_ISMINIMUMVALUE.
            /// </summary>
            R0100 = 100,
            R0110 = 110,
            Range = 20115,
            RangeError = MSG_ISWITHINRANGE,
            RangeExceeded = MSG_ISMAXIMUMLENGTH,
            RangeValueMinMax = 20116,
            RateMaxDaysMustBeValid = 20117,
            RateMinDaysMustBeValid = 20118,
            RegisterReadingDigitsLargerThanRegisterDigits = 20119,
            RequiredField = MSG_ISEMPTY,
            RequiredFieldSettings = 20120,
            STRING_LENGTH_EXCEEDED = MSG_ISMAXIMUMLENGTH,
            ShutoffPossible = 20121,
            StartDayMustBeLessThanOrEqualEndDay = 20122,
            StringExceedsMaxLength = MSG_ISMAXIMUMLENGTH,
            StringLength = MSG_ISMAXIMUMLENGTH,
            StringLengthDefinedMax = 20123,
            StringLengthExceeded = MSG_ISMAXIMUMLENGTH,
            StringLengthIncorrect = 20124,
            StringLengthMax = MSG_ISMAXIMUMLENGTH,
            StringLengthNotValid = 20125,
            StringLimitsNotValid = 20126,
            StringMaxLengthExceeded = MSG_ISMAXIMUMLENGTH,
            TOKEN_COUNT_EXCEPTION = 20127,
            TRAN_DATE_BEFORE_PAYMENT_DATE = 20128,
            TextLengthInProperty = 20129,
            TierFromNoFormat = 20130,
            TokenizationEnabledWarning = 20131,
            TrueValueIsNotTheCorrectValue = 20132,
            UserContextRequired = 20133,
            ValidationAttributeDateTooSmallProperty = 20134,
            ValidationAttributeLengthPropertyTooLarge = 20135,
            ValidationDoesNotMatchLength = 20136,
            Validation_ComboBoxRequired = 20137,
            Validation_StringLengthMaximum = MSG_ISMAXIMUMLENGTH,
            ValueFromServerNotInRange = 20138,
            ValueMustBeGreaterThanZero = MSG_ISGREATERTHANZERO,
            ValueMustNotBeNegative = 20139,
            ValueNotSelected = 20140,
            ValueOutOfRange = MSG_ISWITHINRANGE,
            ValueShouldNotExceed = 20141,
            ViewModelFailedMaximumLength = 20142,
            W_PayConvFee_AmountOverMaximum = 20143,
            X100 = MSG_ISEMPTY,
            X109 = MSG_ISMAXIMUMLENGTH,
            X114 = MSG_ISVALIDEXPRESSIONFORMAT,
            XXCannotContainDuplicateRecords = 20144,
            _100_Required = MSG_ISEMPTY,
            _109_MaximumLength = MSG_ISMAXIMUMLENGTH,
            _114_InvalidEmailAddress = MSG_ISVALIDEXPRESSIONFORMAT,
            /// <summary>
            /// _3700 to _3711 reuse the security settings numbers; for example,
            /// _3711_PasswordRepeated equals MSG_PASSWORD_REPEATED. The leading underscore is
            /// needed because a C# name cannot begin with a digit.
            /// </summary>
            _3700_PasswordConfirmRequired = 3700,
            _3701_PasswordMatch = 3701,
            _3703_PasswordMixedCaseRequired = 3703,
            _3704_PasswordNumberRequired = 3704,
            _3705_PasswordSpecialRequired = 3705,
            _3708_DuplicateUser = 3708,
            _3711_PasswordRepeated = 3711,
            _3803_EffectiveDateCannotBeAfterExpirationDate = 3803,
            _3804_AtLeastOneDayMustBeAssigned = 3804,
            /// <summary>
            /// _3810_EntryWasLessThanMinimum is 3810, the value of
            /// MSG_CUSTOMER_HAS_FINAL_STATUS_CONTRACT, so the two compare equal.
            /// </summary>
            _3810_EntryWasLessThanMinimum = 3810,
            /// <summary>
            /// _7003_RequiredFieldMissing takes 100 from MSG_ISEMPTY, not 7003.
            /// _7021_DisplayedValueTooLong, just below, is 7021 and shares its value with no other
            /// member.
            /// </summary>
            _7003_RequiredFieldMissing = MSG_ISEMPTY,
            _7021_DisplayedValueTooLong = 7021,
            _9004 = 9004,
            /// <summary>
            /// 20145 ends the 20000 block, and the entries after it restart at 900332.
            /// </summary>
            user_interaction_0015 = 20145,
            // The messages the client's screens name beyond those above, numbered on from the highest.
            ADAccountIsClosed = 900332,
            /// <summary>
            /// These run one per line with no gaps from 900332 to 900719, so the next free number
            /// after them is 900720.
            /// </summary>
            ADAccountIsLockedOut = 900333,
            ADDONBASECUSICONTROL_EMAIL_TOOLTIP_MESSAGE = 900334,
            ADMIN_MISSINGMENU_ERRORDEPLOY = 900335,
            AMSProcessWarningMsg = 900336,
            AT__BILL_GROUP_ACCOUNT_WAS_NOT_VALIDATED = 900337,
            AT__CUSTOMER_LOCATION_NOT_VALIDATED = 900338,
            AT__THERE_IS_NO_COMMUNITY_SELECTED = 900339,
            AT__THERE_IS_NO_CYCLE_SELECTED = 900340,
            AT__THERE_IS_NO_ROUTE_SELECTED = 900341,
            AddPaymentMachineUpdFail = 900342,
            AlertActualReadTypeAfterPostedReadType = 900343,
            AmountMustBeGreaterThanZero = 900344,
            AmountReturnedMustBeGreaterThanOrEqualZero = 900345,
            AmsCYMAConfigSaveFailed = 900346,
            ApiNameIsMandatory = 900347,
            ApplicationValidationException = 900348,
            AreYouSure = 900349,
            AreYouSureDeleteItem = 900350,
            AreYouSureYouWantToDeleteThisMessage = 900351,
            AuthorizedReceivedPaymentDetailWillBeChangeToCash = 900352,
            AuthorizedReceivedPaymentDetailWillBeVoided = 900353,
            AutomaticPaymentCaption = 900354,
            BATCH_MANAGEMENT_ELECTRONIC_RECON_TYPE_MISSING_ERROR = 900355,
            BATCH_MANAGEMENT_ELECTRONIC_TYPE_MISSING_ERROR = 900356,
            BATCH_MANAGEMENT_MANUAL_TYPE_MISSING_ERROR = 900357,
            BTN_SEND_NOTICE = 900358,
            BatchPayment_CONFIRM_DELETE_PAYMENT = 900359,
            BatchTestResultCompleteForm = 900360,
            Batch_ChangeBatchDateAllLoans = 900361,
            BoundColumnIsLimitedTo25CharactersPleaseUseAnother = 900362,
            CCAuthFailed = 900363,
            CCCardPresentSettingsNull = 900364,
            CCErrorLogFailed = 900365,
            CCPaymentGatewaySettingsNull = 900366,
            CCProcessDeclined = 900367,
            CCProcessorError = 900368,
            CCSecurityFailed = 900369,
            CERTIFY_ADDRESS_CUSTOMER_LOCATION_NOT_FOUND = 900370,
            CE_INVALID_COMPARE_null = 900371,
            CE_NoResultsFound = 900372,
            CFG_SEARCH_SELECTALL_WARNING = 900373,
            CLIENT_PROCESS_ALL_WARNING_MSG = 900374,
            CONF_DELETE_PAYMENT_GATEWAY = 900375,
            CONF_DELETE_PAYMENT_GATEWAY_0ASSOC = 900376,
            CSVImportFinalize_Exception = 900377,
            CU105128 = 900378,
            CU105130 = 900379,
            CU116129 = 900380,
            CancelChangesMessage = 900381,
            CancelDataChanges = 900382,
            CannotPrintReceipt_EmptyEndorsement = 900383,
            CannotPrintReceipt_SettingsNotConfigured = 900384,
            CannotPrintReceipt_UnableToRetrievePayment = 900385,
            CannotPrintReceipt_UnexpectedError = 900386,
            CertificateExpired = 900387,
            ChangeRelayCompanyCredentialsUserName = 900388,
            CheckExpiringRecurringCreditCardGrid = 900389,
            ClientCredentialsDeleteConfirmationFormat = 900390,
            ClientException_ACHFileRequired = 900391,
            ClientException_CannotCreateFile = 900392,
            ClientException_NoAccountsFound = 900393,
            ClientMessage_BankDraftUnsubmitingForPrebanking = 900394,
            ClientMessage_BankDraftUnsubmittedForPreBanking = 900395,
            ClientMessage_DraftsProcessedSuccessfully = 900396,
            ClientMessage_FileSavedSuccessfully = 900397,
            ClientMessage_ProcessingDraftProgress_Plural = 900398,
            ClientMessage_ProcessingDraftProgress_Singular = 900399,
            CommitmentRequired = 900400,
            CommonCannotQtyLessCurrent = 900401,
            CommonInvalidData = 900402,
            CommonQtyLessThanMinVal = 900403,
            CommunicationTypeMustBeSelected = 900404,
            CompanyCannotBeRetrieved = 900405,
            CompanyFormRestricted = 900406,
            CompanyNumberInUse = 900407,
            Confirm = 900408,
            ConfirmClear = 900409,
            ConfirmDelete = 900410,
            ConfirmDeleteMessage = 900411,
            Confirm_SEND_PAYMENT_REQUEST_IN_PRODUCTION_MODE = 900412,
            Confirm_SETUP_MAIL_SERVER = 900413,
            Confirm_WEBPOST_PAYMENT_REQUEST = 900414,
            ConfirmationOfDeleteWithoutReferencingItAnything = 900415,
            ControlErrorRelative = 900416,
            ControlIsRequired = 900417,
            CorePayMethodError = 900418,
            CouldNotConnectToRelayServer = 900419,
            CouldNotDisplayReport = 900420,
            CreditCardGatewayNotSetupForCustomerLocation = 900421,
            Cus00790 = 900422,
            CustomFormRequiredValue = 900423,
            CustomerContactWizard_ActivityWasntLogged = 900424,
            CustomerContactWizard_CouldNotBeContacted = 900425,
            DELETE_MESSAGE = 900426,
            DEMOGRAPHIC_ITEM_REQUIRED = 900427,
            DatabaseMayHaveIssues = 900428,
            Database_Unknown_Read_Error = 900429,
            DateFieldExceedsMaximumValue = 900430,
            DateFieldExceedsMinimumValue = 900431,
            DateFieldFromBiggerThenDateFieldTo = 900432,
            DateIsNotFuture = 900433,
            DateIsNotWithinDayRange = 900434,
            DeferredChargeAlreadyExists = 900435,
            DeleteArgument = 900436,
            DeleteConfirmationMsg = 900437,
            DeleteDefault = 900438,
            DeleteDetailMessage = 900439,
            DeleteDianamicItem = 900440,
            DeleteDocumentQuestion = 900441,
            DeleteEventWithSubjectConfirmation = 900442,
            DeleteEventWithoutSubjectConfirmation = 900443,
            DeleteItemConfirmationMsg = 900444,
            DeleteMenuGroup = 900445,
            DeleteMessageBoxMask = 900446,
            DeleteNotAllowed = 900447,
            DeletePrompt = 900448,
            DeleteSpecificItem = 900449,
            DeleteTestResultConfirm = 900450,
            DeleteTitleless = 900451,
            DeleteTransactionsConfirmation = 900452,
            DeleteUnnamedMenuGroup = 900453,
            DeleteWithOneParameter = 900454,
            DialogSwitchingCompanies = 900455,
            DisallowedPaymentMethodTitle = 900456,
            DiscountCodeDeleteConfirmation = 900457,
            DoYouWantInterestCharged = 900458,
            DocumentOpenError = 900459,
            DuplicateSsnDln = 900460,
            E0090121 = 900461,
            EDIT_STATUS_CUSTOM_MESSAGE = 900462,
            ELDATO_No_Credit_review_Export = 900463,
            ELDATO_No_Credit_review_provider = 900464,
            EMPTY_COLLECTION = 900465,
            ERR4017 = 900466,
            ERR_FORMAT_PROVIDED_MULTI_CURLY20 = 900467,
            ERR_PROCESS_INCOMPLETE = 900468,
            ERR_UNKNOWN_BROWSER = 900469,
            EXPCASS_NO_ADDRESS_TO_EXPORT = 900470,
            EditStatementDeferredChargeFailed = 900471,
            EntryNotSaved = 900472,
            ErrorImportingMiscellaneousTransactions = 900473,
            Error_Deleting_Mandatory_UDC = 900474,
            Error_Missing_Mandatory_UDC = 900475,
            ExceptionOccured = 900476,
            ExceptionOccuredLocationNo = 900477,
            ExitUMSApplication = 900478,
            ExpCONDeleteMessage = 900479,
            Exp_File_InUse = 900480,
            FIELD_MAX_LENGTH_EXCEEDED = 900481,
            FieldBoundaryValidationException = 900482,
            FieldIsMandatory = 900483,
            FieldServiceTechLimitExceeded = 900484,
            FileImportFailedReader = 900485,
            FilePathValidation = 900486,
            FolderDoesNotExist = 900487,
            FormClosingBeforeReviewTransactions = 900488,
            FromDateError = 900489,
            FromDateMustBeSmallerThanToDate = 900490,
            GLAccountIsRequired = 900491,
            GLCodeWasNotAdded = 900492,
            G_SuccessfullyConnectedTheDatabase = 900493,
            GatewayError = 900494,
            GeneralConfirmDelete = 900495,
            GeneralMessageTitleWarning = 900496,
            GenericValidationStrMsg = 900497,
            GreaterThanTooLong = 900498,
            HPF_WAITING_FOR_RESPONSE_TIMER_EXPIRED = 900499,
            IDS_TITLE_CW_NOTIFICATION = 900500,
            INVALID_PHONE_NUMBER = 900501,
            ImportedMiscTransactionFileExcessivelyInvalidRecordCount = 900502,
            ImportedMiscTransactionFileOkToCancelImport = 900503,
            ImportedMiscTransactionFileProcessedSuccessfully = 900504,
            ImportedMiscTransactionFileRowsInvalid = 900505,
            InitializeObjectError = 900506,
            InvalidActiveDirectoryUser = 900507,
            InvalidBackground = 900508,
            InvalidDictionaryItemLength = 900509,
            InvalidRelayClientCredentials = 900510,
            InvalidRelayServerConfiguration = 900511,
            InvalidRequired = 900512,
            InvalidStringChar = 900513,
            Invalid_CreditCard_Vendor = 900514,
            ItemIsAboutToBeDeleted = 900515,
            LabelShouldBeGreaterThanLabelException = 900516,
            LieuFundsZero = 900517,
            LoadListFailed = 900518,
            LoadLookupItemError = 900519,
            Load_Inventory_Item_History_Error = 900520,
            LocationEdit__Location__SelectStock = 900521,
            M291 = 900522,
            MADWViewModel_EmptyAccountNumberList = 900523,
            MASSADDINVOENTORYITEM_DELETENOTE_CONFIRMATION = 900524,
            MASS_ADD_DEVICE_INVALID_FILE_PATH = 900525,
            MESSAGE_CHANGES_WERE_MADE = 900526,
            MESSAGE_INSUFFICIENT_PERMISSION = 900527,
            MESSAGE_UNEXPECTED_ERROR = 900528,
            MSG72 = 900529,
            MSG_CONFIRM_DELETE = 900530,
            MSG_INVALID_CUSTOMER = 900531,
            MSG_MISC_STMTDUEDATE_BEFORE_REVERSALDATE = 900532,
            MSG_NOT_AVAILABLE_GATEWAY = 900533,
            MSG_NO_RECORD_RETURNED = 900534,
            MSG_PAYMENT_TOKEN_NOT_CREATED = 900535,
            MSG_PAYMENT_TOKEN_REMOVAL = 900536,
            MSG_RECURRING_PAYMENT_CHANGE_ALERT = 900537,
            MachineCannotSaveFiles = 900538,
            MassAddCustLocPageInvalidFileException = 900539,
            MassAddUDCWizardResultsSummary = 900540,
            MetaInfo_SaveBeforeAddMFI = 900541,
            MiscInvImport_AllRecordsInvalid = 900542,
            Missing_Required_FieldsValidationException = 900543,
            Msg_ConfirmDelete132 = 900544,
            Msg_ConfirmDelete2103 = 900545,
            MustBeZeroOrGreater = 900546,
            NOPRIMARYPHONE = 900547,
            NORDABEX_ELEC_1178 = 900548,
            NORDABEX_ELEC_1277 = 900549,
            NORDABEX_UMS_VM_Numeric_Between_Out_of_Range = 900550,
            NORDABEX_UMS_VM_String_Length_Out_of_Range = 900551,
            NORDABEX_UMS_VM_Tier_Number_Required = 900552,
            NOT_AVAILABLE = 900553,
            NOT_FOUND = 900554,
            NO_RECORDS_FOUND = 900555,
            NeedSaveUtilityBeforeContract = 900556,
            NoAccountFound = 900557,
            NoAccountOrLocationFound = 900558,
            NoAdditionalSysReqsFoundForNordabexUms = 900559,
            NoCassExportData = 900560,
            NoCommunicationTypesSelectedWithContactsLocationOwners = 900561,
            NoCreditCardsAssignedToCustomer = 900562,
            NoCustomersExistForThatSelectionPleaseRefineYourSearch = 900563,
            NoDataToDisplay = 900564,
            NoGatewaysFound = 900565,
            NoLocationFound = 900566,
            NoLongerExists = 900567,
            NoMailingRecords = 900568,
            NoMatchingRecords = 900569,
            NoPaymentsRestrictionMessage = 900570,
            NoPaymentsRestrictionTitle = 900571,
            NoPermission = 900572,
            NoRecordSelectedToView = 900573,
            NoRecordsForReport = 900574,
            NoRecordsFound = 900575,
            NoRelayCredentialsFound = 900576,
            NoReportGrid = 900577,
            NoWorkgroupUser = 900578,
            NonCashPaymentTenderedGreaterThanAmountDue = 900579,
            NoteTextMissing = 900580,
            NotificationMessageTemplatePlaceholderIllegal = 900581,
            NumValueCannotExceedNumChars = 900582,
            ONR_DISALLOWED_PAY_METHOD_WARNING = 900583,
            ONR_MULTIPLE_PAY_METHODS_WARNING = 900584,
            ONR_NO_PAYMENT_CHECKED = 900585,
            OPTIMISTIC_CONCURRENCY = 900586,
            PAYMENTS_IMPORT_PROGRESS_COMPLETED = 900587,
            PAYMENTS_IMPORT_PROGRESS_PLURAL_NONCOMPLETED = 900588,
            PAYMENTS_IMPORT_PROGRESS_SINGULAR_NONCOMPLETED = 900589,
            PAYMENT_METHOD_NOT_ACCEPTED = 900590,
            PAYMENT_PLAN = 900591,
            PMT_GATEWAY_APPLY_RECEIVABLE_ERROR_MSG = 900592,
            PMT_GATEWAY_CREATE_PAYMENT_CONFIRMATION_MSG = 900593,
            PMT_GATEWAY_GREATER_THAN_THREE_ACH_ERROR_MSG = 900594,
            PMT_GATEWAY_VOID_PAYMENT_CONFIRMATION_MSG = 900595,
            PROCESS_STATUS_ELAPSED_RESULT = 900596,
            PROCESS_STATUS_ELAPSED_RESULT_SINGULAR = 900597,
            PROCESS_STATUS_ELAPSED_SECOND = 900598,
            PROCESS_STATUS_ELAPSED_SECONDS = 900599,
            PROCESS_STATUS_SEARCH_RESULT = 900600,
            PasswordChangeIsRequired = 900601,
            PasswordDayWarning = 900602,
            PasswordExpired = 900603,
            PasswordInvalid_BlankExisting = 900604,
            PasswordRequired = 900605,
            PasswordWarning = 900606,
            PaymentCannotBe = 900607,
            PaymentDateAndBatchDateMismatch = 900608,
            PaymentPasswordsDontMatch = 900609,
            PhoneNumberFormat = 900610,
            PickListEmpty = 900611,
            PleaseTryAgain = 900612,
            PreConfirmMsgProcessStart = 900613,
            PreviewPostTransactions = 900614,
            Private_CommentCannotBeBlank = 900615,
            Private_FilterIdMustBeANumber = 900616,
            ProcessOrAuth_CouldNotCreateVendorConfigurationObject = 900617,
            ProcessingAutoPaymentFinished = 900618,
            ProcessingAutoPaymentRecordCount = 900619,
            ProcessingAutoPaymentRecordsCount = 900620,
            PromptForSaveOnExit = 900621,
            PromptToDeleteTemplate = 900622,
            PromptToOverwriteTempate = 900623,
            PropIsGreaterThanVal = 900624,
            PropIsRequired = 900625,
            PropertyXMustBeAtLeastNMil = 900626,
            QuickbooksOnline_QBOBaseURL_Required = 900627,
            QuickbooksOnline_QBOCompanyID_Required = 900628,
            QuickbooksOnline_QBOProfileName_Required = 900629,
            REPORT_CANNOT_BE_PRINTED = 900630,
            REPORT_NAME_NOT_AVAILABLE = 900631,
            REP_SendReportTooltip = 900632,
            REVERSAL_DELETE_CONFIRM = 900633,
            RVE_90005 = 900634,
            RVE_90014 = 900635,
            RateCodeSuccessfullyChanged = 900636,
            RefundProcessClose = 900637,
            RelayClientConnectionFailed = 900638,
            RelayClientConnectionSucceeded = 900639,
            RelayClientCredentialsAreValid = 900640,
            RelayConnectionFailed = 900641,
            RelayEndpointOffline = 900642,
            ReportExtractionFailed = 900643,
            ReportNotSelected = 900644,
            RequireService = 900645,
            RequiredSelectMessageTemplate = 900646,
            RequiredTestDateIsAfterExpirationDate = 900647,
            RequiredTestDateNotCalibrated = 900648,
            SEARCH_PRESEARCH = 900649,
            SERVICE_REQUIRED = 900650,
            START_DATE_BEFORE_END_DATE = 900651,
            S_CONFIRM_DELETE = 900652,
            S_CONFIRM_RECURRING_ITEM_REMOVE = 900653,
            SameTypeWarningMessage = 900654,
            SaveChangesMessage = 900655,
            SearchNoAccountFoundByPhoneNo = 900656,
            SearchNoCustomersFoundByBillGroupNo = 900657,
            Security_DeleteRoleQuestion = 900658,
            Security_SavedSystemSettings = 900659,
            SendCommunicationsToolTip = 900660,
            SpecialCharactersNotAllowed = 900661,
            SpecialSecurityPermissionSetFailed = 900662,
            StandardUnsavedChanges = 900663,
            SysReqLookupFailedSeeLogs = 900664,
            TestBroadcastPleaseVerify = 900665,
            TestBroadcastSuccessFail = 900666,
            TestBroadcastSuccessFailReason = 900667,
            TestKitNotCalibrated = 900668,
            TestRelayComplete = 900669,
            TestRelayServerSucceeded = 900670,
            TestResultImportExcessiveInvalidRecords = 900671,
            TestResultImportInvalidRecords = 900672,
            TestResultImportInvalidRecordsContinue = 900673,
            TesterActiveCertificateExpired = 900674,
            TesterTestDateNotCalibrated = 900675,
            TheClientCouldNotChangeAccountStatus = 900676,
            TimeInterval = 900677,
            TransmitterFrequencyInvalid = 900678,
            UC_EXCEPTION = 900679,
            UC_NO_PERMISSION = 900680,
            UC_SAVE_CHANGES = 900681,
            UDC_LimitResetConfirmation = 900682,
            UI_Data_Validation_Name_and_Value_Exceed_Maxlength = 900683,
            UMSClient_System_GeneralMessageBoxCaption = 900684,
            UMSInvalidCredentials = 900685,
            UMSServerCannotBeContacted = 900686,
            UMSServerIsNotLicensed = 900687,
            UMSServerLicenseCanNotBeVerified = 900688,
            UMSServerLicenseIsExpired = 900689,
            UMSServerLocationCountExceeded = 900690,
            UMSServerLocationCountIsCritical = 900691,
            UNABLE_TO_NAVIGATE_URI = 900692,
            UNPOSTED_PAYMENT_VOID_QUESTION = 900693,
            UnPostedFinalBillFound = 900694,
            UnableToPost = 900695,
            UnableToSendMessagesCustomerCommPreference = 900696,
            UnauthorizedAccess = 900697,
            UniqueConsumerNumberNeeded = 900698,
            UpdateMandatoryCommunicationPreference = 900699,
            UserDoesNotHaveAnAccount = 900700,
            UserHasTrainingOnlyAccount = 900701,
            UserIsLockedOut = 900702,
            UserLimitExceeded = 900703,
            VALIDATION_CHALLENGE_QUESTION_EMPTY = 900704,
            ValidationEmailUrlError = 900705,
            VoidTransactionInformation = 900706,
            WEB_BROWSER_NAVIGATION_ERROR = 900707,
            WarnProceedWithoutTokens = 900708,
            XmlError = 900709,
            cuserrAmsSweep_Comm_Results = 900710,
            eDataNotFound = 900711,
            locationTypeEmpty = 900712,
            r_LimitWizardCreditLimitNotReflectAllProperties = 900713,
            txtCheckTestedOrUntested = 900714,
            ConfirmDeleteEndorsementDefinition = 900715,
            /// <summary>
            /// These three carry a leading underscore because a name cannot begin with a digit.
            /// Their values, 900716 to 900718, simply continue the sequence.
            /// </summary>
            _2228714590 = 900716,
            _2865277294 = 900717,
            _305780760 = 900718,
            /// <summary>
            /// 900719 is the highest value in the enum.
            /// </summary>
            CHALLENGE_ANSWER_DUPLICATE_ENTRY_NOT_ALLOWED = 900719,
            // The entry above under the name the payment arrangements report uses.
            NoDataToOutput = NoDataToDisplay
        }

        /// <summary>
        /// Delete-title resource keys by what is deleted: an inventory item note takes key 131,
        /// the key the item editor's note delete reads.
        /// </summary>
        public enum ClientType
        {
            /// <summary>
            /// ClientType differs from ModuleEnum, so comparing ClientType.InventoryItemNote with
            /// ModuleEnum.Inventory through == does not compile without int casts, even though both
            /// are 131.
            /// </summary>
            InventoryItemNote = 131
        }

        // Client form names, as the form-text lookups take them (nameof the member).
        public enum ClientForm
        {
            /// <summary>
            /// If lookups go by member name, renaming SetupChallengeQuestion changes the key
            /// passed, while its value 1 stays the same.
            /// </summary>
            SetupChallengeQuestion = 1
        }

        public enum ContractFinalMethod
        {
            /// <summary>
            /// Two methods at 1 and 2, with no member for 0.
            /// </summary>
            BillRemainderOfContract = 1,
            TransferToNextCustomer = 2
        }

        public enum ContractType
        {
            /// <summary>
            /// Customer 1 and Location 2 are the same numbers DepositType uses for the same names.
            /// </summary>
            Customer = 1,
            Location = 2
        }

        public enum CreditCardType
        {
            /// <summary>
            /// Four card kinds at 1 to 4, with no member for 0.
            /// </summary>
            VISA = 1,
            Mastercard = 2,
            AmEx = 3,
            Discover = 4
        }

        public enum CustomerType
        {
            /// <summary>
            /// None is 0, and so is every unassigned CustomerType. Undefined below names the same
            /// value.
            /// </summary>
            None = 0,
            Individual = 1,
            Profit = 2,
            NonProfit = 3,
            Government = 4,
            /// <summary>
            /// Undefined, Customer, ProfitOrganization, NonprofitOrganization and
            /// GovernmentOrganization add no values; each equals a member above. Enum.GetNames
            /// therefore returns ten names for five values.
            /// </summary>
            Undefined = None,
            // The customer type converters' names.
            Customer = Individual,
            ProfitOrganization = Profit,
            NonprofitOrganization = NonProfit,
            GovernmentOrganization = Government
        }

        public enum DelinquencyProcessAction
        {
            /// <summary>
            /// PreviewRegisterDetail (3) comes before Post (4), but the condensed and summary
            /// previews are 5 and 6. A test such as action &lt; Post therefore catches only the
            /// detail preview among the three previews.
            /// </summary>
            Calculate = 1,
            ReviewCalculations = 2,
            PreviewRegisterDetail = 3,
            Post = 4,
            PreviewRegisterCondensed = 5,
            PreviewRegisterSummary = 6
        }

        public enum DelinquencyType
        {
            /// <summary>
            /// Seven kinds at 1 to 7. SLIPType reuses some of these names with other numbers.
            /// </summary>
            Penalty = 1,
            Interest = 2,
            Shutoff = 3,
            BadDebtWriteoff = 4,
            CollectionSold = 5,
            Taxlien = 6,
            Lienwriteoff = 7
        }

        public enum DepositProcessAction
        {
            Calculate = 1,
            ReviewCalculations = 2,
            Post = 3
        }

        public enum DepositRefundType
        {
            /// <summary>
            /// NoRefund is 1, so no member holds 0 and an unassigned field names none of the four.
            /// </summary>
            NoRefund = 1,
            RefundAll = 2,
            RefundFixed = 3,
            RefundPercent = 4
        }

        public enum DepositTranType
        {
            /// <summary>
            /// Twelve values run from 1 to 12 without gaps. Several names also appear in
            /// TransactionType with other numbers: DepositRefund (8) cast to TransactionType gives
            /// TaxLien, while Enum.Parse of its name into TransactionType gives 17.
            /// </summary>
            DepositCharge = 1,
            DepositInterest = 2,
            DepositAdjustment = 3,
            DepositPayment = 4,
            DepositPaymentReversal = 5,
            DepositConsumed = 6,
            DepositInterestConsumed = 7,
            DepositRefund = 8,
            DepositInterestRefund = 9,
            DepostiVoid = 10,
            DepositOpenPayment = 11,
            DepositTransactionReversal = 12
        }

        public enum DepositType
        {
            Customer = 1,
            Location = 2
        }

        public enum ErrorType
        {
            /// <summary>
            /// General is 0, the default, so an ErrorType that is never set reads as General.
            /// </summary>
            General = 0,
            Save = 1,
            Delete = 2,
            Validation = 3
        }

        public enum ExceptionCondition
        {
            /// <summary>
            /// Penalties to OnLien hold 1 to 5, the same numbers PaymentPlanCondition gives its
            /// first five names.
            /// </summary>
            Penalties = 1,
            LateInterest = 2,
            NSFs = 3,
            ShutOffs = 4,
            OnLien = 5
        }

        public enum ExceptionType
        {
            /// <summary>
            /// Two kinds, 1 and 2, with no member for 0.
            /// </summary>
            Calculate = 1,
            Refund = 2
        }

        public enum ExportFormat
        {
            /// <summary>
            /// CrystalReport to CSV hold 1 to 10 without gaps.
            /// </summary>
            CrystalReport = 1,
            PDF = 2,
            MSExcel = 3,
            ExcelRecord = 4,
            MSWord = 5,
            RTF = 6,
            Text = 7,
            HTML4 = 8,
            XML = 9,
            CSV = 10,
            /// <summary>
            /// None is declared last but holds 0, the default. Declaration position affects neither
            /// the values nor the Enum.GetValues order, where None comes first.
            /// </summary>
            None = 0
        }

        public enum FeeCalculationMethod
        {
            CalculateForEachService = 1,
            CalculateOnTotalBalance = 2
        }

        public enum FeeDistribution
        {
            /// <summary>
            /// Four distributions at 1 to 4, with no member for 0.
            /// </summary>
            ApplyFeeToFirstPayOff = 1,
            ApplyFeeEvenlyToService = 2,
            ApplyFeeAsAPercentageToService = 3,
            ApplyToSpecificService = 4
        }

        public enum FileDialogFilters
        {
            Csv = 1,
            /// <summary>
            /// CsvOrAll is 2, and CommaSeparatedValueFilesPlus below is a second name for it.
            /// </summary>
            CsvOrAll = 2,
            // The import pages' name for the CSV-or-all filter.
            CommaSeparatedValueFilesPlus = CsvOrAll
        }

        public enum FinalDepositType
        {
            ApplyToAccount = 1,
            ApplyToServices = 2,
            DoNotApply = 3
        }

        /// <summary>
        /// A form's FormMode values (ints) under the name the GL account form compares them by.
        /// </summary>
        public class ControlState : NordabexForms.NordabexBaseForm.FormModes
        {
        }

        public enum FormMode
        {
            /// <summary>
            /// NoMode is 0, the default for an unset FormMode; None and NA name the same value.
            /// </summary>
            NoMode = 0,
            Add = 1,
            Edit = 2,
            Delete = 3,
            View = 4,
            // The payment setup wizard's choices.
            Standard = 5,
            /// <summary>
            /// 5 to 17 are plain values, not bit flags, so combining them with | gives another
            /// number rather than two modes; for example, 5 | 6 is 7, ChooseSystemRelay.
            /// </summary>
            Custom = 6,
            ChooseSystemRelay = 7,
            ConfigureRelay = 8,
            ChooseExistingRelay = 9,
            Setup = 10,
            BrowseSearch = 11,
            New = 12,
            Existing = 13,
            Choose = 14,
            Create = 15,
            Import = 16,
            Notes = 17,
            /// <summary>
            /// AddMode and Insert equal Add (1), Modify and Update equal Edit (2), and None and NA
            /// equal NoMode (0). A switch can label each value only once, so case FormMode.Insert
            /// and case FormMode.Add together do not compile.
            /// </summary>
            AddMode = Add,
            Modify = Edit,
            None = NoMode,
            // The record operations the demographics pages name.
            Insert = Add,
            Update = Edit,
            NA = NoMode
        }

        public enum GLCodeType
        {
            ChargeRelated = 1,
            DepositRelated = 2
        }

        public enum InterestApplication
        {
            ToAccount = 1,
            ToDeposit = 2,
            Refund = 3
        }

        public enum InventorySearch
        {
            /// <summary>
            /// NoValueSelected is -1 and Empty is 0, so an unassigned InventorySearch reads as
            /// Empty, not NoValueSelected. The search kinds run from 1 to 9, and the trailing comma
            /// adds no member.
            /// </summary>
            NoValueSelected = -1,
            Empty = 0,
            NoFilter = 1,
            Manufacturer = 2,
            ItemType = 3,
            ModelNumber = 4,
            Description = 5,
            MeterSerialNo = 6,
            TransmitterSerialNo = 7,
            BackflowSerialNo = 8,
            RemoteSerialNo = 9,
        }

        public enum InventoryType
        {
            /// <summary>
            /// Meter to Remote hold 1 to 4. InventorySearch orders its serial searches differently:
            /// adding 5 maps Meter to MeterSerialNo (6), but BackFlow (2) goes to 7, which is
            /// TransmitterSerialNo.
            /// </summary>
            Meter = 1,
            BackFlow = 2,
            Transmitter = 3,
            Remote = 4
        }

        /// <summary>
        /// Delete-title resource keys by module: deleting an inventory item note from the
        /// installation screen takes the same key 131 as ClientType.InventoryItemNote.
        /// </summary>
        public enum ModuleEnum
        {
            Inventory = 131
        }

        public enum IsActive
        {
            /// <summary>
            /// InActive is 0, so an unassigned field of this type reads as InActive; IsActive is 1.
            /// </summary>
            IsActive = 1,
            InActive = 0
        }

        public enum LimitOptions
        {
            /// <summary>
            /// Values are declared out of numeric order (BillGroup 5 comes before CustomerLocation
            /// 2). Casts and comparisons see only the numbers.
            /// </summary>
            None = 0,
            ActiveCompany = 1,
            BillGroup = 5,
            CustomerLocation = 2,
            Cycles = 4,
            Routes = 3,
            Community = 6,
            /// <summary>
            /// From here most names add no value. Cycle and Route equal 4 and 3; Property,
            /// ProcessAll and NoLimitReset equal 1; PickList, AccountNumber and ToOneLimit equal 2;
            /// SelectedCommunity equals 6. Only 8 to 12 are new, and 7 is unnamed.
            /// </summary>
            Cycle = Cycles,
            Route = Routes,
            Property = ActiveCompany,
            ProcessAll = ActiveCompany,
            // A list of account numbers the user picks is the pick list limit: the customer and
            // location limit.
            PickList = CustomerLocation,
            /// <summary>
            /// AccountNumber is defined through PickList, which is itself CustomerLocation, so all
            /// three are 2.
            /// </summary>
            AccountNumber = PickList,
            ProrateLimit_PersonalProperty = 8,
            // One account's service location, the conservation allocation screens' default limit.
            ToOneLimit = CustomerLocation,
            Notice = 9,
            Terminations = 10,
            Shutoff = 11,
            Reconnect = 12,
            // The mass add UDC wizard's limit that leaves nothing out (the whole company), which
            // it confirms before resetting every item's fields.
            NoLimitReset = ActiveCompany,
            // The auto payment wizard's limit to the communities the user picks.
            SelectedCommunity = Community
        }

        public enum GridToolTip
        {
            /// <summary>
            /// The only member is 0, which is also the default.
            /// </summary>
            TIP_PAYMENTPLAN = 0
        }


        public enum MiscTranWizardType
        {
            /// <summary>
            /// Only MassAdd and Import carry a DescriptionAttribute. Reflection finds none on
            /// ByApplyStatement (3) or Greater_Than_One_Days (4), so a reader of that attribute
            /// gets nothing for those two.
            /// </summary>
            [System.ComponentModel.Description("Mass Add")]
            MassAdd = 1,
            [System.ComponentModel.Description("Import")]
            Import = 2,
            // The miscellaneous transaction wizard's further activities: applying to the accounts a
            // limit picks, and the option whose transactions are prepared before processing.
            ByApplyStatement = 3,
            Greater_Than_One_Days = 4
        }

        public enum AccountWizardPage
        {
            /// <summary>
            /// Fifteen pages hold 0 to 14 without gaps, with Welcome at 0 as the default. Adding 1
            /// to a page's int reaches each page in turn, and Finish plus 1 gives 15, which has no
            /// name.
            /// </summary>
            Welcome = 0,
            NamePhone = 1,
            Address = 2,
            ContactInfo = 3,
            CommunicationPreferences = 4,
            CustomerContacts = 5,
            Document = 6,
            Services = 7,
            MultiFixedItems = 8,
            Demographics = 9,
            MiscellaneousFees = 10,
            Deposits = 11,
            Exemptions = 12,
            Confirmation = 13,
            Finish = 14
        }

        public enum NoteCategoryType
        {
            /// <summary>
            /// Values run from 1 to 12 and then 15, 16 and 17; 13 and 14 have no name.
            /// </summary>
            General = 1,
            Adjustment = 2,
            Complaint = 3,
            BudgetCustomer = 4,
            Company = 5,
            Cycle = 6,
            Route = 7,
            BillNote = 8,
            Community = 9,
            DocumentExpiration = 10,
            PrintName = 11,
            RevenueClass = 12,
            ApplicationSetup = 15,                  // For storing notes for Site/Application based customization
            Email = 16,                            // For storing Disconnection Notices
            /// <summary>
            /// Notes that only link another record; the account notes screen leaves them out of its list.
            /// </summary>
            Link = 17
        }

        public enum NoteType
        {
            /// <summary>
            /// Location is 1 and Customer is 2, while UDCType gives Customer 1 and Location 2. An
            /// int cast between the two enums swaps those kinds, and only Meter (3) lines up.
            /// </summary>
            Location = 1,
            Customer = 2,
            Meter = 3
        }

        public enum PayDistribution
        {
            /// <summary>
            /// Three distributions at 1 to 3, with no member for 0.
            /// </summary>
            Manual = 1,
            Automatic = 2,
            Percentage = 3
        }

        public enum PayMethod
        {
            /// <summary>
            /// Nine methods hold 1 to 9. Check (8) and CertifiedCheck (1) are separate values, and
            /// no member is 0.
            /// </summary>
            CertifiedCheck = 1,
            CreditCard = 2,
            Cash = 3,
            MoneyOrder = 4,
            WireTransfer = 5,
            TravelersCheck = 6,
            Other = 7,
            Check = 8,
            Draft = 9
        }

        public enum BatchFilterType
        {
            /// <summary>
            /// None is 0, and the trailing comma after All adds no member.
            /// </summary>
            None = 0,
            BatchNo = 1,
            BatchDate = 2,
            AssignedUser = 3,
            All = 4,
        }

        public enum BatchLimitOptions
        {
            /// <summary>
            /// Three options at 1 to 3, with no member for 0.
            /// </summary>
            Batch = 1,
            BatchDateRange = 2,
            PaymentMethod = 3
        }

        public enum PaymentPlanCondition
        {
            Penalties = 1,
            LateInterest = 2,
            NSFs = 3,
            ShutOffs = 4,
            OnLien = 5,
            /// <summary>
            /// MinNoOfBills (6) has no counterpart in ExceptionCondition, whose values stop at 5.
            /// </summary>
            MinNoOfBills = 6
        }

        public enum PaymentWizardType
        {
            /// <summary>
            /// None is 0, and three kinds hold 1 to 3. Custom = 4 is the only value added after the
            /// aliases.
            /// </summary>
            None = 0,
            LockBox = 1,
            ManualEntry = 2,
            AutoPayment = 3,
            ImportLockbox = LockBox,
            // The scheduled lockbox import task's name for the wizard's lockbox formats.
            ImportPayments = LockBox,
            BatchEntry = ManualEntry,
            // The import payments wizard's names: the lockbox import and the manual (batch) entry;
            // a credit card format is an auto payment format (its ID tells the card from the
            // draft); Custom is the one-backend-type test format, offered by no format list.
            Lockbox = LockBox,
            /// <summary>
            /// Lockbox and LockBox differ only in letter case; C# names are case-sensitive, so both
            /// exist, and Enum.Parse with ignoreCase set gets 1 from either. CreditCard here is 3,
            /// while AutoPaymentType.CreditCard is 1.
            /// </summary>
            ManualPayment = ManualEntry,
            CreditCard = AutoPayment,
            Custom = 4
        }

        public enum AutoPaymentType
        {
            /// <summary>
            /// CreditCards is 1 and Drafts is 2. CreditCard and Draft below are the same two values
            /// under singular names.
            /// </summary>
            CreditCards = 1,
            Drafts = 2,
            // The import payments wizard's auto payment kinds: the electronic (reconciled) imports
            // and the real-time payments, besides the cards and drafts under their singular names.
            Electronic = 3,
            /// <summary>
            /// 3, 4 and 5 are new values; the two aliases after them add none.
            /// </summary>
            ElectronicRecon = 4,
            REALTIME = 5,
            CreditCard = CreditCards,
            Draft = Drafts
        }

        public enum AutoPaymentProcessAction
        {
            /// <summary>
            /// ReviewCalculations is 1 here and in AutoPaymentDraftProcessAction, but 2 in
            /// BillProcessAction and DepositProcessAction, so the same name does not mean the same
            /// number across these enums.
            /// </summary>
            ReviewCalculations = 1,
            ProcessCreditCards = 2
        }

        public enum AutoPaymentDraftProcessAction
        {
            /// <summary>
            /// Seven actions at 1 to 7, with no member for 0.
            /// </summary>
            ReviewCalculations = 1,
            ReviewACHFile = 2,
            ReviewDraftChecks = 3,
            ProcessDraftChecks = 4,
            CreateACHFile = 5,
            ResetPreNotificationOption = 6,
            EmailACHNotification = 7
        }

        public enum Phase
        {
            First = 1,
            Normal = 2,
            Final = 3
        }

        public enum ProcessType
        {
            /// <summary>
            /// Ignore is 0, the default. None and ExceptionRecord name it too, so an unset
            /// ProcessType formats as one of those three names.
            /// </summary>
            Ignore = 0,
            Refund = 1,
            TransferBalance = 2,
            ConvertSOCtoOC = 3,
            /// <summary>
            /// The lowercase undefined is a real member with value 4, so Enum.IsDefined accepts it,
            /// and it is distinct from the other four types.
            /// </summary>
            undefined = 4,
            // The same types as the refund process wizard names them.
            RefundCharge = Refund,
            ExceptionRecord = Ignore,
            Transfer = TransferBalance,
            StopOnCollections = ConvertSOCtoOC,
            None = Ignore
        }

        public enum RDType
        {
            /// <summary>
            /// Four kinds at 1 to 4, with no member for 0.
            /// </summary>
            Consumption = 1,
            Min = 2,
            MFI = 3,
            CAR = 4
        }

        public enum RateType
        {
            /// <summary>
            /// Fourteen rate types hold 1 to 14, with no gaps and no member for 0.
            /// </summary>
            Fixed = 1,
            MultipleFixedItemRate = 2,
            Consumption = 3,
            MinimumAndConsumption = 4,
            MultipleFixedItemAndConsumption = 5,
            CommodityAdjustmentRate = 6,
            ServiceDependantRate = 7,
            SurchargeRate = 8,
            ContractRate = 9,
            Occupancy = 10,
            SquareFootage = 11,
            OccupancyAndSquareFootage = 12,
            // Ams2.0
            ConservationTierByAllocation = 13,
            ConservationTierByMonth = 14
        }

        public enum RecurringAssociationType
        {
            /// <summary>
            /// None is 0 and is also Undefined. CUSTOMER and Customer, and LOCATION and Location,
            /// differ only in case and share 2 and 3; CustomerAndLocationLevel is Account's 1.
            /// </summary>
            None = 0,
            Account = 1,
            Customer = 2,
            Location = 3,
            // The entries above under the names the recurring-item view models use.
            Undefined = None,
            CustomerAndLocationLevel = Account,
            CustomerLevel = Customer,
            LocationLevel = Location,
            CUSTOMER = Customer,
            LOCATION = Location
        }

        /// <summary>
        /// Where a report's document comes from, passed as the report view of the document
        /// lookup: External is the report's own file, with no view of its own (0).
        /// </summary>
        public enum ReportSourceType
        {
            External = 0
        }

        public enum ReportAction
        {
            /// <summary>
            /// Preview is 0, so an unassigned ReportAction means Preview. PREVIEW, PrintPreview,
            /// REPORT_PREVIEW, View, Display, ShowReport and EXECUTE_REPORT all equal it.
            /// </summary>
            Preview = 0,
            Print = 1,
            Export = 2,
            Email = 3,
            Close = 4,
            Process = 5,
            ExportByGroup = 6,
            PREVIEW = Preview,
            PrintPreview = Preview,
            REPORT_PREVIEW = Preview,
            View = Preview,
            Display = Preview,
            ShowReport = Preview,
            /// <summary>
            /// Print (1) also answers to REPORT_PRINT, Directprint, RegularPrint, Direct and
            /// Printer, and ExportToFile equals Export (2).
            /// </summary>
            REPORT_PRINT = Print,
            ExportToFile = Export,
            /// <summary>
            /// New values resume at 7 to 13. None is 12 rather than 0, and NONE is the same 12, so
            /// a ReportAction of None is not the default.
            /// </summary>
            DesignReport = 7,
            RefreshReport = 8,
            SQL = 9,
            ViewOnlyResults = 10,
            Directprint = Print,
            RegularPrint = Print,
            // The statement process's direct print.
            Direct = Print,
            Printer = Print,
            ExportPDF = 11,
            None = 12,
            HighUsageNotification = 13,
            // The history tab's notice reprint and the usage tab's chart, as they name these.
            NONE = None,
            EXECUTE_REPORT = Preview
        }

        public enum ReportCategory
        {
            /// <summary>
            /// None is 0, the default, and eight categories hold 1 to 8.
            /// </summary>
            None = 0,
            Exception = 1,
            Finance = 2,
            History = 3,
            List = 4,
            Meter = 5,
            Notices = 6,
            Register = 7,
            Statement = 8
        }

        public enum SLIPType
        {
            /// <summary>
            /// Penalty (1) and Interest (2) match DelinquencyType, but Lien is 3 here, where 3 is
            /// Shutoff in DelinquencyType, and Shutoff is 4, where 4 is BadDebtWriteoff. An int
            /// cast between the two maps SLIPType.Lien to DelinquencyType.Shutoff.
            /// </summary>
            Penalty = 1,
            Interest = 2,
            Lien = 3,
            Shutoff = 4
        }

        public enum SearchWildcard : byte
        {
            /// <summary>
            /// The byte base limits values to 0 to 255. An explicit cast of a larger int, such as
            /// (SearchWildcard)300, keeps only the low byte in an unchecked context and gives 44.
            /// </summary>
            Matches = 0,
            StartsWith = 1,
            EndsWith = 2,
            Contains = 3,
            Automatic = 4,
            // Names the filter conditions use
            EqualTo = Matches,
            /// <summary>
            /// ContainsOrStartsWith (5) and None (6) are new values, while EqualTo, ContainsString,
            /// BothSides and BeginsWith reuse 0, 3, 3 and 1. Matches, not None, is the default at
            /// 0.
            /// </summary>
            ContainsString = Contains,
            ContainsOrStartsWith = 5,
            None = 6,
            BothSides = Contains,
            BeginsWith = StartsWith
        }

        public enum ServerExceptionName
        {
            /// <summary>
            /// These are declared as 2627, 547 and 515, out of numeric order. Only the values
            /// count, and Enum.GetValues lists 515 first.
            /// </summary>
            PrimaryUniqueKeyViolation = 2627,
            ForeignKeyViolation = 547,
            CannotInsertNullValue = 515,

            /// <summary>
            /// Values run from 90000 to 90021 and then 90025; 90022 to 90024 are unnamed, and 99999
            /// closes the block.
            /// </summary>
            ModeParameterNotFound = 90000,
            InformationIsAlreadyPresent = 90001,
            DataHasBeenModifiedByAnotherUser = 90002,
            DataHasBeenDeletedByAnotherUser = 90003,
            DataNotFound = 90004,

            AssociatedDataNotFound = 90005,
            DataInUseCannotDelete = 90006,
            TemporaryProblemRetrieving = 90007,
            TemporaryProblemSaving = 90008,
            TemporaryProblemDeleting = 90009,
            UniquenessViolatedForCompany = 90010,

            CannotInsertCaption = 90011,
            CannotInsertFeeType = 90012,

            CustomerExistsInCurrentStatus = 90013,
            ServiceDoesnotExist = 90014,
            CannotRemoveBillGroup = 90015,
            TemplateDetailsAlreadyExists = 90016,
            InsufficientData = 90017,
            MeterModelExistsInMeter = 90018,
            MeterModelExistsInRemote = 90019,

            FailedToGetCustomerID = 90020,
            FailedToGetPaymentMethodID = 90021,
            FailedToGetServiceBalance = 90025,
            GenericErrorMessage = 99999,

            // Billing Import Messages 
            PIDuplicatesFound = 6000,
            /// <summary>
            /// These run from 6000 to 6036, with 6007 and 6023 to 6033 unnamed.
            /// </summary>
            PIImportFileOutOfBalance = 6001,
            PIPaymentTargetNotFound = 6002,
            EISchemaValidationFailed = 6003,
            EIApplicationTypeNotFound = 6004,
            EIConfigInfoNotFound = 6005,
            PIPaymentMethodMappingNotFound = 6006,
            EIValidationFailedFieldsMismatch = 6008,
            EIValidationFailedInvalidFormat = 6009,
            EIValidationFailedSizeMismatch = 6010,
            EIConfigErrorGeneralMissing = 6011,
            EIConfigErrorDetailsMissing = 6012,
            EIConfigErrorFieldsMissing = 6013,
            EINoDataToExport = 6014,
            EIAccountingPackageDetailsNotFound = 6015,
            EIValidationFailedTrailerMissing = 6016,
            EICompanyIdNotFound = 6017,
            PIDefaultPaymentMethodNotFound = 6018,
            ACCFileFormatDefinitionsNotFound = 6019,
            ACCDataTypeDefinitionsNotFound = 6020,
            EILoggedInCompDiffFromImpComp = 6021,
            EIConfigFileNotFound = 6022,
            DuplicatePayment = 6034,
            CompanyOptionNotSet = 6035,
            EILoggedInCompDiffFromImpCompGen = 6036,

            /// <summary>
            /// 95512 stands alone between the 6000s and the 900000s.
            /// </summary>
            OldPasswordMatch = 95512,
            /// <summary>
            /// These hold 900023 to 900028. The first shares its number and name with
            /// ClientExceptionName.RecurringPaymentDataHasBeenModifiedByAnotherUser.
            /// </summary>
            RecurringPaymentDataHasBeenModifiedByAnotherUser = 900023,
            CustomerDataHasBeenModifiedByAnotherUser = 900024,
            LocationDataHasBeenModifiedByAnotherUser = 900025,
            AttemptToUpdateAlreadyBilledReading = 900026,
            TransactionsAlreadyFullyRefunded = 900027,
            RefundAmountsGreaterThanTransactionCreditBalances = 900028
        }

        public enum SoftwareUpdateStatus
        {
            /// <summary>
            /// Info is 0 and so is the default status, with 1 to 10 following. NULL is a legal
            /// member name because C#'s keyword is lowercase null, and it holds 10 without any link
            /// to a null reference. Success equals Good.
            /// </summary>
            Info = 0,
            Good = 1,
            Warning = 2,
            Danger = 3,
            Unknown = 4,
            UpdatesAreAvailable = 5,
            UpdatesAreScheduled = 6,
            UpdatesNotFound = 7,
            NA = 8,
            Error = 9,
            // The status page's value for a last check that falls in none of its bands.
            NULL = 10,
            // The name the software update settings give Good.
            Success = Good
        }

        public enum SpecialConditionType
        {
            /// <summary>
            /// None is 0, followed by 1 to 4. Account, Customer and Location match
            /// RecurringAssociationType's 1, 2 and 3.
            /// </summary>
            None = 0,
            Account = 1,
            Customer = 2,
            Location = 3,
            Lif = 4
        }

        public enum StatementProcessAction
        {
            /// <summary>
            /// These are not flags: CreatePrintStatementEditList is its own value 3, which only
            /// happens to equal 1 | 2, and the enum has no [Flags] attribute. Combining other
            /// actions with | gives unrelated members; for example, 4 | 1 = 5 is EmailStatements.
            /// </summary>
            CreateStatements = 1,
            PrintStatementEditList = 2,
            CreatePrintStatementEditList = 3,
            PrintStatements = 4,
            EmailStatements = 5,
            ExportStatement = 6,
            PreviewStatements = 7
        }

        public enum StatementProcessSortBy
        {
            /// <summary>
            /// Six sort orders at 1 to 6, with no member for 0.
            /// </summary>
            CustomerNo = 1,
            LocationNo = 2,
            Name = 3,
            ReadingSequence = 4,
            ZipcodeCustomerNoLocationNo = 5,
            ZipcodeLocationNoCustomerNo = 6
        }

        public enum TaxType
        {
            /// <summary>
            /// Five tax levels at 1 to 5, with no member for 0.
            /// </summary>
            Federal = 1,
            State = 2,
            County = 3,
            City = 4,
            Other = 5
        }

        public enum TransactionType
        {
            #region Changes in transaction type should be effecive in FinalBillPost module related procedures

            /// <summary>
            /// Values 1 to 49 run without gaps, and the additions after the region start at 50.
            /// </summary>
            Adjustment = 1,
            Rate = 2,
            Tax = 3,
            Discount = 4,
            Delinquency = 5,
            MiscChrg = 6,
            WorkOrderFee = 7,
            TaxLien = 8,
            DepositChrg = 9,
            NSFFee = 10,
            Payment = 11,
            DepositApplied = 12,
            DepositInterestApplied = 13,
            PaymentReversal = 14,
            WriteOff = 15,
            Collections = 16,
            DepositRefund = 17,
            InterestRefund = 18,
            Refund = 19,
            ServiceOpenCredit = 20,
            OpenCredit = 21,
            ReinstateDebt = 22,
            DepositInterest = 23,
            DepositAdjustment = 24,
            DepositPayment = 25,
            DepositPaymentReversal = 26,
            Contract = 27,
            ContractPrincipal = 28,
            ContractInterest = 29,
            ContractPayment = 30,
            ContractTransfer = 31,
            LienWriteOff = 32,
            ReconciliationChrg = 33,
            OpenApplied = 34,
            OpenPayment = 35,
            CollectionWriteOff = 36,
            DepositConsumed = 37,
            DepositInterestConsumed = 38,
            VoidContract = 39,
            ReinstateChrg = 40,
            Transfer = 41,
            ServiceFee = 42,
            OnlineFinalBillFee = 43,
            BillingAdjustment = 44,
            Rebate = 45,
            ContractReversal = 46,
            PaymentDiscountReversal = 47,
            DeferredCharge = 48,
            TransactionReversal = 49,
            #endregion
            // The customer control panel's history grid names these charge, online and receipt kinds.
            Miscellaneous = MiscChrg,
            /// <summary>
            /// 50 to 67 carry on from TransactionReversal (49). Miscellaneous above them adds no
            /// value, being MiscChrg's 6.
            /// </summary>
            Consumption = 50,
            ChangeinBilling = 51,
            ConsumptionCharge = 52,
            NordabexLogTax = 53,
            OnlineMiscellaneous = 54,
            OnlineLateFee = 55,
            OnlineConsumptionCharge = 56,
            OnlineLogTax = 57,
            CashReceived = 58,
            CheckReceived = 59,
            CreditCardReceived = 60,
            CashAdjustment = 61,
            OnlinePayment = 62,
            ECheckReceived = 63,
            EftPayment = 64,
            GroupPayment = 65,
            BankReceipt = 66,
            InterStateSales = 67
        }

        public enum UDCType
        {
            /// <summary>
            /// Customer 1, Location 2, Meter 3; see NoteType for how these numbers differ there.
            /// </summary>
            Customer = 1,
            Location = 2,
            Meter = 3
        }

        public enum UMSMenuTheme
        {
            /// <summary>
            /// Default is 0 (also Standard) and Dark is 1 (also Black), so an unset theme is
            /// Default.
            /// </summary>
            Default = 0,
            Dark = 1,
            Standard = Default,
            Black = Dark
        }

        public enum UrlContentType
        {
            /// <summary>
            /// Regular and HyperLink both equal Default (0), and ImageLink equals Image (1), so
            /// only two values exist.
            /// </summary>
            Default = 0,
            Image = 1,
            Regular = Default,
            HyperLink = Default,
            ImageLink = Image
        }

        public enum UtilityStatus
        {
            /// <summary>
            /// None is 0, followed by Current 1, Waiting 2 and Final 3.
            /// </summary>
            None = 0,
            Current = 1,
            Waiting = 2,
            Final = 3
        }

        public enum ValidMethods
        {
            /// <summary>
            /// IsEmpty is 0, so an unassigned ValidMethods selects IsEmpty. These numbers do not
            /// follow the ClientExceptionName messages by a fixed offset: IsEmpty (0) and IsNumeric
            /// (1) line up with 100 and 101, but IsMinimumLength is 2 while MSG_ISMINIMUMLENGTH is
            /// 108.
            /// </summary>
            IsEmpty = 0,
            IsNumeric = 1,
            IsMinimumLength = 2,
            IsMaximumLength = 3,
            IsInt = 4,
            IsFloat = 5,
            IsCurrency = 6,
            IsDateFormat = 7,
            IsDecimal = 8,
            IsGreaterThanZero = 9,
            IsToDateGreaterThanFromDate = 10,
            IsWithInRange = 11,
            IsWithInLength = 12,
            IsMinimumValue = 13,
            IsValidExpressionFormat = 14,
            ValidateDeciamlPlaces = 15,
            IsMinimumDigitLength = 16,
            IsNumericString = 17
        }

        public enum ValidationPatterns
        {
            /// <summary>
            /// Email is 0 and the default. 0 to 35 are the distinct patterns, and names such as
            /// EMAIL_PATTERN, EmailAddress and T_2038_EMAIL_PATTERN all equal Email.
            /// </summary>
            Email = 0,
            ZipCode = 1,
            TelePhone = 2,
            Alphanumeric = 3,
            UserNamePwd = 4,
            GLAccountNo = 5,
            GLDescription = 6,
            URL = 7,
            CreditCard = 8,
            AlphaNumericUnderScore = 9,
            AlphaNumericWithHyphen = 10,
            AlphaNumericWithHyphenSpace = 11,
            Alphabets = 12,
            LowerCase = 13,
            UpperCase = 14,
            AlphanumericWithDotAndSlash = 15,
            Numeric = 16,
            NumericWithHyphen = 17,
            AlphaNumericWithSpace = 18,
            PenaltyDescription = 19,
            AlphanumericWithHyphenPeriodSpace = 20,
            AlphanumericUnderScoreSpace = 21,
            HttpsUrl = 22,
            ContainsSpecialCharacter = 23,
            ContainsNumber = 24,
            /// <summary>
            /// ALPHA128_NO_SPACE_PATTERN to ALPHA64_PATTERN are 25 to 29 here but 20000 to 20004 in
            /// ClientExceptionName, so Enum.Parse of the same name string yields a different number
            /// depending on the target type.
            /// </summary>
            ALPHA128_NO_SPACE_PATTERN = 25,
            ALPHA16_PATTERN = 26,
            ALPHA32_PATTERN = 27,
            ALPHA50_PATTERN = 28,
            ALPHA64_PATTERN = 29,
            AddressText = 30,
            AlphabetOnly = Alphabets,
            /// <summary>
            /// DATE_PATTERN is 31 here and 20023 in ClientExceptionName. FOAC_PATTERN (32 against
            /// 20048) and NUM3_PATTERN (33 against 20097) differ the same way.
            /// </summary>
            DATE_PATTERN = 31,
            EMAIL_PATTERN = Email,
            EmailAddress = Email,
            FOAC_PATTERN = 32,
            HttpUrl = URL,
            NUM3_PATTERN = 33,
            NUMERIC_PATTERN = Numeric,
            NumericOnly = Numeric,
            NumericOnlyWithPadding = 34,
            Phone_ContactNumberPattern = TelePhone,
            T_2038_EMAIL_PATTERN = Email,
            Number = ContainsNumber,
            Special = ContainsSpecialCharacter,
            /// <summary>
            /// NoSpecialCharactersAllowed is 35, a value of its own, while Special is
            /// ContainsSpecialCharacter's 23, so the two are different patterns by number.
            /// </summary>
            NoSpecialCharactersAllowed = 35,
            PhoneNumberFormat = TelePhone
        }

        // The customer control panel: the customer tab's mode, held as an int
        // in ControlPanelUserControlBase.CustomerMode; 1 is add (CustomerControl's VCRM-2967 note),
        // 2 the mode set once a saved customer is shown for change.
        public enum CustomerMode
        {
            /// <summary>
            /// No member holds 0, so an int field left at 0 casts to an unnamed CustomerMode.
            /// </summary>
            ADD = 1,
            Modify = 2
        }

        // The customer basic info control: client label keys, looked up by
        // StringResource in the client label resources (ResourceHolder.GetString).
        public enum Message
        {
            /// <summary>
            /// No values are written, so C# numbers the members from 0: lblShutoff is 0 and
            /// lblShutoff2 is 1. Only the names matter to StringResource.
            /// </summary>
            lblShutoff,
            lblShutoff2
        }

        /// <summary>
        /// Passes message.ToString(), the member name, as the key, so
        /// StringResource(Message.lblShutoff2) asks ResourceHolder.GetString for "lblShutoff2".
        /// Renaming a member changes the key that is looked up, and an unnamed value such as
        /// (Message)5 passes "5". What comes back for a missing key is up to ResourceHolder.
        /// </summary>
        public static string StringResource(Message message)
        {
            return ResourceHolder.GetString(message.ToString());
        }
    }
}
