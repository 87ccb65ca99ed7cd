/*
 * Holds the client's named numbers: the static class Enumerations nests its enums, a few classes
 * that only inherit framework types, and one extension method that turns an InventoryType into a
 * single-bit mask. Where an enum gives only some members a value, each member without one takes
 * the number of the member declared just before it plus one. Inside such a run, position decides
 * the number, while a literal, or a second name set equal to another member, keeps its value
 * wherever it sits. Many enums add such second names, so several spellings compile to one number,
 * and turning that number back into text may give any of them. Some members take their values from
 * enums in the Shared models and framework UI namespaces, and some enums here copy values from
 * others in this class, so renumbering one can move another. ClientExceptionName and
 * ClientMessageName both hold message numbers, and several of ClientMessageName's numbers sit in
 * gaps of ClientExceptionName's range from 1000000.
 */
using System.ComponentModel;
using System;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Enumerations is static and not nested, which C# requires of any class that declares an
    /// extension method such as ToBitwiseValue. Callers reach the nested enums as
    /// Enumerations.AddressType and so on, or through a using static directive. Because each enum
    /// is nested separately, several of them can reuse a member name such as Customer, Location or
    /// Final without clashing, but the numbers behind equal names differ from enum to enum and must
    /// not be compared across them.
    /// </summary>
    public static class Enumerations
    {
        //Extension method to get bit wise value of enum.
        public static int ToBitwiseValue(this InventoryType inventoryType)
        {

            // Raises 2 to the power (value − 1) and converts the double to int, so Meter (1) gives
            // 1, BackFlow (2) gives 2, Transmitter (3) gives 4 and Remote (4) gives 8. Each type
            // gets one distinct bit, so several can be combined with | and tested with &.
            // Convert.ToInt32 rounds to the nearest integer, ties to even: default(InventoryType),
            // which is 0, gives Pow(2, −1) = 0.5 and returns 0. A value of 32 or more makes the
            // power exceed int.MaxValue and throws OverflowException.
            return System.Convert.ToInt32(System.Math.Pow(2, (int)inventoryType - 1));
        }

        /// <summary>
        /// Every member carries a literal from 1 to 7, so reordering or inserting lines keeps
        /// existing numbers. There is no member for 0, which means an unassigned AddressType field
        /// matches none of them and Enum.IsDefined returns false for it.
        /// </summary>
        public enum AddressType
        {
            Customer = 1,

            Location = 2,

            Bank = 3,

            Contact = 4,

            TestingCompany = 5,

            Company = 6,
            CollectionCompany = 7
        }

        /// <summary>
        /// Twelve literal values, 1 to 12, one per member in declaration order. Since each existing
        /// member has its own literal, a new entry gets no number from its position and needs one
        /// written out, the next free being 13.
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
            Sensus = 10,
            NPTEQU = 11,
            AmrDirectComdim = 12
        }

        /// <summary>
        /// Weekly 1, Biweekly 2, Monthly 3, each written out; 0 names no frequency.
        /// </summary>
        public enum ArrangementFrequency
        {
            Weekly = 1,
            Biweekly = 2,
            Monthly = 3
        }

        /// <summary>
        /// What the new number dialog (NewAccountLocationNo.TypeAccountOrLocation) asks for, as the
        /// owner tab names it: 0 a location number, 1 an account (customer) number.
        /// </summary>
        public enum AccountLocation
        {
            /// <summary>
            /// Location is 0, so default(AccountLocation), and any field of this type that was
            /// never set, reads as Location rather than Account.
            /// </summary>
            Location = 0,
            Account = 1
        }

        /// <summary>
        /// The barred pay methods whose saving the owner tab announces, as the customer tab
        /// announces them (the bank draft and the card).
        /// </summary>
        public enum CorePaymentMethods
        {
            /// <summary>
            /// Both members take their numbers from the Shared CorePayMethod enum rather than from
            /// literals, so comparing (int)CorePayMethod.Draft with (int)Email, or CreditCard with
            /// SMS, always gives equality.
            /// </summary>
            Email = (int)NORDABEX.UMS.Shared.Models.CorePayMethod.Draft,
            SMS = (int)NORDABEX.UMS.Shared.Models.CorePayMethod.CreditCard
        }

        /// <summary>
        /// Paid 1, Broken 2, Unpaid 3, Canceled 4. Because InPogress is a second name for 3,
        /// ArrangementStatus.Unpaid == ArrangementStatus.InPogress is true. ToString or
        /// Enum.GetName on the value 3 may return either name, so code that compares the text of a
        /// status rather than its value cannot count on which one it gets.
        /// </summary>
        public enum ArrangementStatus
        {
            Paid = 1,
            Broken = 2,
            Unpaid = 3,
            Canceled = 4,
            // The customer control panel's name for an arrangement still being paid.
            InPogress = Unpaid
        }

        /// <summary>
        /// Seven literal steps, 1 to 7. ReviewCalculations is 1 here as in
        /// AutoPaymentProcessAction, but beyond 1 the numbers mean different steps: 2 is
        /// ReviewACHFile here and ProcessCreditCards there. A value of one enum cast to the other
        /// therefore names a different action.
        /// </summary>
        public enum AutoPaymentDraftProcessAction
        {
            ReviewCalculations = 1,
            ReviewACHFile = 2,
            ReviewDraftChecks = 3,
            ProcessDraftChecks = 4,
            CreateACHFile = 5,
            ResetPreNotificationOption = 6,
            EmailACHNotification = 7
        }

        /// <summary>
        /// ReviewCalculations 1 and ProcessCreditCards 2; Process is declared after them and set
        /// equal to 2, so a new member without a literal placed after Process would take 3.
        /// </summary>
        public enum AutoPaymentProcessAction
        {
            ReviewCalculations = 1,
            ProcessCreditCards = 2,
            // The credit card run as the process page names it.
            Process = ProcessCreditCards
        }

        /// <summary>
        /// CreditCards 1 and Drafts 2, both written out; 0 is no payment type.
        /// </summary>
        public enum AutoPaymentType
        {
            CreditCards = 1,
            Drafts = 2
        }

        /// <summary>
        /// Batch 1, BatchDateRange 2, PaymentMethod 3, each a literal.
        /// </summary>
        public enum BatchLimitOptions
        {
            Batch = 1,
            BatchDateRange = 2,
            PaymentMethod = 3
        }

        /// <summary>
        /// Monthly 1 through Annual 5. ServiceContractEnumerations.BillPeriodId copies each of
        /// these numbers under other names, so changing a value here changes its counterpart there
        /// as well.
        /// </summary>
        public enum BillPeriod
        {
            Monthly = 1,
            BiMonthly = 2,
            Quarterly = 3,
            SemiAnnual = 4,
            Annual = 5
        }

        /// <summary>
        /// BudgetPlan 1, LevelizedPlan 2, ManualFixedPlan 3, all literals.
        /// </summary>
        public enum BillPlanType
        {
            BudgetPlan = 1,
            LevelizedPlan = 2,
            ManualFixedPlan = 3
        }

        /// <summary>
        /// The first four actions run 1 to 4. The report actions carry their own literals, 29, 93,
        /// 123 and 142, which are not part of that run. Final is a second name for 4, declared
        /// last, so no later member takes its number from it.
        /// </summary>
        public enum BillProcessAction
        {
            Calculate = 1,
            ReviewCalculations = 2,
            Post = 3,
            PostAndCreateStatement = 4,
            BillingExceptions = 29,
            BillEditListReport = 93,
            BillEditListReport2 = 123,
            ChargeEditListReport = 142,
            // The final bill wizard posts the final bill and creates its statement.
            Final = PostAndCreateStatement
        }

        /// <summary>
        /// First 1, Current 2, Final 3, Active 4, Printed 5, Undefined 6, each a literal, with
        /// FINAL a second name for 3.
        /// </summary>
        public enum BillStatus
        {
            /// <summary>
            /// Only First, Current and Final carry a DescriptionAttribute, which is what the
            /// System.ComponentModel import serves. Active, Printed, Undefined and the second name
            /// FINAL carry none, so text read from that attribute exists only for the values 1 to
            /// 3.
            /// </summary>
            [Description("First")]
            First = 1,

            [Description("Current")]
            Current = 2,

            [Description("Final")]
            Final = 3,
            Active = 4,
            Printed = 5,
            Undefined = 6,
            // The final bill wizard's spelling.
            FINAL = Final
        }

        /// <summary>
        /// No member has a literal, so numbering starts at 0: TotalBill 0 and EachService 1, with
        /// ByService also 1. TotalBill is therefore what an unset field holds.
        /// </summary>
        public enum BillingExceptionsEvaluateOption
        {
            TotalBill,

            EachService,
            // The entry above under the name its caller uses.
            ByService = EachService
        }

        /// <summary>
        /// Counting from 0: UnPosted 0, Posted 1, Both 2, and PostedOrUnPosted, declared last, also
        /// 2.
        /// </summary>
        public enum BillingExeptionsPostedOption
        {
            UnPosted,

            Posted,

            Both,
            // The entry above under the name its caller uses.
            PostedOrUnPosted = Both
        }

        /// <summary>
        /// Regular 0 and Cycle 1 by position; Regular is the default of an unset field.
        /// </summary>
        public enum BillingType
        {
            Regular,
            Cycle
        }

        /// <summary>
        /// Budget 1 and Actual 2, both literals.
        /// </summary>
        public enum BudgetBillOption
        {
            Budget = 1,

            Actual = 2
        }

        /// <summary>
        /// MRTK is 1 and MailroomToolkit a second name for it. The literal 2 on the last member
        /// equals what implicit numbering would give after the alias (1 + 1), and stays 2 if the
        /// alias line is moved.
        /// </summary>
        public enum CASSApplicationType
        {
            MRTK = 1,
            MailroomToolkit = MRTK,
            NORDABEX = 2
        }

        /// <summary>
        /// Explicit values open runs, and each following member without a value takes the number
        /// before it plus one, so a member's number depends on every line back to the nearest
        /// literal. Inserting a member inside a run shifts the rest of that run. For example,
        /// adding one between MSG_ISEMPTY (100) and MSG_ISNUMERIC moves
        /// MSG_NEW_EFF_DATE_SHOULD_BE_GREATER_THAN_CURRENT_MAX_EFF_DATE from 194 to 195, the value
        /// of MSG_NUMBERIC_CERTIFICATE, and C# accepts two members with the same value without any
        /// error. New members go at the end with their own literals, as the block from 1000071
        /// does.
        /// </summary>
        public enum ClientExceptionName
        {
            /// <summary>
            /// MSG_ISEMPTY opens the first run at 100. The ninety-five members down to
            /// MSG_NEW_EFF_DATE_SHOULD_BE_GREATER_THAN_CURRENT_MAX_EFF_DATE take 100 to 194, so the
            /// literal 195 that follows them continues the count without a gap.
            /// </summary>
            MSG_ISEMPTY = 100,

            MSG_ISNUMERIC,

            MSG_ISINTEGER,

            MSG_ISFLOAT,

            MSG_ISCURRENCY,

            MSG_ISDATEFORMAT,

            MSG_ISDECIMAL,

            MSG_ISGREATERTHANZERO,

            MSG_ISMINIMUMLENGTH,

            MSG_ISMAXIMUMLENGTH,

            MSG_ISMINIMUMVALUE,

            MSG_ISWITHINLENGTH,

            MSG_ISWITHINRANGE,

            MSG_ISTODATEGREATERTHANFROMDATE,

            MSG_ISVALIDEXPRESSIONFORMAT,

            MSG_INVALIDUSER,

            MSG_ISACTIVEUSER,

            MSG_NOPERMISSION,

            MSG_LOGINFAILED,

            MSG_PWDMISMATCH,

            MSG_COMPANYEXISTS,

            MSG_CLOSE_CONFIRM,

            MSG_LAST_COMPANY,

            MSG_VALIDATION_FAIL,

            MSG_BILL_CYCLE_CHANGED,

            MSG_UNIQUE_TIERNO,

            MSG_SERIAL_VALUE_EXISTS,

            MSG_UNIQUE_ITEM,

            MSG_UNIQUE_CERTIFICATE,

            MSG_USER_CANNOT_DELETE_HIMSELF,

            MSG_TAXCODE_MUST_HAVE_ONE_DETAIL,

            MSG_CANCEL_CONFIRM,

            MSG_DELETE_CONFIRM,

            MSG_DATE_EARLIER_THAN_SYSDATE,

            MSG_DATE_GREATER_THAN_SYSDATE,

            MSG_NO_ROW_SELECTED,

            MSG_PENALTY_EXISTS_FOR_DEP_CODE,

            MSG_SHUTTOFF_EXISTS_FOR_DEP_CODE,

            MSG_NSF_EXISTS_FOR_DEP_CODE,

            MSG_LATE_INT_EXISTS_FOR_DEP_CODE,

            MSG_LIEN_EXISTS_FOR_DEP_CODE,

            MSG_MIN_BILLS_EXISTS_FOR_DEP_CODE,

            MSG_PENALTY_EXISTS_FOR_PYMT_PLAN,

            MSG_LATE_INT_EXISTS_FOR_PYMT_PLAN,

            MSG_NSF_EXISTS_FOR_PYMT_PLAN,

            MSG_SHUTOFF_EXISTS_FOR_PYMT_PLAN,

            MSG_LIENED_EXISTS_FOR_PYMT_PLAN,

            MSG_ACC_NUMBER_NOT_MAPPED,

            MSG_USER_NOT_ASSOCIATED,

            MSG_CANNOT_CREATE_ADMIN,

            MSG_EXIT_INSTALL_CONFIRM,

            MSG_METER_DOES_NOT_EXIST,

            MSG_SERVICE_DOES_NOT_EXIST,

            MSG_SAVE_DEPOSIT_CHARGE,

            MSG_UNIQUE_TO_ANOTHER,

            MSG_MAKE_OWNER_CONFIRM,

            MSG_MAIL_OR_EMAIL,

            MSG_NO_CODE_DEFINED,

            MSG_TAX_TYPE_NOT_SELECTED,

            MSG_CALC_DETAILS_NOT_SELECTED,

            MSG_ATLEAST_ONE_UDC_VALUE,

            MSG_VOID_CONTRACT_CONFIRM,

            MSG_TEMP_PROBLEM_RETRIEVING,

            MSG_TEMP_PROBLEM_SAVING,

            MSG_TEMP_PROBLEM_DELETING,

            MSG_IS_GREATER_THAN,

            MSG_IS_DATE_FORMAT_TYPE2,

            MSG_IS_VLD_AMOUNT,

            MSG_DATALOSTINSEARCH,

            MSG_BRACKETMAXCONSTRAINT,

            MSG_RATEFIXEDCONSTRAINT,

            MSG_ATLEAST_ONE_MODEL_VALUE,

            MSG_SERIALNUMBER_EMPTY,

            MSG_EXIT_APP_CONFIRM,

            MSG_REMOTE_CONNTECTION_FAILURE,

            MSG_LOGOFF_CONFIRM,

            MSG_ATLEAST_ONE_SERVICE_VALUE,

            MSG_UNIQUE_UDCVALUES,

            MSG_INVALID_DATEFORMAT,

            MSG_ACTIVE_COMPANY_DELETE,

            MSG_VALID_FEEDISTRIBUTION,

            MSG_SYSTEM_ATLEAST_ONE_ADMIN,

            MSG_VALID_USERNAME,

            MSG_NODATAFOUND,

            MSG_CANNOT_DELETE_ACTIVE_COMPANY,

            MSG_INCOMPLETE_INVENTORY_DETAILS,

            MSG_SERIAL_NO_EXCEEDED_MAXLENGTH,

            /// <summary>
            /// DELETE_ALL_CONFIRM, without the MSG_ prefix, falls at 187 in the first run. It is a
            /// separate member, with a different number, from MSG_DELETE_ALL_CONFIRM (716) much
            /// further down.
            /// </summary>
            DELETE_ALL_CONFIRM,

            MSG_PAYMENT_GREATERTHAN_APPLIED,

            MSG_SELECT_TRANSACTION_TYPE,

            MSG_CUSTOM_FIELD_MASTER_HAS_NO_DETAILS,

            MSG_SELECT_PAYMENT_TYPE,

            MSG_SELECT_GLCODE,

            MSG_SELECT_GLACCOUNT,

            MSG_NEW_EFF_DATE_SHOULD_BE_GREATER_THAN_CURRENT_MAX_EFF_DATE,

            /// <summary>
            /// After 195 the count jumps: the next member is set to 200, so no member here has 196
            /// to 199.
            /// </summary>
            MSG_NUMBERIC_CERTIFICATE = 195,

            /// <summary>
            /// The second run: MSG_ALPHABETS is 200, and the two hundred and eight members through
            /// MSG_COMPLETE_DATETIME_GREATERTHAN_OR_EQUAL_TO_ISSUE_DATETIME take 200 to 407.
            /// </summary>
            MSG_ALPHABETS = 200,

            MSG_ALPHANUMERIC,

            MSG_ALPHANUMERIC_WITH_HYPHEN,

            MSG_ALPHANUMERIC_WITH_SPACE,

            MSG_ALPHANUMERIC_WITH_UNDERSCORE,

            MSG_CREDITCARD_INVALID,

            MSG_EMAIL_INVALID,

            MSG_TELEPHONE_INVALID,

            MSG_LOWERCASE,

            MSG_CUSTOM,

            MSG_INTEGER,

            MSG_INTEGER_BETWEEN,

            MSG_DECIMAL,

            MSG_DECIMAL_BETWEEN,

            MSG_PERCENTAGE,

            MSG_PERCENTAGE_BETWEEN,

            MSG_EQUAL,

            MSG_NOT_EQUAL,

            MSG_GREATER_THAN,

            MSG_GREATER_THAN_OR_EQUAL,

            MSG_LESS_THAN,

            MSG_LESS_THAN_OR_EQUAL,

            MSG_VALUE_SHOULD_BE_DATE,

            MSG_COMPARISON_VALUE_REQD,

            MSG_ANOTHER_EDIT_FORM_ALREADY_OPEN,

            MSG_CLOSE_CHILD_FORMS,

            MSG_ATLEAST_ONE_SERVICE_REQD,

            MSG_ATLEAST_ONE_CONS_DETAIL_REQD,

            MSG_ATLEAST_ONE_MFI_DETAIL_REQD,

            MSG_ATLEAST_ONE_MIN_DETAIL_REQD,

            MSG_ATLEAST_ONE_CONS_AND_MFI_REQD,

            MSG_ATLEAST_ONE_CONS_AND_MIN_REQD,

            MSG_INVALID_DECIMAL_FORMAT,

            MSG_CUSTOMER_DOES_NOT_EXIST,

            MSG_PRIMARY_ADRS_BLANK,

            MSG_PRIMARY_PHONE_BLANK,

            MSG_EXPIRE_MONTH_LESS_THAN_CURR_MONTH,

            MSG_EXPIRE_YEAR_LESS_THAN_CURR_YEAR,

            MSG_CANNOT_DELETE_PRIMARY_ADRS,

            MSG_CANNOT_DELETE_PRIMARY_PHONE,

            MSG_DIFFERENT_CYCLE_SELECTED,

            MSG_NO_SERVICE_AVAILABLE_AT_LOCATION,

            MSG_UTILITY_ALREADY_EXISTS_AT_LOCATION,

            MSG_NO_RATES_AVAILABLE_FOR_SERVICE,

            MSG_NEW_LOCATION_CREATED,

            MSG_NEW_CUSTOMER_CREATED,

            MSG_LOCATION_NO_WILL_BE_AUTOGENERATED,

            MSG_ACCOUNT_NO_WILL_BE_AUTOGENERATED,

            MSG_INVALID_EMAIL_ADDRESS,

            MSG_CONFIRM_TEMPLATE_OVERWRITE,

            MSG_CONFIRM_TEMPLATE_DELETE,

            MSG_NOT_IN_VALID_CURRENCY_FORMAT,

            MSG_BACKFLOW_SERIAL_NO_EMPTY,

            MSG_METER_SERIAL_NO_EMPTY,

            MSG_REMOTE_SERIAL_NO_EMPTY,

            MSG_TRANSMITTER_SERIAL_NO_EMPTY,

            MSG_DEVICE_WITH_SERIAL_NO_EXISTS,

            MSG_CONFIRM_FORM_CLOSE,

            MSG_CUSTOMER_DETAILS_EXISTS,

            MSG_REQD_FIELDS_FOR_TEMPLATE,

            MSG_INVALID_FOR_SMALLDATETIME,

            MSG_CONFIRM_RATETYPE_CHANGE,

            MSG_METER_BELONGS_TO_DIFF_SERVICE,

            MSG_BACKFLOW_BELONGS_TO_DIFF_SERVICE,

            MSG_TRANSMITTER_BELONGS_TO_DIFF_SERVICE,

            MSG_REMOTE_BELONGS_TO_DIFF_SERVICE,

            MSG_DEVICE_MEASURE_UNIT_NOT_LISTED,

            MSG_DEVICE_APERTURE_NOT_LISTED,

            MSG_INSTALL_CHANGED_OUT_METER,

            MSG_INSTALL_DELETED_METER,

            MSG_ISMINIMUMDIGITLENGTH,

            MSG_CANNOT_DELETE_RECORD_BEING_EDITED,

            MSG_CASS_SUCCESSFULLY_EXPORTED,

            MSG_CASS_SUCCESSFULLY_IMPORTED,

            MSG_DUPLICATE_PAYMENTS_IN_IMPORT,

            MSG_CONFIRM_IMPORT_DUPLICATE_PAYMENTS,

            MSG_LOCKBOX_SUCCESSFULLY_IMPORTED,

            MSG_SELECT_INCLUDE_OPTION,

            MSG_SELECT_PAYMENT_BATCH,

            MSG_NO_RECORDS_TO_EXPORT,

            MSG_PATH_DOESNOT_EXIST,

            MSG_RECORDS_SUCCESSFULLY_EXPORTED,

            MSG_SELECT_FILE,

            MSG_FILE_DOESNOT_EXIST,

            MSG_INVALID_FILE_PATH,

            MSG_FOLDER_IS_READONLY,

            MSG_REINSTATE_SHOULD_BE_LESS_THAN_WRITEOFF,

            MSG_PERCENT_AND_BRACKET_MAX_NOT_IN_ORDER,

            MSG_ATLEAST_ONE_WORKORDERTASK_REQD,

            MSG_LOCATION_DOES_NOT_EXIST,

            MSG_CUSTOMER_NOT_ASSOC_WITH_LOC,

            MSG_REPORT_RETURNS_ZERO_RECORDS,

            MSG_MODEL_NO_ALREADY_EXISTS,

            MSG_NOOFLINES_MUST_BE_GREATER_THAN_ONE,

            MSG_DELIMITER_CANNOT_BE_BLANK,

            MSG_START_POS_CANT_BE_BLANK,

            MSG_END_POS_CANT_BE_BLANK,

            MSG_START_POS_MUST_BE_NUMERIC,

            MSG_END_POS_MUST_BE_NUMERIC,

            MSG_START_POS_CANT_BE_GREATER_THAN_END_POS,

            MSG_SIZE_CANT_BE_BLANK,

            MSG_SIZE_MUST_BE_NUMERIC,

            MSG_CANT_HAVE_LINEBREAK_FOR_LAST_INCLD_FILE,

            MSG_LINE_BREAK_MUST_BE_ONE_LESS_TO_TOTAL,

            MSG_CANT_HAVE_LINEBREAK_IN_NONINCLUDED_FLD,

            MSG_CONFIG_FILE_UPDATED_SUCCESSFULLY,

            MSG_START_POS_SHOULD_BE_GREATER_THAN_ZERO,

            MSG_END_POS_SHOULD_BE_GREATER_THAN_ZERO,

            MSG_FIELD_DESC_CANT_BE_BLANK,

            MSG_ATLEAST_ONE_FIELD_MUST_BE_INCLD,

            MSG_FIELD_DESC_CANNOT_START_WITH_NUMBER,

            MSG_FILLER_VALUE_INVALID,

            MSG_APP_TYPE_CANNOT_START_WITH_NUMBER,

            MSG_APP_TYPE_CANNOT_BE_BLANK,

            MSG_CANT_ENTER_CONS_ADJ_WITHOUT_CONS,

            MSG_WORKORDER_CREATED,

            MSG_WORKORDERTASK_ALREADY_EXISTS,

            MSG_REFUND_AMT_CANT_EXCEED_CREDIT_BAL,

            MSG_ANOTHER_ADD_FORM_ALREADY_OPEN,

            MSG_CASS_IMP_FAILED,

            MSG_CONFIRM_ASSOC_COMPANY_DELETE,

            MSG_ATLEAST_ONE_BILLTYPE_SHOULD_BE_SELECTED,

            MSG_CUSTOMER_DOESNT_HAVE_UTILITIES,

            MSG_SELECT_FILE_FORMAT,

            MSG_MAX_VALUE_OF_SIZE,

            MSG_MAX_VALUE_OF_START_POSN,

            MSG_MAX_VALUE_OF_END_POSN,

            MSG_NO_GL_ACCOUNTS_FOUND,

            MSG_NO_DATA_TO_IMPORT,

            MSG_SELECT_GL_LAYOUT,

            MSG_CONFIRM_USER_DELETE,

            MSG_USER_ASSOCIATED,

            MSG_DATE_NOT_IN_POSTING_RANGE,

            MSG_CREDIT_CARD_AUTHORIZATION_FAILED,

            MSG_LOC_NOT_ASSOCIATED_WITH_CUSTOMER,

            MSG_CREDITCARD_PROCESSING_SUSPENDED,

            MSG_LOC_DOESNOT_HAVE_UTILITIES,

            MSG_DISALLOWED_PAY_METHOD,

            MSG_CUST_LOC_COMBI_DOES_NOT_EXIST,

            MSG_SERVICES_USE_FROM_BUDGET_SERVICE,

            MSG_NSF_CODE_NOT_CREATED,

            MSG_CONFIRM_PYMNT_PLAN_DELETE,

            MSG_CONFIRM_ALREADY_EXPORTED_GL_TRNS,

            MSG_MDIFORM_CLOSE,

            MSG_NO_RECORDS_MATCH_SPECIFIED_CRITERIA,

            MSG_GREATER_THAN_AND_LESS_THAN,

            MSG_EDIT_RECORDS_DELETED,

            MSG_CREDITCARD_FAILED,

            MSG_EMAIL_ADDRESS_DOES_NOT_EXISTS,

            MSG_EITHER_INITIALFIXEDAMT_OR_PERCENT,

            MSG_EITHER_DISCOUNTAMT_OR_PERCENT,

            MSG_EITHER_FEEAMT_OR_PERCENT,

            MSG_TRANDATE_SHOULD_BE_BETWEEN,

            MSG_AND,

            MSG_REFUND_AMOUNT_CANNOT_BE_0,

            MSG_BATCH_COULD_NOT_BE_DELETED,

            MSG_CREDIT_CARD_NOT_PRESENT,

            MSG_NO_RECORDS_FOUND_FOR_THIS_ROUTE,

            MSG_OPEN_WORKORDER_ASSOCIATED_WITH_THIS_METER_DO_YOU_WISH_TO_DELETE_IT,

            MSG_CURRENT_METER_READ_CANNOT_EXCEED_NO_OF_DIALS,

            MSG_PRIOR_METER_READ_CANNOT_EXCEED_NO_OF_DIALS,

            MSG_REGENERATE_THE_BILL,

            MSG_DELETING_ALL_TASKS_ASSOCIATED_WITH_THE_WORKORDER,

            MSG_CREATE_SELECT_PURCHASING_COMPANY,

            MSG_SELECT_ATLEAST_ONE_METER_SELECTION_MODIFIER,

            MSG_ZERO_BALANCE_OPEN_CREDIT,

            MSG_BILLPLAN_CUSTOMER,

            MSG_TIER_CHANGED,

            MSG_APERTURE_CHANGED,

            MSG_MFI_CHANGED,

            MSG_MINADVANCETRANSACTION_NOT_LESS_THAN_TRANSACTION_DATE,

            MSG_STATEMENTDUEDATE_NOT_LESS_THAN_TRANSACTION_DATE,

            MSG_METER_READINGS_EXPORTED,

            MSG_TRANSACTION_DATE_NOT_LESS_THAN_PAYMENT_DATE,

            MSG_ADJ_TRANSACTION_DATE_NOT_LESS_THAN_TRANSACTION_DATE,

            MSG_ACH_SUCCESSFULLY_EXPORTED,

            MSG_ACH_NO_RECORDS_TO_EXPORT,

            MSG_SAVE_BEFORE_PROCED,

            MSG_CUSTLOC_CANNOT_BE_EMPTY,

            MSG_SELECT_CONSUMPTION_RATE,

            MSG_CREATE_CUTOMERLOC_UTILITY,

            MSG_SAVE_METER_BEFORE_PROCEED,

            MSG_SAVE_BACKFLOW_BEFORE_PROCEED,

            MSG_CUSTOMER_NOT_BILLGROUP,

            MSG_SELECT_CUSTOMERS_TO_INCLUDE,

            MSG_PROCESS_DRAFT_TO_REVIEW_ACHFILE,

            MSG_ADD_ATLEAST_ONE_MISCFEE,

            MSG_COMPANY_CHANGE_CONFIRM,

            MSG_RECORD_POSTED_OR_DELETED_ANOTHER_USER,

            MSG_TODATE_CANNOT_LESS_THAN_FROMDATE,

            MSG_METERSIZE_UNIQUE,

            MSG_MFIUNIQUE_ITEM,

            MSG_PIDUPLICATE_FOUND,

            MSG_SELECT_RECORDS_TO_IMPORT,

            MSG_SELECT_ATLEAST_ONE_ROUTE,

            MSG_SELECT_ATLEAST_ONE_CYCLE,

            MSG_DUEDATE_LESS_THAN_FINALDATE,

            MSG_MODIFY_POSTED_RECORDS,

            MSG_SELECT_FINALBILL_OPTION,

            MSG_WORKORDER_COMPLETED_OR_DELETED_ANOTHER_USER,

            MSG_ERROR_CERITIFICATION_ADDRESS,

            MSG_ADD_CERT_FAILED,

            MSG_FETCH_ADDRESS,

            MSG_WAIT_ADDRESS,

            MSG_CERT_ADDRESS,

            MSG_CERT_ADDRESS_OVER,

            MSG_ISSUE_DATETIME_GREATERTHAN_OR_EQUAL_TO_PROCESS_DATETIME,

            MSG_COMPLETE_DATETIME_GREATERTHAN_OR_EQUAL_TO_ISSUE_DATETIME,

            /// <summary>
            /// The literal 409 leaves 408 to no member. From here the run goes on to
            /// MSG_SERVICES_NOT_EXISTS_AT_LOCATION at 421.
            /// </summary>
            MSG_TOTAL_DOLLARS_SHOULD_BE_GREATER_THAN_ZERO = 409,

            MSG_NO_MISCFEE_FOR_SERVICES_PRESENT_FOR_THIS_CUSTOMER_LOCATION,

            MSG_NO_EXPORTFILE_CONFIGURED,

            MSG_NO_IMPORTFILE_CONFIGURED,

            MSG_NO_IMPORTFILEDIR_CONFIGURED,

            MSG_ADDRESS_EXPORTED,

            MSG_OLDPWD_WRONG,

            MSG_STATEMENTDUEDATE_CANNOT_LESSTHAN_EQUAL_TO_TRANSACTIONDATE,

            MSG_METERREADINGS_IMPORTED,

            MSG_STATEMENTDUEDATE_CANNOT_LESSTHAN_STATEMENTDATE,

            MSG_SELECT_METERED_SERVICE,

            MSG_PAYMENTPLAN_TOOLTIP_TEXT,

            MSG_SERVICES_NOT_EXISTS_AT_LOCATION,

            /// <summary>
            /// 424, skipping 422 and 423. The run reaches MSG_LOCKBOX_IMP_FAIL at 431, and the next
            /// literal, 433, skips 432.
            /// </summary>
            MSG_CLEAR_THIS_FORM = 424,

            MSG_PREVIEW_POSTING_REPORT,

            MSG_CONTINUE_POSTING,

            MSG_SELECT_DEPENDENT_SERVICE,

            MSG_CLOSE_BATCH_CONFIRM,

            MSG_SELECT_ONE_WORKORDER,

            MSG_ALPHANUMERIC_WITH_UNDERSCORE_SPACE,

            MSG_LOCKBOX_IMP_FAIL,

            /// <summary>
            /// The run from 433 ends at MSG_SELECT_USER, 473. MailFailed, the one name in it
            /// without the MSG_ prefix, falls at 469.
            /// </summary>
            MSG_INVALID_CARD_DETAILS = 433,

            MSG_COMPANY_POSTING_INITIALDATE_VALUE,

            MSG_NO_TEMPLATES_AVAILABLE,

            MSG_UNIQUE_CONDITION,

            MSG_CHANGEDOUT,

            MSG_EITHER,

            MSG_RATE_NOT_MFI,

            MSG_TEMPLATE_CANNOT_BE_APPLIED,

            MSG_SERVICE_CHANGE,

            MSG_SAVE_DEV_BEFORE_PROCED,

            MSG_VIEW_ADDED_CUST_INFO,

            MSG_SAVE_MAS_BEFORE_PROCED,

            MSG_NO_UTIL_SELECTED,

            MSG_SELECT_UTILITY_SAVE,

            MSG_BILLS_EXPORTED,

            MSG_PREVIEW_BEFORE_IMPORT,

            MSG_CONTINUE_IMPORT,

            SELECT_FOUR_SERVICE,

            MTRD_FROM_SELECTED,

            MTRD_TWO_MTRD_SERVICE,

            MSG_DELIQUENCY_DATA_EXPORTED,

            MSG_NO_RECORDS_TO_EXPORTED,

            MSG_DO_YOU_WANT_TO_CHANGE_INVENTORY_MASTER,

            MSG_DRAFT_INFO_EXISTS,

            MSG_APPLY_DRAFT_INFO_CHANGE_TO_ALL,

            MSG_UNIQUE_DRAFT,

            MSG_ACH_PAYMENT_PROCESSED,

            MSG_APPLICATION_FATAL_ERROR,

            MSG_APPLICATION_NOT_LICENSED,

            MSG_APPLICATION_LICENSE_EXPIRED,

            MSG_SELECT_MOVE_SWAP,

            MSG_SELECT_NEW_LOCATION,

            MSG_APPLICATION_SERVER_ERROR,

            MSG_APPLICATION_UNKNOWN_ERROR,

            MSG_LOCATION_LICENSE_LIMIT,

            MSG_COMPANY_OPTION_CHANGED,

            MailFailed,

            MSG_CONVFEE_FAILED,

            MSG_SYSTEMREPORT_DELETE,

            MSG_SYSTEMCATEGORY_DELETE,

            MSG_SELECT_USER,

            /// <summary>
            /// 475 after a skipped 474; this run ends at MSG_PRINT_POSTING_TOTALS_NOW, 485.
            /// </summary>
            MSG_INVALID_TEMPERATURE = 475,

            MSG_TEMPERATURE_RANGE,

            MSG_TEMPERATURE_MAXMIN,

            MSG_UNIQUE_TIERNOEFFDATE,

            MSG_CYCLEBILLPERIOD_CHANGE,

            MSG_RATECODE_CHANGE,

            MSG_REPORT_MISSING,

            MSG_CONFIRM_STATEMENT,

            MSG_CONFIRM_RECURRING_PAY,

            MSG_EXPIRATIONDATE_CANNOT_LESS_THAN_DATECREATED,

            MSG_PRINT_POSTING_TOTALS_NOW,

            /// <summary>
            /// 488 after a skipped 486 and 487; the run ends at MSG_CUSTOMER_MOVEIN, 493.
            /// </summary>
            MSG_MAXDAYS_CANNOT_LESS_THAN_AVGDAYS = 488,

            MSG_MINDAYS_CANNOT_GREATER_THAN_AVGDAYS,

            MSG_CLEAR_CHILD_FORMS,

            MSG_CONVFEE_CANNOT_GREATER_THAN_MAXAMOUNT,

            MSG_CUSTOMER_WILL_BE_ADDED_AS_CURRENT_CUSTOMER,

            MSG_CUSTOMER_MOVEIN,

            /// <summary>
            /// Set to 4931. The three members after it count on from there, to 4932, 4933 and 4934.
            /// The next literal, 495, brings the numbers back, leaving 494 to no member.
            /// </summary>
            MSG_CUSTOMER_MOVEIN_WAITINGMIX = 4931,

            MSG_CUSTOMER_MOVEIN_CANCOMPLETE,

            MSG_CUSTOMER_MOVEIN_FINALUTILITY,

            MSG_CUSTOMER_MOVEIN_REVIEWPROMPT,

            MSG_RESETCUSTOMERTEMP_LOGIN = 495,

            MSG_RESETCUSTOMER_LOGIN,

            MSG_RESETCUSTOMERAPPEND_LOGIN,

            /// <summary>
            /// 499 after a skipped 498; the run ends at MSG_USAGEFACTOR_DELETE, 527.
            /// </summary>
            MSG_PLACE_CHECKS_INTHE_PRINTER = 499,

            MSG_SELECT_CURRENT_CUSTOMER,

            MSG_ORIGINAL_CHECK_SHALL_BE_VOIDED,

            MSG_SELECT_ATLEAST_ONE_REFUND_RECORD,

            MSG_ENDING_CHECKNO_MUST_BE_GREATER_THAN_OREQUAL_STARTING_CHECKNO,

            MSG_DO_YOU_WANT_TO_VOID_THE_SELECTED_CHECK,

            MSG_CHECKNO_DOESNOT_EXIST,

            MSG_NO_REFUNDS_FOUND,

            MSG_NO_ACTIVE_UTILITY_TO_FINAL,

            MSG_UNPOSTED_TRAN_EXISTS,

            MSG_RECALCULATE_BILL,

            MSG_PROCESS_MASS_UPDATE_SERVICE_STATUS,

            MSG_EMAIL_APPLICATION_DID_NOT_START,

            MSG_APPLICATION_DID_NOT_START,

            MSG_CALENDAR_FOLDER_ERROR,

            MSG_TASK_FOLDER_ERROR,

            MSG_CONVERT_SOC_TO_OC,

            MSG_SELECT_ATLEAST_ONE_SOC,

            MSG_NO_PRINTER_INSTALLED,

            MSG_DEPSOITAMOUNT_ZERO,

            MSG_INSTALLMENT_ATLEAST_ONE,

            MSG_DATE_WITHIN_CURRENT_POSTING_DATE,

            MSG_DEPOSITNO_EMPTY,

            MSG_ATLEAST_ONE_UTILITY_SELECT,

            MSG_ATLEAST_ONE_TRANSACTION_INCLUDE,

            MSG_PROCESS_CANNOT_ACCESS,

            MSG_DUPLICATE_EFFECTIVE_DATE,

            MSG_USAGEFACTOR_VALUE,

            MSG_USAGEFACTOR_DELETE,

            /// <summary>
            /// 90017, the same number as ServerExceptionName.InsufficientData, so an int code of
            /// 90017 matches both. The next member has to be set to 528 to continue the run that
            /// ended at 527, since implicit numbering would otherwise give it 90018.
            /// </summary>
            MSG_INSUFFICIENTDATA = 90017,

            MSG_CONFIRM_TRANSFER_AMOUNT = 528,

            MSG_LOCATIONNO_DIFFERENT_THAN_ORIGINAL_LOCATIONNO,

            MSG_SELECT_TRANSFER_TO_SERVICE,

            MSG_TEMP_PWD_CANT_MAIL,

            MSG_NO_REC_ILGAS,

            MSG_SELECT_ATLEAST_ONE_SERVICE_TRANSFER_BALANCE,

            MSG_LOCATION_NOT_ASSOCIATED_WITH_CUSTOMER,

            MSG_CUSTOMER_DOES_NOT_HAVE_UTILITY,

            MSG_SELECT_SERVICE,

            MSG_CUSTOMER_BILL_GROUP_CUSTOMER_WITHOUT_ANY_UTILITY,

            MSG_NEW_CUSTOMER_CURRENT_OR_WAITING,

            MSG_TRANSFER_BALANCE_GREATER_THAN_0,

            MSG_NEW_LOCATION_CREATED_DETAILS,

            MSG_SELECT_FILE_PATH,

            MSG_SELECT_ATLEAST_ONE_PROPERTY,

            MSG_PROPERTYTRANSACTIONS_SUCCESSFULLY_EXPORTED,

            MSG_NO_BALANCE_TO_TRANSFER,

            MSG_CONFIRM_TRANSFER_BALANCE,

            MSG_NO_BAD_DEBT,

            MSG_SAVE_LOCATION_BEFORE_TEMPLATE,

            MSG_CONFIRM_COPY_CURRENT_READS,

            MSG_READENDDATE_CANNOT_LESSTHAN_TRANSACTIONDATE,

            MSG_CONTINUE_STATEMENT_GENERATION,

            REPORT_SP_NOT_FOUND,

            MSG_DUEDATE_LESS_THAN_TRANSACTIONDATE,

            MSG_IS_PRIMARY_METER,

            MSG_FINALDATE_CANNOTBE_GREATER_THAN_TRANSACTIONDATE,

            MSG_FINALBILLDATE_CANNOTBE_GREATER_THAN_TRANSACTIONDATE,

            MSG_TRANSACTIONDATE_CANNOTBE_GREATER_THAN_CURRENTDATE,

            MSG_TRANSACTIONDATE_NOT_LESS_THAN_WRITEOFFDATE,

            MODELNO_MANUFACTURER_DUPLICATE,

            DATE_NOT_LESS_THAN_SYSDATE,

            MSG_ACCOUNTNO_SHOULDBE_NONZERO,

            MSG_LOCATIONNO_SHOULDBE_NONZERO,

            MSG_MOVE_TO_SERVICE_MISMATCH,

            /// <summary>
            /// The run from 528 ended at MSG_MOVE_TO_SERVICE_MISMATCH, 562. These two stand apart
            /// at 600 and 601.
            /// </summary>
            MSG_PRINTSLIPVALIDATION_NOT_SETUP = 600,

            MSG_PRINTSLIPVALIDATION_AGAIN,

            /// <summary>
            /// Set to 563, one past 562, so the earlier run resumes, here through
            /// MSG_SELECT_ASSEMBLY_TYPE at 569. Without the literal this member would take 602, the
            /// number MSG_UNPOSTEDFINALBILL_EXISTS is given a little further down.
            /// </summary>
            MSG_CONV_FEE_INVALID_FORMAT = 563,

            MSG_PROBLEM_WITH_DATA,

            MSG_DATA_EXCHANGE_ERR,

            MSG_DATA_EXCHANGE_SUCCESS,

            MSG_ADJUSTMENT_REASON_CODES_REQUIRED,

            MSG_SELECT_METER_SIZE,

            MSG_SELECT_ASSEMBLY_TYPE,

            /// <summary>
            /// 571 after a skipped 570; the run ends at MSG_PERIOD_MAX_MUST_BE_GT_MIN, 577.
            /// </summary>
            MSG_INACTIVE_DELETE = 571,

            MSG_ATLEAST_ONE_CLASS_INCLUDE,

            MSG_ATLEAST_ONE_BALANCETYPE_SHOULD_BE_SELECTED,

            MSG_ASOF_DATE_BEFORE_BEGIN_DATE,

            MSG_ATLEAST_ONE_AGINGPERIOD_MUST_BE_INCLD,

            MSG_PERIOD_MIN_MAX_MUST_BE_DIFFERENT,

            MSG_PERIOD_MAX_MUST_BE_GT_MIN,

            /// <summary>
            /// 579 after a skipped 578; the run ends at MSG_CONSECUTIVE_NO_GREATER_THAN_ZERO, 583.
            /// </summary>
            MSG_DATA_OUT_OF_DATE = 579,

            MSG_STATEMENTDUEDATE_NOT_LESS_THAN_STATEMENTDATE,

            MSG_CONSECUTIVE_NO_REQUIRED,

            MSG_CONSECUTIVE_NO_REQUIRES_INT,

            MSG_CONSECUTIVE_NO_GREATER_THAN_ZERO,

            /// <summary>
            /// 588, with its companion set to 90588. The member after that must be set back
            /// explicitly to 589, since implicit numbering would give it 90589.
            /// </summary>
            MSG_SAVE_NEW_STOCK_CERTIFICATE_WARNING = 588,
            MSG_ADD_ANOTHER_STOCK_CERTIFICATE_WARNING = 90588,

            MSG_REASSIGN_LOCATION_REQUIRED = 589,

            MSG_NEW_CERTIFICATE_NO_REQUIRED,

            /// <summary>
            /// 602 to 604, ending at MSG_FINAL_BILL_POSTED_ELSEWHERE.
            /// </summary>
            MSG_UNPOSTEDFINALBILL_EXISTS = 602,

            MSG_MAKING_MOVED_METER_PRIMARY,

            MSG_FINAL_BILL_POSTED_ELSEWHERE,

            /// <summary>
            /// 610 opens a run of thirty-seven members that ends at
            /// MSG_NODELETE_DEFAULTCOLLECTIONCODE, 646. Within it, MSG_ACCOUNT_NO_EXISTS is 628,
            /// the number ExceptionType.AccountNoExist copies, and MSG_PROCESS_ERROR_VIEW is 637,
            /// which Err_ProcessError repeats.
            /// </summary>
            MSG_WORK_ORDER_CODE_NOT_SELECTED = 610,

            MSG_WORK_ORDER_EXPORT_CREATE_SUCCESS,

            MSG_WORK_ORDER_EXPORT_NO_FILE,

            MSG_WORK_ORDER_IMPORT_PROCESSED_SUCCESS,

            MSG_WORK_ORDER_IMPORT_NO_RECORDS_PROCESSED,

            MSG_WORK_ORDER_FILE_EXISTS_DELETE_PROMPT,

            MSG_WORK_ORDER_ENTER_SELECT_DIFFERENT_FILE,

            MSG_NO_OF_SUCCESSFULL_READS,

            MSG_ALL_SUCCESSFULL_READS,

            MSG_PULL_BILL_GROUP_CUSTOMER_PAYMENT,

            MSG_FAILED_TO_GET_SERVICE_BALANCE,

            MSG_CASS_ADDRESS_CHANGE,

            MSG_CASS_ADDRESS_NOT_MATCHED,

            MSG_MRTK_SELECT_ADDRESS_TYPE,

            MSG_MRTK_PRINT_CORRECTIONS,

            MSG_MRTK_UPDATE_ADDRESS_UMSNET,

            MSG_CONFIRM_MASSADDSERVICE,

            MSG_POSTFAILED_GLCODE_NOT_ASSOCIATED,

            MSG_ACCOUNT_NO_EXISTS,

            MSG_LOCATION_NO_EXISTS,

            MSG_PRIMARY_METER_REMOVED_ANOTHER_PRIMARY_SELECTED,

            MSG_CREDITREVIEW_PROVIDER_NOT_CONFIGURED,

            MSG_BILLGROUP_CUSTOMER_DOES_NOT_HAVE_BALANCE,

            MSG_MAILING_ADDRESS_STREET_TOO_LONG,

            MSG_SELECT_GLACCOUNT_STATUS,

            MSG_SELECT_CODEGROUP_TYPE,

            MSG_SELECT_ATLEASTONE_CODETYPE,

            MSG_PROCESS_ERROR_VIEW,

            MSG_NOCOMMUNITY_ASSOCIATION,

            MSG_NOROUTE_ASSOCIATION,

            MSG_NOCOMMUNITY_ACCESSRIGHTS,

            MSG_ROUTE_CANNOT_DELETE,

            MSG_NORATE_ASSOCIATION,

            MSG_PROPERTY_SERVICE_CANNOT_DELETE,

            MSG_ONE_NSF_ALLOWED,

            MSG_ONE_COLLECTION_ALLOWED,

            MSG_NODELETE_DEFAULTCOLLECTIONCODE,

            /// <summary>
            /// 900 and 901 stand apart. MSG_SELECT_ATLEAST_ONE_COMMUNITY is then set to 647 to
            /// continue the run that stopped at 646, and that run reaches
            /// MSG_GENERATE_CYCLEPERIOD_ISEMPTY at 674.
            /// </summary>
            MSG_ATLEAST_ONE_METER = 900,

            MSG_MISSING_SERVICES_TASK,

            MSG_SELECT_ATLEAST_ONE_COMMUNITY = 647,

            MSG_NOTRANSACTIONDETAIL_FOUND,

            MSG_NORATE_SELECTED,

            MSG_NOCODE_SELECTED,

            MSG_NODELETE_RATE_SELECTED,

            MSG_ATLEAST_ONE_SOT_TASK,

            MSG_UNIQUE_SERVICE,

            MSG_UNIQUE_SERVICE_ORDER_CODE,

            MSG_ADMIN_EXISTS,

            MSG_EXTERNAL_APPLICATION_LAUNCH_FAILURE,

            MSG_SELECT_ATLEASTONE_RECORD,

            MSG_LOCATIONINACTIVATE_WARNING,

            MSG_LOCATIONINACTIVATE_SUCCESS,

            MSG_LOCATIONINACTIVATE_PARTIAL_SUCCESS,

            MSG_LICENSELIMIT_WARNING,

            MSG_CONFIRM_PROCESS_ACTIVE_COMPANY,

            MSG_SEASONAL_SETTINGS_NOT_DEFINED,

            MSG_FINALBILLCUSTOMER_TASKS,

            MSG_UNIQUE_CYCLEPERIOD_DESC,

            MSG_AUTOGENERATE_CYCLE,

            MSG_REGENERATE_CYCLEPERIOD_WARNING,

            MSG_CYCLEPERIOD_WITHIN_BILLPERIOD,

            MSG_CYCLEPERIOD_DELETE_NOTALLOWED,

            MSG_UNIQUE_CYCLEPERIOD_CODE,

            MSG_CYCLEPERIOD_EDIT_NOTALLOWED,

            MSG_CYCLEPERIOD_SELECT_BILLPERIOD,

            MSG_GENERATE_CYCLEPERIOD_OUTOF_RANGE,

            MSG_GENERATE_CYCLEPERIOD_ISEMPTY,

            /// <summary>
            /// The literal 675 is simply one past 674. After it, 676 to 681 are skipped before
            /// MSG_MANUFACTURER_VALUE_EXISTS at 682, whose run ends at 688.
            /// </summary>
            MSG_CONFIGURATION_WILL_BE_SAVED = 675,

            MSG_MANUFACTURER_VALUE_EXISTS = 682,

            MSG_CUSTOMER_MANDATORY_UDC,

            MSG_CUSTOMER_MANDATORY_UDC_CANNOT_DELETE,

            MSG_LOCATION_MANDATORY_UDC,

            MSG_LOCATION_MANDATORY_UDC_CANNOT_DELETE,

            MSG_METER_MANDATORY_UDC,

            MSG_METER_MANDATORY_UDC_CANNOT_DELETE,

            /// <summary>
            /// 6881 stands alone. MSG_MANDATORY_UDC_CANNOT_CHANGE returns to 689, and that run ends
            /// with MSG_CUSTOMER_HAS_FINAL_STATUS at 707.
            /// </summary>
            MSG_METER_MANDATORY_UDC_PLEASE_ADD = 6881,

            MSG_MANDATORY_UDC_CANNOT_CHANGE = 689,

            MSG_MANDATORY_UDC_ASSOCIATED,

            MSG_DEVICE_WITH_MANUFACTURER_NO_EXISTS,

            MSG_ATLEAST_ONE_CHARGE_CALCULATION_REQD,

            MSG_UNIQUE_SERVICE_DEPENDENT_RATE_TIER_TOCHARGE,

            MSG_UNIQUE_SERVICE_DEPENDENT_RATE_TIER_EFFECTIVE_FROM,

            MSG_SERVICE_DEPENDENT_RATE_TIERS_CANNOT_EDIT,

            MSG_CYCLEPERIOD_DOES_NOT_EXIST,

            MSG_MANDATORY_UDC_VALUE,

            MSG_UNABLETOOPEN_MSRSWIPEDEVICES,

            MSG_NODELETE_DEFAULTUDCCODE,

            MSG_UNIQUE_ARRANGEMENT_WARNING_AT_COMPANY_LEVEL,

            MSG_CANNOT_DISABLE_ARRANGEMENT_WARNING_AT_COMPANY_LEVEL,

            MSG_ALREADY_HAS_OPEN_ARRANGEMENT,

            MSG_CUSTOMER_HAS_UNPOSTED_TRANSACTIONS,

            MSG_CUSTOMER_HAS_NO_OPEN_BALANCE,

            MSG_PAID_ARRANGEMENT_EXISTS,

            MSG_CUSTOMER_HAS_WAITING_STATUS,

            MSG_CUSTOMER_HAS_FINAL_STATUS,

            /// <summary>
            /// Source order and numeric order differ here: 710, then 708 and 709, then 90120, and
            /// the run resumes at 711 for MSG_WC_ALLOCATIONDETAIL_DATERANGE_ISSUE. Enum.GetValues
            /// returns members sorted by value, so it lists them in the order 708, 709, 710, 711.
            /// </summary>
            MSG_CUSTOMER_HAS_ARRANGEMENT_ONADJUSTMENT = 710,

            MSG_CUSTOMER_ON_ARRANGEMENT = 708,

            MSG_ON_ARRANGEMENT_TRANSFER_BAL,
            MSG_CREDIT_IS_FROZE = 90120,

            MSG_WC_ALLOCATIONDETAIL_DATERANGE_ISSUE = 711,

            MSG_WC_ALLOCATIONFACTOR_EFFECTIVEDATE_EXPIRYDATE,

            MSG_REPORT_DATA_EXPORTED,

            MSG_CYCLEPERIOD_OUTSIDE_BILLPERIOD_PROMPT,

            MSG_DO_NOT_ACCEPT_PAYMENTS,

            MSG_DELETE_ALL_CONFIRM,

            /// <summary>
            /// 717 through MSG_CASS_DPV_WARNING at 722. The literal 723 then continues with no gap,
            /// MSG_MRTK_NO_ERRORS reaches 725, and 726 is skipped before 727.
            /// </summary>
            MSG_SELECT_AT_LEAST_ONE_EXCEPTION_TYPE = 717,

            MSG_EMAIL_COMMUNITY_USER_LOGIN,

            MSG_OPEN_FILE_NOW,

            MSG_NO_MRTK_TEMPLATES_DEFINED,

            MSG_MRTK_ADDRESS_UPDATE_COMPLETE,

            MSG_CASS_DPV_WARNING,

            MSG_CUSTOM_FIELD_VALUE_INVALID = 723,

            MSG_TOTAL_CHARGES_CALCULATION_INVALID,

            MSG_MRTK_NO_ERRORS,

            MSG_DELETE_WILL_REMOVE_ASSOCIATION = 727,

            /// <summary>
            /// 930 to 932, then 800 alone, then 2500 and 2501; each short group starts from its own
            /// literal.
            /// </summary>
            MSG_MINSHAREAMOUNT_LESSTHAN_MAXSHAREAMOUNT = 930,

            MSG_CONFIRM_RESET_PROXY_VOTES,

            MSG_MUST_SELECT_STOCK_CLASS,

            MSG_DEPOSITNO_REGENERATION_WARNING = 800,

            MSG_VERIFY_AMS = 2500,

            MSG_VERIFY_CHANGED_ACCOUNTS,

            /// <summary>
            /// 2100, followed by 1099 on the next member.
            /// MSG_PULL_BILL_GROUP_CUSTOMER_PAYMENT_FORMAT therefore has to be set to 2101
            /// explicitly, or it would take 1100. Its run reaches MSG_SELECTED_BATCH_NOT_DRAFTS at
            /// 2122.
            /// </summary>
            MSG_UNSAVED_CHANGES_IN_FORM = 2100,
            MSG_UNSAVED_CHANGES_ASK_TO_CONT = 1099,

            MSG_PULL_BILL_GROUP_CUSTOMER_PAYMENT_FORMAT = 2101,

            MSG_INVALID_SERVICE_BALANCE_APPLICATION,

            MSG_DELETE_CONFIRM_FORMAT,

            MSG_SELECTED_BATCH_NOT_CASH_NOR_CHECKS,

            MSG_SELECTED_BATCH_NOT_CHECKS,

            MSG_SELECTED_BATCH_NO_PAY_METHODS,

            MSG_INVALID_DIRECTORY_NAME,

            MSG_INVALID_FILE_NAME,

            MSG_PROCESSED_ONE_RECORD,

            MSG_PROCESSED_RECORDS,

            MSG_PROCESS_FINISHED,

            MSG_FILE_CONTENTS_EMPTY,

            MSG_RESET_PRENOTIFICATION_FINISHED,

            MSG_RESETTING_PRENOTIFICATION,

            MSG_IO_FILE_ERROR_FORMAT,

            MSG_CHOOSE_DIFFERENT_FILE_LOCATION,

            MSG_BILLGROUP_CANNOT_BE_EMPTY,

            MSG_VALIDATECHECKRESULT_ERROR,

            MSG_VALIDATECHECKRESULT_NOTENABLED,

            MSG_VALIDATECHECKRESULT_EMPTYPAYMENT,

            MSG_SELECTED_BATCH_NOT_CREDIT_CARD,

            MSG_SELECTED_BATCH_NOT_DRAFTS,

            MSG_ENTER_LOCATION_DETAILS_OF_TEMPLATE_BEFORE_SAVE = 2601,

            MSG_SAVE_LOCATION_BEFORE_SAVE_TEMPLATE,

            /// <summary>
            /// 3100 through MSG_ADD_SERVICES at 3111.
            /// </summary>
            MSG_PAYMENTGATEWAYRESULT_DECLINED = 3100,

            MSG_PAYMENTGATEWAYRESULT_INCOMPLETE,

            MSG_PAYMENTGATEWAYRESULT_AUTHORIZATIONFAILURE,

            MSG_PAYMENTGATEWAYRESULT_USERCANCELED,

            MSG_PAYMENTGATEWAY_CANCEL_CONFIRM,

            MSG_INVALIDHTTPSFORMAT,

            MSG_RELAYSERVER_CANNOTCONNECT,

            MSG_RELAYSERVER_CLEARCLIENTCREDENTIALS,

            MSG_PAYMENTTOKEN_DELETETOKENFIRST,

            MSG_CUSTOMERPAYMENTGATEWAY_UNDEFINED,

            MSG_CUSTOMERPAYMENTGATEWAY_UNSUPPORTED,

            MSG_ADD_SERVICES,

            MSG_UNSAVED_CHANGES_OPEN_NEW_CONTROL_PANEL = 3500,

            MSG_OPEN_IN_EXISTING_CONTROL_PANEL,

            MSG_DELETE_CONFIRM_REMOVE_ASSOC = 3816,

            MSG_SPECIAL_CONDITION_CODE_DUPLICATE = 3992,

            MSG_SPECIAL_CONDITION_DESCRIPTION_DUPLICATE,

            /// <summary>
            /// 3203 to 3206, declared after 3993 though lower, so sorted lists put them before the
            /// 3500, 3816 and 3992 groups.
            /// </summary>
            MSG_STOCK_CLASS_CODE_REQUIRED = 3203,

            MSG_STOCK_CLASS_CODE_LENGTH_EXCEEDED,

            MSG_STOCK_CLASS_DESC_REQUIRED,

            MSG_STOCK_CLASS_DESC_LENGTH_EXCEEDED,

            MSG_MUST_SELECT_WORK_ORDER = 3900,

            /// <summary>
            /// 4000 through MSG_MUST_SPECIFY_X_IN_ORDER_TO_SPECIFY_Y at 4007. After three single
            /// literals (3820, 777, 3821), the run picks up again at 4008.
            /// </summary>
            MSG_SYNTEL_WEB_SERVICE_CONNECT_FAIL = 4000,

            MSG_SYNTEL_ACCOUNT_NOT_CONFIGURED,

            MSG_SYNTEL_NOT_AUTHORIZED,

            MSG_TRANSFER_PAYMENT_GREATER_THAN_0,

            MSG_CONFIRM_TRANSFER_PAYMENT,

            MSG_FROM_DATE_EARLIER_THAN_TO_DATE,

            MSG_GENERAL_EXPORT_SUCCESS,

            MSG_MUST_SPECIFY_X_IN_ORDER_TO_SPECIFY_Y,

            MSG_CANCEL_MOVE_IN = 3820,

            MSG_SELECT_ATLEAST_ONE_READ_TYPE_SELECTION_MODIFIER = 777,

            MSG_MUST_BE_GREATER_THAN_ONE = 3821,

            /// <summary>
            /// 4008 continues the 4000 run. The eleven members through
            /// ChangeReadTypeConfirmationMessage take 4008 to 4018, names without the MSG_ prefix
            /// included; 4019 and 4020 are then skipped.
            /// </summary>
            MSG_MUST_SELECT_UTILITY_STATUS = 4008,
            VoidTransactions,
            MSG_IMPORT_CONFIRM_FORMAT,
            MSG_SELECTED_BATCH_DATE_NOT_IN_POSTING_RANGE,
            MSG_LOCATION_IS_INACTIVE,

            MSG_SELECT_AT_LEAST_ONE_RATE_USAGE_MEASUREMENT_TYPE,

            MSG_SELECT_RATE_SERVICE_BEFORE_ADVANCED_TIER_OPTIONS,

            CreditReviewProviderNotConfigured,
            CreditReviewProviderCannotExport,
            InactiveRegisterUtilizationMessage,
            ChangeReadTypeConfirmationMessage,

            /// <summary>
            /// 4021 and 4022.
            /// </summary>
            MSG_QUICKCUSTOMERUTILMOVEIN_BASE = 4021,
            MSG_QUICKCUSTOMERUTILMOVEIN_WITHERRORS,


            /// <summary>
            /// 8000 to 8002, then 9000 to 9002.
            /// </summary>
            MSG_DELETE_UNBILLED_USAGE = 8000,

            MSG_DELETE_UNBILLED_USAGE_SUCCESS,

            MSG_DELETEALL_UNBILLED_USAGE,

            MSG_MAX_VALUE_MISC_FEE_DETAILS = 9000,

            MSG_ISPOSITIVE,

            MSG_MAX_TOTAL_MISC_FEE_DETAILS,

            /// <summary>
            /// 736 stands alone between runs. MSG_DELETE_PERMISSIONS is then set to 9003 to
            /// continue the 9000 run, which reaches MSG_NO_RECORDS at 9009.
            /// </summary>
            MSG_USAEPAY_TOKENIZATION_WARNING = 736,

            MSG_DELETE_PERMISSIONS = 9003,

            MSG_UNPOSTED_PAYMENTS_WITH_INTEREST,

            MSG_CLEAR_ALL_UNBILLED_WARNING,

            MSG_CHECKBOX_CLEAR_ALL_UNBILLED_WARNING,

            MSG_NOTHING_TO_POST,

            MSG_UNABLE_TO_LAUNCH_CITYWORKS,

            MSG_NO_RECORDS,
            MSG_FIPS_PAYMENT_PROVIDER_EXCEPTION = 90018,

            /// <summary>
            /// 90020 through MSG_NO_MAIL_SERVER_CONFIG at 90024.
            /// </summary>
            MSG_MUST_SELECT_CUSTOMERS_TO_INCLUDE = 90020,

            MSG_MUST_INCLUDE_SUBJECT,

            MSG_MUST_INCLUDE_EMAIL_BODY,
            MSG_EDIT_NO_MAIL_SERVER_CONFIG ,
            MSG_NO_MAIL_SERVER_CONFIG,

            /// <summary>
            /// 90030 to 90032, then 90034 and 90050 alone.
            /// </summary>
            MSG_USER_LICENSE_LIMIT = 90030,

            MSG_FAILED_AMS_SELECTION,

            MSG_AMS_PROCESS_ERRORS,

            MSG_DUPLICATE_AMR_IMPORT = 90034,

            MSG_AMS_SCHEDULED_BROADCAST_DATE_IN_PAST = 90050,

            /// <summary>
            /// 999999 stands alone. The three members after it also carry literals (9011, 4500,
            /// 90074), so none of them depends on it.
            /// </summary>
            MSG_SCHEDULED_BROADCAST_SUCCESSFUL = 999999,

            MSG_MAX_TOTAL_INSTALL_AMOUNT = 9011,
            MSG_MUST_SELECT_COMM_TYPE = 4500,
            MSG_REJECT_PAYMENT_REV_ON_DEP_REFUNDS = 90074,

            /// <summary>
            /// 90089 through MSG_ENABLE_WEB_ACCOUNT_CREATION at 90093. The literal 90094 continues
            /// without a gap up to 90097, and 90098 likewise continues to 90099.
            /// </summary>
            MSG_CONFIRM_TOGGLE_WEB_ACCOUNT_CREATION = 90089,
            /// <summary>IsAllowed status has been changed successfully!</summary>
            MSG_TOGGLE_WEB_ACCOUNT_CREATION_SUCCESS,
            /// <summary>Failed to toggle IsAllowed status.</summary>
            MSG_TOGGLE_WEB_ACCOUNT_CREATION_FAIL,
            /// <summary>Web Account Creation is disabled. Please enable it to toggle IsAllowed status!</summary>
            MSG_DISABLE_WEB_ACCOUNT_CREATION,
            /// <summary>Web Account Creation setting is set to disable. Do you want to enable it now to toggle IsAllowed status?</summary>
            MSG_ENABLE_WEB_ACCOUNT_CREATION,

            MSG_AUTOPAY_DEFERRED_CHARGE_SELECTION = 90094,

            MSG_SSNORDLNO_DETAILS_EXISTS,

            MSG_ENTER_VALID_EMAIL_ADDRESS,

            MSG_ENTER_REQUIRED_FORM_DETAILS,

            MSG_INSUFFICIENTPERMISSIONS = 90098,

            MSG_NON_PRIMARY_CUSTOMER_NSF_FEE,

            MSG_INVALID_TRAN_BALANCE_APPLICATION = 90115,

            MSG_NO_MANUAL_DEPOSIT_OVERPAY = 90116,

            MSG_N_UDCS_ADDED_FAILED = 90122,
            MSG_SSNORDLNO_DETAILS_ACP_EXISTS = 90195,

            /// <summary>
            /// From here every member has its own literal, starting at 1000000, so line order no
            /// longer matters and a new member needs only an unused number. Some numbers are
            /// skipped: 1000010 and 1000029 belong to neither message enum, while 1000017, 1000018
            /// and 1000038 to 1000041 are ClientMessageName's.
            /// </summary>
            MSG_DISK_TEMPLATE_UNAVAILABLE = 1000000,

            MSG_FAILED_TO_PARSE_TEMPLATE = 1000001,

            MSG_FAILED_TO_EMBED_IMAGE = 1000002,

            MSG_SELECT_IMAGE_TO_EMBED = 1000003,

            MSG_IMAGE_TYPE_FILTER = 1000004,

            MSG_FAILED_DOCUMENT_TEMPLATE_CONVERSION = 1000005,

            MSG_NOT_A_VALID_LINK_ADDRESS = 1000006,

            MSG_NOT_A_VALID_IMAGE_URL = 1000007,

            MSG_ENTER_VALID_IMAGE_URL = 1000008,

            MSG_AT_LEAST_ONE_COMM_PREF_SELECTED = 1000009,
            MSG_ACCOUNT_IN_FINAL_STATE_DO_CONTINUE = 1000011,
            MSG_ERROR_PERSISTING_COMM_PREFS = 1000012,
            /// <summary> Confirm before persisting email address to email preference to prevent admin from entering incorrect email address to customer communication preference.</summary>
            MSG_NO_EMAIL_FOR_EMAIL_PREFERENCE = 1000013,
            /// <summary> Confirm before persisting mobile phone to phone preference to prevent admin from entering incorrect mobile phone to customer communication preference.</summary>
            MSG_NO_PHONE_FOR_PHONE_PREFERENCE = 1000014,
            MSG_FAILED_TO_LOAD_COMMUNICATION_PREFERENCES = 1000015,
            MSG_ADD_REVIEW_SERVICES = 1000016,
            MSG_FAIL_QBO_DISCONNECT = 1000019,
            MSG_UNEXPECTED_ERROR_QBO_DISCONNECT = 1000020,
            MSG_CONNECT_QBO_SUCCESSFUL = 1000021,
            MSG_PROMPT_ALLOW_QBO_CONNECT = 1000022,
            MSG_INFO_NORDABEX_GL = 1000023,
            MSG_INCOMPLETE_QBO_CONFIG = 1000024,
            /// <summary> Inform that an unexpected error was encountered during a connect attempt.</summary>
            MSG_QBO_UNEXPECTED_CONNECT_ERROR = 1000025,
            MSG_QBO_REQUIRES_AUTH = 1000026,
            MSG_QBO_READONLY = 1000027,
            MSG_QBO_SUBSCRIPTION_UNKNOWN = 1000028,
            MSG_SEARCH_REFRESH = 1000030,
            /// <summary> Inform that export was completed with errors. </summary>
            MSG_SUCCESS_WITH_ERRORS_REPORT = 1000031,
            /// <summary> Inform that export failed with details in attached error report. </summary>
            MSG_EXPORT_FAILED_REPORT = 1000032,
            /// <summary> Inform that export failed with no error details available. </summary>
            MSG_EXPORT_FAILED_NO_ERRORS = 1000033,
            /// <summary> Inform that an unexpected failure was encountered during the export process. </summary>
            MSG_GL_EXPORT_BAD_FAIL = 1000034,
            /// <summary> Inform that no records are available to be reported in the error report. </summary>
            MSG_ERROR_RECORDS_NOT_FOUND = 1000035,
            /// <summary> Confirm you want to disconnect from QBO. </summary>
            MSG_CONFIRM_QBO_DISCONNECT = 1000036,
            MSG_QBO_UNKNOWN_CONNECT_RESULT = 1000037,

            MSG_FAILED_TO_LOAD = 1000042,

            MSG_MUST_SELECT_ONE_ROUTE_LOCATION = 1000045,
            MSG_SEE_ERROR_LOGS_FOR_DETAILS = 1000051,
            MSG_ROUTE_DETAIL_IN_USE = 1000052,
            MSG_ADDRESS_ERRORS_ON_FORM_TO_CONTINUE = 1000053,
            MSG_HOST_ROUTE_CANNOT_BE_SAME_AS_NEW_ROUTE = 1000054,
            MSG_SELECT_ATLEAST_ONE_TO_REINSTATE = 1000056,
            MSG_READDREMOVEDSERVICE = 1000057,
            MSG_CONFIRM_QBO_DISCONNECT_OTHERCOMPANIES = 1000059,
            MSG_SMART_CARD_LOGIN_FAILED = 1000060,
            MSG_NO_VALID_CERT_FOUND = 1000061,
            MSG_NO_USER_FOUND_MATCH_SMART_CARD = 1000062,
            MSG_NO_EMAIL_FOUND_SMART_CARD = 1000063,
            MSG_NUMBER_OF_OPEN_ACPS_EXCEEDED = 1000064,
            /// <summary>Some records processed but with errors. Click OK to view processing logs</summary>
            MSG_RECORDS_PROCESSED_WITH_ERRORS = 1000065,
            /// <summary>Error retrieving Process Error from server. See logs for details.</summary>
            MSG_ERROR_RETRIEVING_PROCESS_ERRORS = 1000066,

            MSG_DEFAULT_TESTING_SCHEDULE_CONFIRM = 1000069,

            MSG_CUSTOMER_HAS_BAD_DEBT = 1000070,
            // The messages the client's screens name beyond those above, numbered on from the highest.
            ALPHA128_NO_SPACE_PATTERN = 1000071,
            ALPHA16_PATTERN = 1000072,
            ALPHA32_PATTERN = 1000073,
            ALPHA50_PATTERN = 1000074,
            ALPHA64_PATTERN = 1000075,
            ALTSERVICE_NO_MEASURE_UNIT_SELECTED = 1000076,
            AMSRecordsCountMsg = 1000077,
            AMS_InvalidAddressLength = 1000078,
            APP_TYPE_EMPTY = 1000079,
            APP_TYPE_START_WITH_NUMBER = 1000080,
            AR_BalanceIncludeCheck = 1000081,
            ATTEMPTED_SAVE_NONE_SELECTED = 1000082,
            AUTHORIZATION_INSUFF_PRIVILEGES = 1000083,
            AccCreatedAutoGenerateAccountNo = 1000084,
            Acc_Status_DB_Export_Error_Occured = 1000085,
            Acc_Status_Records_Exported_Successfully = 1000086,
            AccessRestricted = 1000087,
            AccountNoNotFound = 1000088,
            AcctExist = 1000089,
            AddLienValueGT0Required = 1000090,
            AddressNotFound = 1000091,
            AllZeroRecordsProcessed = 1000092,
            AmountGreaterThanDue = 1000093,
            Application_ThreadException = 1000094,
            AssociateCustomerToLocation = 1000095,
            AssociateLocationToCustomer = 1000096,
            AtLeastOneServiceRequired = 1000097,
            AtLeastOneTaxBracketRequired = 1000098,
            AtLeastOneUsgMeasurementTypeMustBeChecked = 1000099,
            AuthCodeWithValue = 1000100,
            AutoPayCompanyDepositWarningMessage = 1000101,
            BAS_InvalidMinAndMaxPeriod = 1000102,
            BAS_NoPeriodDefined = 1000103,
            BAS_StartAndEndPeriodCantBeTheSame = 1000104,
            BatchDateInvalidEntryWithRange = 1000105,
            BatchNoMessage = 1000106,
            BilBilAreYouSureYouWishToCreateSOC = 1000107,
            Billing_ViewPendingBillsWindow_ProcessErrorTitle = 1000108,
            CANT_DELETE_ITEM_USED_ELSEWHERE = 1000109,
            CE_MINIMUM_AMOUNT = 1000110,
            CE_REQUIRED_USAGEMEASUREMENT_TYPE = 1000111,
            CLOSE_BATCH = 1000112,
            CNF_ALIGN_CHECK_PRINTER = 1000113,
            CNF_RECORD_CONFIRMATION = 1000114,
            CNF_VOID_CHECK = 1000115,
            CNF_VOID_REPRINT = 1000116,
            COMPARE_VALIDATION = 1000117,
            CONFIRM_UTILITY_REACTIVATION = 1000118,
            CONTINUEREPEATSSN = 1000119,
            CORS_Msg_DeleteDependantConfirmation = 1000120,
            CREATE_PRINT_STATEMENT = 1000121,
            CUSTOMER_HAS_NO_LOCATION = 1000122,
            CUSTOMER_LOCATION_NOT_FOUND = 1000123,
            CancelMoveIn = 1000124,
            CannotAddRateTier = 1000125,
            CannotMoveIn_Enroll = 1000126,
            CannotTransferBalance = 1000127,
            CassLockExpired = 1000128,
            CassServerCount = 1000129,
            CassServerTimeout = 1000130,
            ChangesNotApplicableForSavingDueToException = 1000131,
            ClassificationRequired = 1000132,
            ClientAcceptAddressCorrections = 1000133,
            ClientAnExistingPaymentArrangementAlreadyExists = 1000134,
            ClientCGTRPTValidateCode = 1000135,
            ClientCancelAllTransactionsToDeleteArrangement = 1000136,
            ClientCustomerDoesnotHaveBalanceTocreateArrangement = 1000137,
            ClientMustSaveBeforeDeletePaymentArrangementOrAddArrangement = 1000138,
            ClientNoAddressToCorrected = 1000139,
            ClientNotAllowToCreatePaymentArrangementForLockedCustomer = 1000140,
            ClientNotAllowToCreatePaymentArrangementForSuspendedCustomer = 1000141,
            ClientPrintAddressCorrectionReport = 1000142,
            ClientReportFileNotFound = 1000143,
            ClientUnPostedTransactions = 1000144,
            Client_No_Recs_Import = 1000145,
            Client_No_WO_Records = 1000146,
            Client_Recs_Export_Success = 1000147,
            Client_Recs_Import_Success = 1000148,
            Client_Work_Order_Checked = 1000149,
            CollectionDefault = 1000150,
            ColumnNameValueNotValid = 1000151,
            CommonControlPanelBaseUnsavedTabError = 1000152,
            Common_SaveSuccess = 1000153,
            ConAdrsLocLnk2 = 1000154,
            Config_Is_Invalid = 1000155,
            ConfirmDelete = 1000156,
            ConfirmDeleteAll = 1000157,
            ConfirmDeleteAllUnbilledUsage = 1000158,
            ConfirmDeleteEndorsementDefinition = 1000159,
            ConfirmPrint = 1000160,
            ConflictingUpdates = 1000161,
            ControlPanel_ACPResizeError = 1000162,
            ControlPanel_ACPResizeErrorDueToUnsavedChanged = 1000163,
            ControllerInitializationFailure = 1000164,
            ConvenienceFeeExistsForPayMethod = 1000165,
            CorrectedAddress = 1000166,
            CouldNotLoadCommunicationPreferences = 1000167,
            CusRadNoRadSelected = 1000168,
            CustomerContactNotAvailable = 1000169,
            CustomerContactWizard_ErrorOccuredWhileLoading = 1000170,
            CustomerContactWizard_PleaseSpecifyEmailMessageBody = 1000171,
            CustomerContactWizard_PleaseSpecifyEmailSubject = 1000172,
            CustomerDoesNotHaveUtility = 1000173,
            CustomerForLocationNotPresent = 1000174,
            CustomerHasUnpostedTransaction = 1000175,
            CustomerIsOnArrangement = 1000176,
            CustomerLocationNotFound = 1000177,
            CustomerNoNotExist = 1000178,
            CustomerNoNotValid = 1000179,
            CustomerWebAccountCreationModifyFailed = 1000180,
            DATE_PATTERN = 1000181,
            DEFAULTCANTDELETE_EXP = 1000182,
            DIRTY_REVERSAL_WINDOW = 1000183,
            DO_CONNECT_QBO = 1000184,
            DUPLICATE_VALUE = 1000185,
            DUPLRCRDEXISTS = 1000186,
            DateToShouldBeGreaterThanDateFrom = 1000187,
            DefaultCannotDelete = 1000188,
            DeleteConfirmation = 1000189,
            DependentBaseService = 1000190,
            DisableCustomerWebAccountCreation = 1000191,
            DisableWebAccountCreation = 1000192,
            DiskTemplateMissing = 1000193,
            DispCustomerInformation = 1000194,
            DisplayPostingTotalReport = 1000195,
            DisplayStatement = 1000196,
            DoNotAcceptsPayments = 1000197,
            DocumentXamlParsingFailure = 1000198,
            DueDtLtStmtDt = 1000199,
            DuplicateEffectiveDate = 1000200,
            DuplicateSerialNumber = 1000201,
            DuplicateToCharge = 1000202,
            EAR_AsOfDateNotInFiscalYear = 1000203,
            EDIT_YES_NO = 1000204,
            EFFECTIVE_DATE_CANNOT_BE_A_PAST_DATE = 1000205,
            ELDATOInsufficientData = 1000206,
            EMC0080 = 1000207,
            EMPTY_VALIDATOR = 1000208,
            ENDUTILPLANBILLING = 1000209,
            END_POST_EMPTY = 1000210,
            END_POST_GT_ZERO = 1000211,
            END_POST_INVALID = 1000212,
            ENTER_THE_NEW_CERTIFICATE_NO = 1000213,
            ENTER_THE_REASSIGN_LOCATION_NO = 1000214,
            EP_GL_ACCOUNTS_EMPTY = 1000215,
            ERR233 = 1000216,
            ERR289 = 1000217,
            ERR529 = 1000218,
            ERR534 = 1000219,
            ERR535 = 1000220,
            ERR536 = 1000221,
            ERR537 = 1000222,
            ERROR336 = 1000223,
            ERROR_NO_PURCHASING_CO_INFO = 1000224,
            ERROR_SERVER_INSTANCE = 1000225,
            ERR_1000011 = 1000226,
            ERR_INCORRECT_REPRINT_CHECK = 1000227,
            ERR_INVALID_CHECK_NO = 1000228,
            ERR_INVALID_MIN_LENGTH_WITHOUT_SPC = 1000229,
            ERR_INVALID_POSITIVE = 1000230,
            ERR_INVALID_PRINTER = 1000231,
            ERR_NO_EXPORT_DATA = 1000232,
            ERR_NO_RECORD_SELECTED = 1000233,
            ERR_NO_RECORD_TO_EXPORT = 1000234,
            EXIT_CONFIRMATION = 1000235,
            EXIT_CONFIRMATION_MULTIPLE_OPEN_TAB = 1000236,
            EXTINTRFACE_CONFIG_XML_FAILURE = 1000237,
            EX_GENERAL_ACCOUNTS_NUMBER_NOT_FOUND = 1000238,
            EX_GENERAL_NO_RECORDS_FOUND = 1000239,
            E_SERVICETYPEISREQUIRED = 1000240,
            EditLocation_StockTab__ConfirmNew = 1000241,
            EditLocation_StockTab__ConfirmNew_MultipleCertsAllowed = 1000242,
            EditMeterReadFrm_DeleteWorkOrder = 1000243,
            EditMeterReadFrm_NoReadingExist = 1000244,
            EditServiceDescription_ConsNoInvalidRange = 1000245,
            EmailAddressesInvalid = 1000246,
            EmailClientServerNotSetup = 1000247,
            EmailFromAddressInvalid = 1000248,
            EmailMissingSubject = 1000249,
            EmptyMeasurementTypePerService = 1000250,
            EmptyRecordCount = 1000251,
            EnableWebAccountCreation = 1000252,
            ErrorInvalidAcctNum = 1000253,
            ErrorInvalidLocNo = 1000254,
            ErrorInvalidStmtDueDate = 1000255,
            ErrorMoneyMessage = 1000256,
            ErrorMsgSelectedTransactionsPosted = 1000257,
            ErrorMustSelectToServiceLoc = 1000258,
            ErrorSelectServiceForm = 1000259,
            ExportFileGenerated = 1000260,
            ExportPathNotFound = 1000261,
            ExportPathRequired = 1000262,
            ExportSucceeded = 1000263,
            ExportedFileSavedAt = 1000264,
            ExternalBillExport_AllRecordsExportedSuccessfully = 1000265,
            ExternalBillExport_General_Error = 1000266,
            FIELD_NAME_ERROR = 1000267,
            FIELD_NAME_START_DIGIT = 1000268,
            FIELD_NOTINCLUDED_LINEBREAK_ERROR = 1000269,
            FIELD_SIZE_NOT_A_NUMBER = 1000270,
            FILE_DELIMITER_EMPTY = 1000271,
            FIPS_NotCompatible_TripleDES = 1000272,
            FOAC_PATTERN = 1000273,
            FROM_DATE_IS_GREATER_THAN_TO_DATE = 1000274,
            FileDoesNotExists = 1000275,
            FileFrozen = 1000276,
            FileImageFilterFormat = 1000277,
            FileImageSelectTitle = 1000278,
            FinalPostingPrincipalAmounCompare = 1000279,
            FixedCost_And_PercentageCost_Required = 1000280,
            GLInterfaceSuccesfullyCompleted = 1000281,
            GLRequired = 1000282,
            GeneralAddressingExceptionDefaultDataClass1WithWarningCode = 1000283,
            GeneralAddressingExceptionWarningCode = 1000284,
            GeneralAddressingWarning = 1000285,
            Generic_err = 1000286,
            GetMessageTemplatesGetFileFailed = 1000287,
            GetPreviousNoMoveInsFound = 1000288,
            Gl_Export_NoInfoEntered = 1000289,
            Gl_Qbo_AccountNotFoundOnCunify = 1000290,
            Gl_Qbo_CannotGenerateReport = 1000291,
            Gl_Qbo_ExportProcessFailed = 1000292,
            Gl_Qbo_ExportProcessWithError = 1000293,
            Gl_Qbo_NeedsAuthentication = 1000294,
            Gl_Qbo_RefreshSearchResults = 1000295,
            Gl_Qbo_TransactionsExportedWithErrors = 1000296,
            Gl_Qbo_UserNeedsAuthenticationSilent = 1000297,
            IASMissingRequiredArgument = 1000298,
            ICBillGroup_Confirm = 1000299,
            IDS_DELETE_CONFIRMATION = 1000300,
            IDS_MSG_GREATER_THAN_EQUAL_TO = 1000301,
            IDS_NO_INPUT_FOR_TEMPLATE_SAVE = 1000302,
            IDS_NO_OUTPUT_FOR_TEMPLATE_SAVE = 1000303,
            IDS_NO_TEMPLATES = 1000304,
            IDS_TEMPLATE_ALREADY_EXIST = 1000305,
            INF_NO_SEARCH_RECORD_FOUND = 1000306,
            INVALID_AMOUNT = 1000307,
            INVALID_AMOUNT_GREATER_THAN_ZERO = 1000308,
            INVALID_DATE_FORMAT = 1000309,
            INVALID_DECIMAL = 1000310,
            INVALID_DECIMAL_FORMAT = 1000311,
            INVALID_EMAIL = 1000312,
            INVALID_FLOAT = 1000313,
            INVALID_FORMAT = 1000314,
            INVALID_INTEGER = 1000315,
            INVALID_LENGTH = 1000316,
            INVALID_MAX_LENGTH = 1000317,
            INVALID_MIN_LENGTH = 1000318,
            INVALID_MIN_VALUE = 1000319,
            INVALID_NUMERIC = 1000320,
            INVALID_PATTERN = 1000321,
            INVALID_RANGE = 1000322,
            INVALID_SPECIAL_CONDITION_CODE = 1000323,
            INVALID_SPECIAL_CONDITION_DESC = 1000324,
            ImageLinkFormatMessage = 1000325,
            ImageLoadingFailure = 1000326,
            ImportPaymentsCustomersNotSelect = 1000327,
            InActiveBillingAdrs = 1000328,
            InActiveCustomer = 1000329,
            IncorrectAccountNo = 1000330,
            InvalidCurrencyFormat = 1000331,
            InvalidForm = 1000332,
            InvalidIncludeGLChecked = 1000333,
            InvalidLienValue = 1000334,
            InvalidMaximumCharge = 1000335,
            InvalidPaymentDateRange = 1000336,
            InvalidSaveExit = 1000337,
            InvalidSelection = 1000338,
            InvalidTotalChargesCalculation = 1000339,
            InvalidValueReset = 1000340,
            Invalid_Data_ComboBox = 1000341,
            Invalid_Location_No = 1000342,
            LAST_CHECKED_ROW_LINE_BREAK_ERROR = 1000343,
            LINES_RECORD_EMPTY = 1000344,
            LOCATION_HAS_NO_CUSTOMER = 1000345,
            LoadingProviderAssembly = 1000346,
            LocationIDCheck = 1000347,
            LocationNoForAccountNotExist = 1000348,
            LocationNoNotValid = 1000349,
            LocationNotActive = 1000350,
            LocationNotAssociatedWithCustomer = 1000351,
            LocationNotPresent = 1000352,
            LockBoxFileEmpty = 1000353,
            MDMExportSuccess = 1000354,
            MDMMeterReadingExReadException = 1000355,
            MDMNoRecordsFound = 1000356,
            MESSAGENOTFOUNDEXCEPTION = 1000357,
            MSG_AUTO_GENERATED_ACCOUNTNO = 1000358,
            MSG_CONFIRM_DELETE = 1000359,
            MSG_CONFIRM_POST_AND_CREATE = 1000360,
            MSG_CONNECT_QBO_INSTRUCTIONS = 1000361,
            MSG_CONNECT_QBO_MISSING_CONFIG = 1000362,
            MSG_CONNECT_QBO_QUESTION = 1000363,
            MSG_CONNECT_QBO_SUCCEEDED = 1000364,
            MSG_DISCONNECT_QBO_OTHER_PROFILES_CONNECTED = 1000365,
            MSG_DISCONNECT_QBO_QUESTION = 1000366,
            MSG_FAIL_CONNECT_QBO = 1000367,
            MSG_FAIL_DISCONNECT_QBO = 1000368,
            MSG_FAIL_DO_DISCONNECT_QBO = 1000369,
            MainNameRequired5 = 1000370,
            MandatorySetupQuickCustomerUtilitiesSelectOneService = 1000371,
            MandatoryTextLength = 1000372,
            MassChangeAccountStatusConfirmMessage = 1000373,
            MaxTax = 1000374,
            Maximum_number_of_ACP_is_nine = 1000375,
            MessageBalanceMoveOnSameLocation = 1000376,
            MessageCannotTransferBalanceServiceChanged = 1000377,
            MessageConfirmBalanceTransfer = 1000378,
            MessageConfirmPostAndCreate = 1000379,
            MessageNoBalanceForTransfer = 1000380,
            MessageNotAllowedBalanceMoveCustomerUnposted = 1000381,
            MessageSearchNoResults = 1000382,
            MessageSelectAtLeastOneService = 1000383,
            MeterReadRecordsNotFound = 1000384,
            MeterReadSaveWithProblems = 1000385,
            MeterSizeMin = 1000386,
            MinFieldValueReq = 1000387,
            Misc_Amt_Exceeds_Max = 1000388,
            Misc_Qty_Exceeds_Max = 1000389,
            ModelWasModifiedToIncludeTestingFields = 1000390,
            MsgConfirmPostCreate = 1000391,
            MsgRemovePaymentMethodConfirm = 1000392,
            Msg_Report_NotFound = 1000393,
            NDE_COULD_NOT_FIND_ADDRESS_USING_SOURCE = 1000394,
            NORDABEX_CLT_2633 = 1000395,
            NORDABEX_CLT_3047 = 1000396,
            NORDABEX_CLT_5000070 = 1000397,
            NORDABEX_UMS_Client_EMPTY_INCLUDE_OPTION = 1000398,
            NO_CUSTOMER_ON_FILE = 1000399,
            NO_LOCATION_ON_FILE = 1000400,
            NO_OF_LINE_PER_RECORD_ERROR = 1000401,
            NUM3_PATTERN = 1000402,
            NoActiveUtilityForFinalBill = 1000403,
            NoBudgetBillAvailable = 1000404,
            NoCustomersSelectedForSending = 1000405,
            NoData = 1000406,
            NoDataFoundBasedOnSelectedLimitOptions = 1000407,
            NoDataToOutput = 1000408,
            NoDateForFinalBillWizard = 1000409,
            NoMailSettingError_Admin = 1000410,
            NoMailSettingError_NotAdmin = 1000411,
            NoOpenedBillingsEx = 1000412,
            NoRecordsFound = 1000413,
            NoRecordsToProcess = 1000414,
            NoReportGrid = 1000415,
            NoStockClassSelected = 1000416,
            NoUtilitySelected = 1000417,
            NonBlankRequiredForSerialNumber = 1000418,
            NotOnlyDetail = 1000419,
            NotificationCustomerIsMissingEmail = 1000420,
            NotificationCustomerIsMissingPhone = 1000421,
            OPEN_CUSTOMER_ARRANGEMENT_ON_ENABLE_PAYMENT_ARRANGEMENTS = 1000422,
            OnArrangementConfimation = 1000423,
            OnArrangementFinalBill = 1000424,
            OneTierLeftIsRequired = 1000425,
            OpenSavedReport = 1000426,
            PIV_CERTIFICATE_AVAILABLE = 1000427,
            PIV_EMAIL_ADDRESS_ERROR = 1000428,
            PIV_USER_AUTHORIZATION_FAILED = 1000429,
            PIV_USER_VALIDATION_FAILED = 1000430,
            PROCESS_COMPLETED = 1000431,
            PT_ConfirmRemove = 1000432,
            PaymentDateLtStatementDate = 1000433,
            Payments = 1000434,
            PersonCommunicationPreferencesNotSaved = 1000435,
            PersonDOBError = 1000436,
            PhoneAndOrEmailMustBeSelected = 1000437,
            PleaseSelectDefaultMeasureUnitForUsageEstimationOfTheSelectedAltServiceType = 1000438,
            PostBillMessage = 1000439,
            PostBillWarning = 1000440,
            PostTotalsMessage = 1000441,
            PostTranRepotPrintConfirmation = 1000442,
            PrintInvoices = 1000443,
            ProceedingFinalBillWillDeleteAllUnpostedCharges = 1000444,
            ProcessComplete = 1000445,
            ProcessCompleted = 1000446,
            Process_CompleteSaveTo = 1000447,
            Process_NoRecords = 1000448,
            PromptDeleteConfirmation = 1000449,
            QEnG_Acc_Qry_No_RcdFnd = 1000450,
            QEn_Acc_Qry_No_RcdFnd = 1000451,
            QuestionCloseApplication = 1000452,
            QuestionCloseApplicationSecondWarning = 1000453,
            RECORD_NOT_FOUND = 1000454,
            RECORD_NOT_SAVED_MISC = 1000455,
            REPLACE_LENGTH_NOT_MATCHINGNESS = 1000456,
            RES_524_CLIENT_PROCESS_RUNNING = 1000457,
            RVE_90021 = 1000458,
            RVE_90022 = 1000459,
            RVE_90024 = 1000460,
            RangeNeededNotFeedBack = 1000461,
            RateDetailTierExists = 1000462,
            RateMD14 = 1000463,
            RateResolutionSeeWarningReportForMoreDetails = 1000464,
            RateResolutionSelectedServicesNotSettedUp = 1000465,
            RateUsedInBill = 1000466,
            ReadTypeMandatory = 1000467,
            ReadingExceptionSuppression_ConfirmDelete = 1000468,
            RecordIsDirtyByUser = 1000469,
            RecordNotFound = 1000470,
            Refund_UtilityStatus_Validation = 1000471,
            ReinstateAmountIsGreaterThanWrittenOff = 1000472,
            ReinstateSelection = 1000473,
            RemoveWorkOrderOnWOCompleteStatus = 1000474,
            ReportGenerationFailed = 1000475,
            ReportQueryDuplicate = 1000476,
            ReportQueryNameRequiredWithQuery = 1000477,
            RepostGLTransQuestion = 1000478,
            RequireService = 1000479,
            ResetProxyVotes = 1000480,
            RightDateRequired = 1000481,
            SELECT_AT_LEAST_ONE = 1000482,
            SERVICE_REQUIRED = 1000483,
            SERVICE_SELECTION_IS_MANDATORY = 1000484,
            SETTINGS_NOT_SAVED = 1000485,
            SIZE_EMPTY = 1000486,
            START_POST_EMPTY = 1000487,
            START_POST_GT_END_POST = 1000488,
            START_POST_PLACE_GT_ZERO = 1000489,
            START_POS_INVALID = 1000490,
            STATEMENT_NEEDS_TO_BE_IMPORTED = 1000491,
            SaveNotSuccessful = 1000492,
            SearchInactiveLocationError = 1000493,
            SeasonalRateIsNotDefined = 1000494,
            Seasonal_rate_not_set = 1000495,
            SelectARow = 1000496,
            SelectAtLeastBillType = 1000497,
            SelectAtLeastOneCommunicationPreference = 1000498,
            SelectAtLeastOneProperty = 1000499,
            SelectAtleastOneGLCode = 1000500,
            SelectGLAccountStatus = 1000501,
            SelectReversalCustomer = 1000502,
            Select_Value_For_Field_X = 1000503,
            ServiceAppliedAmountMoreThanCurrentBalance = 1000504,
            ServiceOpenCreditNotAvailable = 1000505,
            Service_Required = 1000506,
            SessionIDClosed = 1000507,
            ShowAccountControlPanel = 1000508,
            ShowPostingTotals = 1000509,
            ShowTransferBalTO = 1000510,
            SpecialCondition_CantDelete_ServiceHasCondition = 1000511,
            SplitDestinationMatchesSource = 1000512,
            SystemFailure = 1000513,
            TemplateNotAvailable = 1000514,
            ToDateLtFromDate = 1000515,
            ToDateMustBeGreaterThanFromDate = 1000516,
            ToggleCustomerWebAccountCreationSuccessful = 1000517,
            TokenizationEnabledWarning = 1000518,
            TooLateToEditTierMessage1 = 1000519,
            TotalErrorsDuringImport = 1000520,
            TranAppliedAmountMoreThanCurrentBalance = 1000521,
            TranIsInArrangement = 1000522,
            TranReversed = 1000523,
            TransactionArrg = 1000524,
            TransactionDateIsNotValid = 1000525,
            TransactionDateisnotValidAsCompare = 1000526,
            TransactionNotSelected = 1000527,
            TransactionReferenceNotCompleted = 1000528,
            Transactions = 1000529,
            UCL_UMS_69 = 1000530,
            UI_General_Validation_Please_Correct = 1000531,
            UMSE_Delete_Q = 1000532,
            UMSE_RateExists = 1000533,
            UMSE_RouteExists = 1000534,
            UMSS_RT_0006 = 1000535,
            UMS_9999 = 1000536,
            USAGEFACTORVALUE = 1000537,
            USER_INACTIVE = 1000538,
            USER_LOCKED = 1000539,
            USER_UNAUTHORIZED = 1000540,
            USER_VALIDATION_FAILED = 1000541,
            USE_IN_BILLING = 1000542,
            USP_CAPTION_COLUMN_ISACTIVE = 1000543,
            USP_CONFIRMATION_SERVICE_NOT_BILLED = 1000544,
            USR_SearchCriteriaEmpty = 1000545,
            US_VALIDATION_FAILURES = 1000546,
            UnableToPostOrCreateDelinquency = 1000547,
            UnableToResetWebLogin = 1000548,
            UnexpectedFinalBillError = 1000549,
            UnknownLoadingCustomer = 1000550,
            UnpostedTransaction = 1000551,
            UpdateIsNotComplete = 1000552,
            Utilities_CheckTemperature = 1000553,
            Utilities_InvalidTemperatureRange = 1000554,
            Utilities_MinMaxCompare = 1000555,
            VAL_ConfirmDelete = 1000556,
            ValidateRouteInSplitStaging = 1000557,
            Validation_Url_IsNotWellFormedImageUrl = 1000558,
            Validation_Url_IsNotWellFormedUrl = 1000559,
            WARN_BUDGETPLAN_NOLAUNCHEMAIL = 1000560,
            WARN_BUDGETPLAN_NORESET = 1000561,
            W_NOSYSTEMDELETE = 1000562,
            W_SYSTEMREPORTS = 1000563,
            WorkOrderWindowCannotDisplayed = 1000564,
            WriteOffDateMoreThanTransDate = 1000565,
            WrnCustAccountOnDebtManagement = 1000566,
            ZERO_CODE_SELECTED = 1000567,
            aggAMR_OVERWRITE_CONFIRM = 1000568,
            aggAMR_READ_EXISTS = 1000569,
            aggAMR_WRITE_ALL = 1000570,
            atly001fr08 = 1000571,
            cexMassChangeOfServiceGrid = 1000572,
            cexMassDetailsConfirmation = 1000573,
            cexNotInSelection = 1000574,
            cexcpDeleteCurrentCompanyIsNotAllowed = 1000575,
            cfnCannotModifiedDetailEntry = 1000576,
            cfnExist = 1000577,
            cfnInvalidCharge = 1000578,
            clxRecordsNotFound = 1000579,
            eNoExceptionTypesSelected = 1000580,
            eUU_MAKE_LOCATIONS_INACTIVE_WARNING = 1000581,
            eUU_NO_LOCATIONS_SELECTED_TO_MAKE_INACTIVE = 1000582,
            exadrs_0030 = 1000583,
            fm_invalid_date_range = 1000584,
            intRateUsedInBilling = 1000585,
            isOtherNoLocAdrs = 1000586,
            reportPrivateLostOwners = 1000587,
            rl_stock_report_invalid_classification = 1000588,
            ua_must_save_service_location = 1000589,
            ua_servicelocation_is_required = 1000590,
            user_interaction_0015 = 1000591,
            va_invalid_field_file_path = 1000592,
            va_invalid_field_nps_output_directory = 1000593,
            vldtn00122_CannotDelete_OnlyOneCompany = 1000594,
            PreviewPostTransactions = 1000595,
            ER_REQUEST_IS_BEING_PROCESSED = 1000596,
            ER_SCHEDULED_BROADCAST_SCHEDULED_FOR_TOMORROW = 1000597,
            ER_SELECT_VALID_BROADCAST_SCHEDULE_DATE = 1000598,
            PCC_FILE_SYSTEM_FOLDER_SELECTION_CONFIRMATION = 1000599,
            PCC_NO_DATA = 1000600,
            Delete = 1000601,
            StatementConfigurationWizardProceedtoNext = 1000602,
            StatementConfigurationCustomFieldInvalid = 1000603,
            WrkOrdCodeMap = 1000604,
            // The customer control panel: the prompt that another customer has the same
            // SSN or drivers license number (as the account wizard asks it), and the export file
            // that already exists and cannot be replaced (1000605 to 1000611 are other messages').
            DuplicateSsnDln = CONTINUEREPEATSSN,
            /// <summary>
            /// 1000612, declared before Msg_ShowBillRegister (1000611), so sorting by value puts it
            /// after that member.
            /// </summary>
            FileALreadyExistsPleaseChooseDifferentName = 1000612,
            // The bad debt reinstatement form's names for the account and location lookups.
            ACCOUNTNO_NOT_FOUND = AccountNoNotFound,
            /// <summary>
            /// Each of these second names takes its target's number: ACCOUNTNO_NOT_FOUND is
            /// 1000088, LOCATION_NO_INVALID 1000349, LOCATION_NO_NOT_FOUND 1000352,
            /// NO_CUSTOMER_FOR_LOCATION 1000174 and NO_LOCATION_FOR_CUSTOMER 1000348.
            /// </summary>
            LOCATION_NO_INVALID = LocationNoNotValid,
            LOCATION_NO_NOT_FOUND = LocationNotPresent,
            NO_CUSTOMER_FOR_LOCATION = CustomerForLocationNotPresent,
            NO_LOCATION_FOR_CUSTOMER = LocationNoForAccountNotExist,
            // The mass process forms (rates) name these messages so.
            NO_ACCOUNTS_FOR_UPDATE = NoRecordsToProcess,
            /// <summary>
            /// NO_ACCOUNTS_FOR_UPDATE is 1000414. RECORDS_WERE_SUCCESSFULLY_PROCESSED is
            /// MSG_PROCESSED_RECORDS, 2110, in the 2101 run, so inserting into that run would move
            /// this name too.
            /// </summary>
            RECORDS_WERE_SUCCESSFULLY_PROCESSED = MSG_PROCESSED_RECORDS,
            // Mass location inactivation's partial failure, formatted with the records read, processed and failed.
            ERRORS_OCCURED_NOT_ALL_RECORDS_WERE_PROCESSED = 1000625,
            // The refund save's server errors: the charges, or the payments and adjustments, behind the refund changed meanwhile.
            RefundChargesChanged = 1000620,
            /// <summary>
            /// 1000620 and 1000621. The 1000622 between these and 1000623 is
            /// ClientMessageName.AskWannaExitRefundMsg.
            /// </summary>
            RefundPaysAdjsChanged = 1000621,
            // The scheduled ACH export's path checks: a file ACH needs a file path, an NPS export a folder.
            FileACHExportPathMustBeAFilePath = 1000623,
            NPSExportPathMustBeAFolderPath = 1000624,
            // The bill process form names these messages so.
            Err_ProcessError = MSG_PROCESS_ERROR_VIEW,
            /// <summary>
            /// The values are 637 for Err_ProcessError, 1000264 for Msg_DataExportedToLocation,
            /// 1000413 for Info_NoRecordsFound and 1000065 for Err_StatementProcessWithException.
            /// </summary>
            Msg_DataExportedToLocation = ExportedFileSavedAt,
            Info_NoRecordsFound = NoRecordsFound,
            Err_StatementProcessWithException = MSG_RECORDS_PROCESSED_WITH_ERRORS,
            // Asks whether to show the bill register after a posting.
            Msg_ShowBillRegister = 1000611
        }

        /// <summary>
        /// The report type numbers the usage tab prints by: its usage chart and the location's
        /// usage (consumption history) report.
        /// </summary>
        public enum ReportIDs
        {
            /// <summary>
            /// Both values are ReportTypeEnum's numbers for the usage chart and the consumption
            /// history, read from that enum rather than written here.
            /// </summary>
            ChartReport = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.UsageChart,
            LocationUsage = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.ConsumptionHistory
        }

        /// <summary>
        /// Eighteen literals, 0 to 17, with no gap; Open is 0 and so is the default of an unset
        /// field.
        /// </summary>
        public enum ClientLabelName
        {
            Open = 0,
            Closed = 1,
            grpLoginDetails = 2,
            mnuPaymentArrangementsReport = 3,
            ldpFromDate = 4,
            ldpDate = 5,
            mnuDeviceTestingHistory = 6,
            mnuDeviceTestingSchedule = 7,
            mnuPaymentServicesDashboard = 8,

            ClosedWorkOrderCount = 9,
            OpenWorkOrderCount = 10,
            lblBeforeDateWatermark = 11,
            lblFromDate = 12,
            Label_GatewayDashboard = 13,
            // Report window titles; the label key is the member's own name, so these are not aliases of the menu entries.
            DeviceTestingHistory = 14,
            DeviceTestingSchedule = 15,
            PaymentArrangements = 16,
            // Title of the login prompt (LoginController) when no title is given.
            UmsCredentials = 17
        }

        /// <summary>
        /// Every member has a literal or is a second name. Several numbers lie in gaps of
        /// ClientExceptionName's million range: 1000017 and 1000018 fall between that enum's
        /// 1000016 and 1000019, and 1000605 to 1000608 and 1000622 between its later members.
        /// ExportedSuccessfully and Info_BillGenerationNoRecords repeat numbers used there, as
        /// their comments say.
        /// </summary>
        public enum ClientMessageName
        {
            MSG_SUBSCRIBE_SMS_NOTIFICATIONS = 1000017,
            /// <summary> Confirm that customer communication preferences settings should persist on all involved controls.</summary>
            MSG_CONFIRM_EXISTING_CUSTOMER_PREFERENCES_PERSIST = 1000018,
            MSG_SENSITIVE_DATA_WARNING = 1000038,
            MSG_SENSITIVE_DATA_TITLE = 1000039,

            MSG_ADD_REVIEW_COMM_PREFS = 1000040,
            MSG_REFRESH_TRANSACTION_HISTORY_ACP = 1000041,
            MSG_SPLIT_ROUTE_NAME = 1000043,
            MSG_SPLIT_ROUTE_DESCRIPTION = 1000044,
            MSG_WELCOME_ROUTE_CHANGE_WIZARD_NAME = 1000046,
            MSG_WELCOME_ROUTE_CHANGE_WIZARD_DESCRIPTION = 1000047,
            MSG_ADD_EDIT_ROUTE_INFO_NAME = 1000048,
            MSG_ADD_EDIT_ROUTE_INFO_DESCRIPTION = 1000049,
            MSG_CONFIRM_SPLIT_ROUTE = 1000050,
            MSG_UPDATING_ROUTES = 1000055,
            MSG_REMOVEALLWHENMOVEINGIN = 1000058,

            /// <summary>
            /// The bill export settings for this bill group's current company / division will
            /// result in files being exported to an external 3rd party accounting system. Are
            /// you sure that you want to do this?
            /// </summary>
            MSG_CONFIRM_EXTERNAL_BILL_EXPORT = 1000067,
            /// <summary>Scheduled import/export process completed, but no result data found</summary>
            MSG_PROCESS_COMPLETED_BUT_NO_RESULT_DATA_FOUND = 1000068,
            // The account wizard's messages: choose communication preferences on the map, finish the
            // communication page, the SMS subscription label and the consent to a preference change.
            AccountMap_CommunicationPreferenceSelect = 1000605,
            ACCOUNTWIZARD_AWCOMMUNICATION_NOTCOMPLETE = 1000606,
            LblSMSSubscriptionInfo = 1000607,
            PreferenceConsentForChange = 1000608,

            // The route change wizard's pages name the messages above so.
            RouteChangeWizardPageWelcomeHeader = MSG_WELCOME_ROUTE_CHANGE_WIZARD_NAME,
            RouteChangeWizardPageWelcomeDescription = MSG_WELCOME_ROUTE_CHANGE_WIZARD_DESCRIPTION,
            Edit_Target_Route_Info = MSG_ADD_EDIT_ROUTE_INFO_NAME,
            Edit_Target_Route_Info_Help = MSG_ADD_EDIT_ROUTE_INFO_DESCRIPTION,
            Edit_Target_Route_Info_Confirm = MSG_CONFIRM_SPLIT_ROUTE,
            LOCATION_PROPERTIES = MSG_SPLIT_ROUTE_NAME,
            SPLIT_ROUTE_DESC = MSG_SPLIT_ROUTE_DESCRIPTION,
            PROCESSING_DESC = MSG_UPDATING_ROUTES,
            // The statement process's export message: the same text as ClientExceptionName.ExportSucceeded.
            ExportedSuccessfully = 1000263,
            // The refund form's question after a refund save found its charges or payments changed.
            AskWannaExitRefundMsg = 1000622,
            // The bill process form's export message when no bill data came back: the same text as ClientExceptionName.NoRecordsToProcess.
            Info_BillGenerationNoRecords = 1000414
            }

        /// <summary>
        /// Adjustment 1, Collection 2, Miscellaneous 3, NSF 4, all literals.
        /// </summary>
        public enum CodeType
        {
            Adjustment = 1,
            Collection = 2,
            Miscellaneous = 3,
            NSF = 4
        }

        /// <summary>
        /// Five literals, 1 to 5.
        /// </summary>
        public enum CommunicationPreferenceSetupPersonType
        {
            Customer = 1,
            Contact = 2,
            Company = 3,
            PersonManagementPreferences = 4,
            Report = 5
        }

        public enum ContractFinalMethod
        {
            BillRemainderOfContract = 1,
            TransferToNextCustomer = 2
        }

        /// <summary>
        /// Billable 1 and Pending 2. ServiceContractEnumerations.ContractStatus.O takes Pending's
        /// 2.
        /// </summary>
        public enum ContractStatus
        {
            Billable = 1,
            Pending = 2
        }

        public enum ContractType
        {
            Customer = 1,
            Location = 2
        }

        /// <summary>
        /// Sixteen literals, 1 to 16, one per view.
        /// </summary>
        public enum ControlPanelHistoryView
        {
            TransactionHistory = 1,
            AgedReceivablesByDueDate = 2,
            WorkOrders = 3,
            Demographics = 4,
            ContractPayment = 5,
            BackflowResults = 6,
            MeterReading = 7,
            CustomerPayment = 8,
            BudgetBilling = 9,
            DepositHistory = 10,
            AgedReceivablesByTranDate = 11,
            AMSHistory = 12,
            AQ2History = 13,
            AccountStatusHistory = 14,
            AccountLevelBudgetHistory = 15,
            EmailHistory = 16
        }

        /// <summary>
        /// The first fourteen members take positions 0 to 13: TransactionHistory 0,
        /// AgedReceivablesByDueDate 1, WorkOrders 2, ConsumptionHistory 3, Charts 4, Notes 5,
        /// ContractBalance 6, CustomerPayment 7, MassChangeOfService 8, ConvertSOCtoOC 9,
        /// AgedReceivablesByTranDate 10, PaymentArrangement 11, AMSHistory 12 and EmailHistory 13.
        /// </summary>
        public enum ControlPanelPrintType
        {
            TransactionHistory,

            AgedReceivablesByDueDate,

            WorkOrders,

            ConsumptionHistory,

            Charts,

            Notes,

            ContractBalance,

            CustomerPayment,

            MassChangeOfService,

            ConvertSOCtoOC,

            AgedReceivablesByTranDate,

            PaymentArrangement,

            AMSHistory,

            EmailHistory,
            /// <summary>
            /// ContractBalanceReport is 6, CustomerPaymentHistoryReport 7, CustomerNotesReport 5
            /// and MassChangeServiceReports 8, each a second name for an earlier member.
            /// </summary>
            ContractBalanceReport = ContractBalance,
            CustomerPaymentHistoryReport = CustomerPayment,
            CustomerNotesReport = Notes,
            MassChangeServiceReports = MassChangeOfService,
            // The usage tab's print of the location's usage: its consumption history.
            ControlPanel = ConsumptionHistory,
            /// <summary>
            /// Written as 14 on purpose of numbering: left without a literal it would take one more
            /// than ControlPanel just above it (3), giving 4, the value of Charts. The literals
            /// carry on to cpptPreview at 22.
            /// </summary>
            AMSCallStatusListReport = 14,
            AccountHistoryList = 15,
            AgedReceivableList = 16,
            AgedReceivableListWithUnusualTransactionsOnBottom = 17,
            AgedReceivableListWithUnusualTransactionsOnTop = 18,
            AvailableSOC = 19,
            CollectionsPaymentsReport = 20,
            MassChangeItemsAndFeesReport = 21,
            cpptPreview = 22,
            // The history tab's print button names these transaction views.
            Billing = 23,
            Payment = 24,
            Reinstatement = 25,
            Adjustments = 26,
            NSF = 27,
            BadDebt = 28,
            CheckOut = 29
        }

        /// <summary>
        /// Account 0 through Notes 5, numbered only by position, so reordering the lines renumbers
        /// the tabs.
        /// </summary>
        public enum ControlPanelTabPage
        {
            Account,

            Location,

            History,

            Usage,

            Charts,

            Notes
        }

        /// <summary>
        /// Four literals, 1 to 4; 0 is no card type.
        /// </summary>
        public enum CreditCardType
        {
            VISA = 1,
            Mastercard = 2,
            AmEx = 3,
            Discover = 4
        }

        public enum CreditReviewFilterType
        {
            CreditReviewProvider = 1,
            Company = 2,
            Customer = 3
        }

        public enum CustomerIs
        {
            Customer = 1,
            Owner = 2
        }

        /// <summary>
        /// Individual 1, Profit 2, NonProfit 3 and Government 4. Consumer and Primary both equal 1,
        /// so a value of 1 may print as any of the three names.
        /// </summary>
        public enum CustomerType
        {
            Individual = 1,
            Profit = 2,
            NonProfit = 3,
            Government = 4,
            // The control panel's names for the person (individual) customer whose credit review
            // it shows.
            Consumer = Individual,
            Primary = Individual
        }

        /// <summary>
        /// StartDate 0 and EndDate 1 by position.
        /// </summary>
        public enum DateSelection
        {
            StartDate,

            EndDate
        }

        /// <summary>
        /// Only Calculate has a literal (1), so the rest count on by position: ReviewCalculations
        /// 2, Post 4, PreviewNotice 8, ChangeAccountStatus 14 and SendDelinquencyNotifications 15.
        /// Inserting a member renumbers every one below it.
        /// </summary>
        public enum DelinquencyProcessAction
        {
            Calculate = 1,

            ReviewCalculations,

            PreviewRegisterDetail,

            Post,

            PreviewRegisterCondensed,

            PreviewRegisterSummary,

            DelinquencyEditList,

            PreviewNotice,

            CompareDelinquency,

            PreviewPreCalculatedShutoffDetail,

            PreviewPreCalculatedShutoffCondensed,

            PreviewPreCalculatedShutoffSummary,

            PreviewUnPostedNotice,

            ChangeAccountStatus,

            SendDelinquencyNotifications
        }

        /// <summary>
        /// Seven kinds, 1 to 7. Each has up to three more names: 1 is Penalty, Active and First,
        /// and 3 is Shutoff, Disconnected, Third and TrueDelinquency. ToString or Enum.GetName on
        /// such a value returns just one of them, so text shown to users cannot rely on which name
        /// comes back.
        /// </summary>
        public enum DelinquencyType
        {
            Penalty = 1,
            Interest = 2,
            Shutoff = 3,
            BadDebtWriteoff = 4,
            CollectionSold = 5,
            Taxlien = 6,
            Lienwriteoff = 7,

            // The delinquency screen's names for the same kinds (its register, notice and
            // transaction-type choices go by these numbers).
            Active = Penalty,
            Bankrupt = Interest,
            Disconnected = Shutoff,
            WriteOff = BadDebtWriteoff,
            Collections = CollectionSold,
            Lien = Taxlien,
            LienWriteOff = Lienwriteoff,
            First = Penalty,
            Second = Interest,
            Third = Shutoff,
            TrueDelinquency = Shutoff,
            BillingCompany = CollectionSold,
            DisconnectNotice = Taxlien,
            BillingCompanyDisconnectNotice = Lienwriteoff
        }

        /// <summary>
        /// The delinquency notices by report type number (the notice each delinquency kind prints).
        /// </summary>
        public enum ReportType
        {
            First = 49,
            Second = 51,
            Third = 56,
            BillingCompanyNotice = 57,
            Disconnect = 53
        }

        /// <summary>
        /// Penalty 1 to Collections 5, then WriteOff 15. These differ from DelinquencyType, where
        /// Shutoff is 3 and Taxlien 6, whereas here Lien is 3 and ShutOff 4, so a value of one enum
        /// cast to the other names a different kind. SLIPType's first four carry the same numbers
        /// as here.
        /// </summary>
        public enum DelqType
        {
            Penalty = 1,
            Interest = 2,
            Lien = 3,
            ShutOff = 4,
            Collections = 5,
            WriteOff = 15
        }

        /// <summary>
        /// Customer 1, then Location 2 and Account 3 by position.
        /// </summary>
        public enum DemographicType
        {
            Customer = 1,

            Location,

            Account
        }

        /// <summary>
        /// Eight literals, 1 to 8. The second names that follow map one to one onto them, in the
        /// same order.
        /// </summary>
        public enum DepositProcessAction
        {
            Calculate = 1,
            ReviewCalculations = 2,
            Post = 3,
            UnpostedDepositRefundDetailed = 4,
            UnpostedDepositRefundCondensed = 5,
            UnpostedDepositRefundSummary = 6,
            UnpostedDepositInterestSummary = 7,
            UnpostedDepositInterestCondensed = 8,
            // The deposit process form's names for the same actions (its report views: detailed,
            // condensed, summary).
            DepositProcessAction = Calculate,
            ReviewAndPost = ReviewCalculations,
            PostDeposit = Post,
            DepositProcessActionReport = UnpostedDepositRefundDetailed,
            RefundProcessAction = UnpostedDepositRefundCondensed,
            InterestProcessAction = UnpostedDepositRefundSummary,
            InterestProcessActionReport = UnpostedDepositInterestSummary,
            InterestProcessSelectableAction = UnpostedDepositInterestCondensed
        }

        /// <summary>
        /// NoRefund 1, RefundAll 2, RefundFixed 3, RefundPercent 4.
        /// </summary>
        public enum DepositRefundType
        {
            NoRefund = 1,
            RefundAll = 2,
            RefundFixed = 3,
            RefundPercent = 4
        }

        /// <summary>
        /// Customer 1 and Location 2 by position.
        /// </summary>
        public enum DepositType
        {
            Customer = 1,

            Location
        }

        /// <summary>
        /// Standard 1 and Secured 2, the same numbers EbillSecurityType gives StandardEBill and
        /// SecureEBill.
        /// </summary>
        public enum EBillType
        {
            Standard = 1,
            Secured = 2
        }

        public enum EbillSecurityType
        {
            StandardEBill = 1,
            SecureEBill
        }

        /// <summary>
        /// General 0, Save 1, Delete 2 and Validation 3 come from position. Every kind after them
        /// has a literal or is a second name, so the many second names mixed in shift nothing.
        /// </summary>
        public enum ErrorType
        {
            General,

            Save,

            Delete,

            Validation,

            // Kinds the client's handlers name beyond the four above; upper-case spellings are second names.
            Application = 4,
            APPLICATION = Application,
            Client = 5,
            Default = 6,
            DEFAULT = Default,
            DELETE = Delete,
            Error = 7,
            ERROR = Error,
            Exception = 8,
            EXCEPTION = Exception,
            GENERAL = General,
            SAVE = Save,
            System = 9,
            SYSTEM = System,
            UI = 10,
            Unhandled = 11,
            UnHandled = Unhandled,

            // Further kinds the client's forms name; a second spelling of a kind above stands as its alias.
            ActionOccurred = 12,
            Actual = 13,
            Add = 14,
            AddingRecord = 15,
            AddRow = 16,
            All = 17,
            AllOtherExceptions = 18,
            AlreadyExists = 19,
            Application_w_Help = 20,
            ApplicationWarning = 21,
            Apply = 22,
            Base = 23,
            Business = 24,
            CatchAll = 25,
            ClientException = 26,
            Create = 27,
            Critical = 28,
            Custom = 29,
            CustomMessage = 30,
            Dal = 31,
            Data = 32,
            DataAccess = 33,
            DataAccessFailure = 34,
            Database = 35,
            DataBase = Database,
            DataIntegrity = 36,
            DataLayer = 37,
            DataProcessing = 38,
            DataRetrieval = 39,
            DataSave = Save,
            DataSaveFailure = Save,
            DataSource = 40,
            DBConnection = 41,
            Debug = 42,
            DeleteError = Delete,
            DeleteFailure = Delete,
            Deletion = Delete,
            DevError = 43,
            Dev = DevError,
            Display = 44,
            DisplayErrorWithoutEventLog = 45,
            Edit = 46,
            EntryError = 47,
            EppError = 48,
            ErrorDBRefIntegrity = 49,
            ErrorWithMessage = 50,
            ErrorMessage = ErrorWithMessage,
            ExceptionMessage = 51,
            ExceptionOnly = 52,
            ExceptionTrace = 53,
            Exclamatory = 54,
            Facade = 55,
            FacadeException = 56,
            Fatal = 57,
            FatalError = Fatal,
            FetchOperation = 58,
            Field = 59,
            ForeignKey = 60,
            Form = 61,
            FormLoadData = 62,
            Function = 63,
            Generic = General,
            GenericError = General,
            GetOperation = 64,
            Global = 65,
            Handled = 66,
            Info = 67,
            Information = 68,
            Internal = 69,
            itemUnableToDelete = 70,
            Load = 71,
            LoadData = 72,
            LoadForm = 73,
            LocalizedMessage = 74,
            Logic = 75,
            Main = 76,
            Message = 77,
            NoChangesToSave = 78,
            NonBusiness = 79,
            None = 80,
            NonFatal = 81,
            NonSpecific = 82,
            Nordabex = 83,
            Normal = 84,
            NotDisplayStackTrace = 85,
            OnLoad = 86,
            OnUpdate = 87,
            OptionCode = 88,
            Populate = 89,
            PresentationLayer = 90,
            Process = 91,
            PutOperation = 92,
            Recoverable = 93,
            ResourceManager = 94,
            Retry = 95,
            Risk = 96,
            Runtime = 97,
            Server = 98,
            Show = 99,
            Silent = 100,
            Special = 101,
            SQLError = 102,
            Standard = 103,
            StoreProcess = 104,
            Syntax = 105,
            SystemError = 106,
            SystemException = Exception,
            Technical = 107,
            UIError = 108,
            UITask = 109,
            Undefined = 110,
            Unexpected = 111,
            UnExpected = Unexpected,
            UnexpectedError = 112,
            UnhandleException = Unhandled,
            Unknown = 113,
            UnKnown = Unknown,
            UnRecoverableError = 114,
            Update = 115,
            User = 116,
            Validator = Validation,
            InvalidInputs = Validation,
            ValidForm = 117,
            Warning = 118,
            ALL = All,
            APPLICATION_ERROR_CODE = 119,
            DATA = Data,
            DELETE_ERROR_CODE = Delete,
            FORM_LOAD = 120,
            GLOBAL = Global,
            MESSAGE = Message,
            OK = 121,
            SQL = 122,
            UNKNOWN_ERROR = 123,
            Simple = 124,
            Full = 125,
            UnhandledException = Unhandled,
            Severe = 126,
            RecordUpdate = 127,
            ManagerError = 128,
            Command = 129,
            // Names the add-in modules give the general kind, whose default message they show.
            Other = General,
            Others = General,
            Common = General,
            GeneralError = General,
            ServerError = General,
            // The generic UMS error the client's forms and customer tabs show for any other exception.
            UMS = General,
            ClientGenericError = General,
            // A failed save, and a form that failed its checks, as the contract rate form names them.
            DataManipulation = Save,
            ValidationError = Validation,
            ExceptionTypeLoad = DataRetrieval,
            ExceptionTypeSave = Save,
            LOAD_FORM = LoadForm,
            FrmFormLoad = LoadForm,
            PreLoad = LoadForm,
            SAVE_FORM = Save,
            FrmInsert = Save,
            Retrieve = DataRetrieval,
            DatabaseUpdate = Update,
            /// <summary>
            /// PARENT is 130. The kinds after it are numbered out of order (136, 131, 132, 133,
            /// 134, 135, 138, 137), so the highest number in use is 138 and a new kind takes 139.
            /// </summary>
            PARENT = 130,
            // The customer control panel's kind for an exception shown with a message of its own
            // (anything but a FacadeException), and the owner tab's name for the kind numbered 4.
            PersonalizeMessage = 136,
            ErrorCode4 = Application,
            // The refund process wizard's kinds: a defined failure, and a failed WCF call.
            Defined = 131,
            WCFClient = 132,
            // A failed remote call, as the mass change of service status form names it.
            REMOTING_WITH_ARGS = WCFClient,
            // The miscellaneous transaction pages' name for a failed service call.
            InfraStructureFault = WCFClient,
            // The kind the reversal controller and account wizard show for an exception they don't name.
            NotSpecified = NonSpecific,
            // The catch-all kind the notes documents grid shows.
            Universal = General,
            // The deposit adjustment form's kind for an unexpected exception.
            ProgrammingError = Application,
            // The account and final bill wizards' kinds: a partly done step, a customer record, a row added,
            // an unwanted action, and a failed processing step.
            Partial = 133,
            Customer = 134,
            AddData = Add,
            Unwanted = 135,
            // The import payments wizard's kinds: an error of no known kind, and an action (check,
            // post, delete of an entry) that could not be carried out.
            UnknownError = Unknown,
            UnableToPerformAction = 138,
            ProcessingError = Process,
            // The bill process form's kind for an exception it has caught and shows.
            Managed = Handled,
            // The catch-all kind the events documents grid shows (as the notes documents grid's Universal).
            BlankErrorType = General,
            // The utility maintenance form's kind for an exception that is logged and shown.
            Log = 137
        }

        /// <summary>
        /// A form's FormMode values (ints) under the names the note attachment form and the notes documents grid use.
        /// </summary>
        public class DataEditMode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes
        {
        }

        /// <summary>
        /// Like DataEditMode, an empty subclass of FormModes. It adds nothing of its own, so an
        /// accessible static member of FormModes can be written through it, as FormOpenMode.X.
        /// </summary>
        public class FormOpenMode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes
        {
        }

        /// <summary>
        /// None 1, DateRange 2 and PriorMonths 3. RateEstimationOption's DateRange and PriorTo
        /// carry the same 2 and 3.
        /// </summary>
        public enum EstimateOption
        {
            None = 1,

            DateRange,

            PriorMonths
        }

        /// <summary>
        /// The state a grid row is sent to the server in; an added row carries the Add form mode.
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// These values come from the framework UI FormMode. The namespace prefix is written
            /// out because, inside this class, an unqualified FormMode means Enumerations.FormMode,
            /// a different enum whose Add is 1. Added and AddNew share one value, so converting it
            /// to text may give either.
            /// </summary>
            Added = (int)NORDABEX.UMS.FWK.UI.FormMode.Add,
            // The same modes under the names the rate forms use.
            AddNew = (int)NORDABEX.UMS.FWK.UI.FormMode.Add,
            Edit = (int)NORDABEX.UMS.FWK.UI.FormMode.Edit,
            ViewOnly = (int)NORDABEX.UMS.FWK.UI.FormMode.View
        }

        /// <summary>
        /// Document kinds whose delete confirmations are titled by their number (the delete title key).
        /// </summary>
        public enum DocumentTypeID
        {
            /// <summary>
            /// NoteAttachment is 1, the only document kind listed.
            /// </summary>
            NoteAttachment = 1
        }

        /// <summary>
        /// The state a seasonal rate row is sent to the server in (its "Mode" column): rows added
        /// on the form are Add, rows loaded from the server are Edit, and rows taken off are Remove.
        /// </summary>
        public enum UpdateMode
        {
            /// <summary>
            /// Add 1, Edit 2, Remove 3. MessageProcessMode also uses 1 for Add, but its 2 is
            /// Update.
            /// </summary>
            Add = 1,
            Edit = 2,
            Remove = 3
        }

        /// <summary>
        /// The mode a refund's master and detail rows are sent to the server in (their "Mode" column):
        /// a new refund is Add, a changed one Update, as the server's StoredProcedureMode Insert and Update.
        /// </summary>
        public enum MessageProcessMode
        {
            /// <summary>
            /// Add 1 and Update 2, both literals.
            /// </summary>
            Add = 1,
            Update = 2
        }

        /// <summary>
        /// Form ids of the client's windows, as the access manager reads them from FormID.
        /// </summary>
        public enum UMSWindows
        {
            /// <summary>
            /// EditSeasonalRate is the literal 198. EditDemographicItem takes the framework
            /// activity's number instead of a literal of its own.
            /// </summary>
            EditSeasonalRate = 198,
            // The demographic item dialog opens under the RUBS demographic list's activity.
            EditDemographicItem = (int)NORDABEX.UMS.FWK.UI.UMSActivity.RUBSDemographicList
        }

        /// <summary>
        /// Penalties 1, LateInterest 2, NSFs 3, ShutOffs 4, OnLien 5 and WO 6. PaymentPlanCondition
        /// numbers its first five the same way, but its 6 is MinNoOfBills.
        /// </summary>
        public enum ExceptionCondition
        {
            Penalties = 1,

            LateInterest,

            NSFs,

            ShutOffs,

            OnLien,

            // Write-off: the condition that has no count or months.
            WO
        }

        /// <summary>
        /// Calculate 1 and Refund 2 by position; the last two members copy message numbers instead.
        /// </summary>
        public enum ExceptionType
        {
            Calculate = 1,

            Refund,

            // The server's error codes the account wizard compares with: the account number is taken, and a duplicate value (deposit number).
            AccountNoExist = (int)ClientExceptionName.MSG_ACCOUNT_NO_EXISTS,
            DuplicateValue = (int)ClientExceptionName.DUPLICATE_VALUE
        }

        /// <summary>
        /// The values 0 to 8 are each used once. Sorted by value, as Enum.GetValues returns them,
        /// they run None, CrystalReport, PDF, MSExcel, ExcelRecord, MSWord, RTF, Text, HTML4.
        /// </summary>
        public enum ExportFormat
        {
            // Converting these to concrete values - some code relies on these having the original order and not used in databases.
            MSWord = 5,
            MSExcel = 3,
            PDF = 2,
            CrystalReport = 1,
            HTML4 = 8,
            Text = 7,
            RTF = 6,
            ExcelRecord = 4,
            None = 0
        }

        /// <summary>
        /// CalculateForEachService 1 and CalculateOnTotalBalance 2.
        /// </summary>
        public enum FeeCalculationMethod
        {
            CalculateForEachService = 1,

            CalculateOnTotalBalance = 2
        }

        /// <summary>
        /// Four literals, 1 to 4.
        /// </summary>
        public enum FeeDistribution
        {
            ApplyFeeToFirstPayOff = 1,
            ApplyFeeEvenlyToService = 2,
            ApplyFeeAsAPercentageToService = 3,
            ApplyToSpecificService = 4
        }

        /// <summary>
        /// ApplyToAccount 1, ApplyToServices 2, DoNotApply 3.
        /// </summary>
        public enum FinalDepositType
        {
            ApplyToAccount = 1,
            ApplyToServices = 2,
            DoNotApply = 3
        }

        /// <summary>
        /// NoMode 0 through Clone 5 by position; NoMode is the default of an unset field.
        /// </summary>
        public enum FormMode
        {
            NoMode,

            Add,

            Edit,

            Delete,

            View,

            Clone,

            // Second names the client's forms use for the modes above; Secure is a mode of its own.
            ADD = Add,
            New = Add,
            eAdd = Add,
            EDIT = Edit,
            EditMode = Edit,
            eModify = Edit,
            SetView = View,
            Normal = NoMode,
            /// <summary>
            /// Secure is written as 6 because it follows Normal, a second name for 0. Without the
            /// literal it would take 1 and collide with Add.
            /// </summary>
            Secure = 6
        }

        /// <summary>
        /// ChargeRelated 1 and DepositRelated 2 by position.
        /// </summary>
        public enum GLCodeType
        {
            ChargeRelated = 1,

            DepositRelated
        }

        /// <summary>
        /// One member, 0, which is also the default value.
        /// </summary>
        public enum GridToolTip
        {
            TIP_PAYMENTPLAN
        }

        /// <summary>
        /// History 1, Notes 2, UDC 3.
        /// </summary>
        public enum HistoryNotesUdcTabOption
        {
            History = 1,
            Notes = 2,
            UDC = 3
        }

        /// <summary>
        /// Four literals, 1 to 4.
        /// </summary>
        public enum InterestApplication
        {
            ToAccount = 1,
            ToDeposit = 2,
            Refund = 3,
            ApplyToService = 4
        }

        public enum InventorySearch
        {
            /// <summary>
            /// NoValueSelected is −1, so Empty falls at 0 and the rest count on to ManufacturerNo
            /// at 10. An unset field reads as Empty, not NoValueSelected.
            /// </summary>
            NoValueSelected = -1,

            Empty,

            NoFilter,

            Manufacturer,

            ItemType,

            ModelNumber,

            Description,

            MeterSerialNo,

            TransmitterSerialNo,

            BackflowSerialNo,

            RemoteSerialNo,

            ManufacturerNo
        }

        /// <summary>
        /// Meter 1, BackFlow 2, Transmitter 3 and Remote 4 by position. These are the inputs
        /// ToBitwiseValue maps to 1, 2, 4 and 8; a member appended after Remote would get 5 and the
        /// mask 16.
        /// </summary>
        public enum InventoryType
        {
            Meter = 1,

            BackFlow,

            Transmitter,

            Remote
        }

        /// <summary>
        /// The member IsActive shares the enum's name and is written Enumerations.IsActive.IsActive
        /// from outside. InActive is 0, so an unset field reads as inactive.
        /// </summary>
        public enum IsActive
        {
            IsActive = 1,

            InActive = 0
        }

        /// <summary>
        /// Declared out of numeric order: None 0 and ActiveCompany 1 by position, then literals.
        /// Sorted by value, as Enum.GetValues returns them, the order is None, ActiveCompany,
        /// CustomerLocation, Routes, Cycles, BillGroup, Community.
        /// </summary>
        public enum LimitOptions
        {
            None,

            ActiveCompany,

            BillGroup = 5,

            CustomerLocation = 2,

            Cycles = 4,

            Routes = 3,

            Community = 6
        }

        /// <summary>
        /// AscendingOrder 1 and DescendingOrder 2.
        /// </summary>
        public enum MRTKMailingListOrder
        {
            AscendingOrder = 1,
            DescendingOrder = 2
        }

        /// <summary>
        /// PreviewNow equals 1 and SaveAsPDF equals 3. SaveToFile's literal 4 keeps it at 4
        /// wherever the second names before it are moved.
        /// </summary>
        public enum MRTKReportDestination
        {
            PreviewReports = 1,
            PrintReports = 2,
            SaveReportsAsPDF = 3,
            PreviewNow = PreviewReports,
            SaveAsPDF = SaveReportsAsPDF,
            SaveToFile = 4
        }

        /// <summary>
        /// Declared with Process (2) before PreviewEditList (1), so Enum.GetValues lists
        /// PreviewEditList first.
        /// </summary>
        public enum MassAddofServiceAction
        {
            Process = 2,

            PreviewEditList = 1
        }

        /// <summary>
        /// ActualRead 1, then CustomerRead 2, OfficeEstimate 3 and ReaderEstimate 4 by position.
        /// </summary>
        public enum MeterReadType
        {
            ActualRead = 1,
            CustomerRead,
            OfficeEstimate,
            ReaderEstimate
        }

        /// <summary>
        /// GenerateException 1, Fixed 2, Base 3. Fixed's 2 is the number
        /// RateEstimationOption.UseFixedConsumption carries.
        /// </summary>
        public enum NoEstimateOption
        {
            GenerateException = 1,

            Fixed,

            Base
        }

        /// <summary>
        /// General 1 through RevenueClass 12, then 15, 16 and 17, so no category has 13 or 14.
        /// </summary>
        public enum NoteCategoryType
        {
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
            ApplicationSetup = 15,
            Email = 16,
            // The dashboard print report's note list for a customer's notes (the next number).
            Customer = 17
        }

        /// <summary>
        /// Five literals, 1 to 5.
        /// </summary>
        public enum NoteFor
        {
            Account = 1,
            Customer = 2,
            Location = 3,
            Misc = 4,
            Both = 5
        }

        /// <summary>
        /// Location 1 and Customer 2, the reverse of UDCType, where Customer is 1 and Location 2;
        /// Meter is 3 in both. CustomerAdditionalBill needs its literal 5 because it follows
        /// LocationNote (1) and would otherwise become 2.
        /// </summary>
        public enum NoteType
        {
            Location = 1,
            Customer,
            Meter,
            Payment,
            CustomerNote = Customer,
            LocationNote = Location,
            CustomerAdditionalBill = 5,
            PaymentCenter = 6
        }

        /// <summary>
        /// All 0, First 1, Regular 2, Final 4. Skipping 3 gives First, Regular and Final each a
        /// separate bit.
        /// </summary>
        public enum OptionFor
        {
            All,

            First,

            Regular = 2,

            Final = 4
        }

        /// <summary>
        /// Human 0 through Error 8, numbered by position only.
        /// </summary>
        public enum OutboundResult
        {
            Human,

            VoiceMail,

            Busy,

            NotAttempted,

            RingNoAnswer,

            Fax,

            Modem,

            OperatorIntercept,

            Error
        }

        /// <summary>
        /// Manual 1, Automatic 2, Percentage 3.
        /// </summary>
        public enum PayDistribution
        {
            Manual = 1,
            Automatic = 2,
            Percentage = 3
        }

        /// <summary>
        /// Penalties 1 to MinNoOfBills 6 by position. The first five match ExceptionCondition's
        /// numbers.
        /// </summary>
        public enum PaymentPlanCondition
        {
            Penalties = 1,

            LateInterest,

            NSFs,

            ShutOffs,

            OnLien,

            MinNoOfBills
        }

        /// <summary>
        /// First 1, Normal 2, Final 3, the numbers PhaseType gives A, B and C.
        /// </summary>
        public enum Phase
        {
            First = 1,
            Normal,
            Final
        }

        /// <summary>
        /// Home 1, Mobile 2, Work 3.
        /// </summary>
        public enum PhoneType
        {
            Home = 1,
            Mobile,
            Work
        }

        /// <summary>
        /// None 0 through ShutOff 4, then SeasonStartDelay set to 6, so no member has 5. The rest
        /// count on to UserEventModule at 16.
        /// </summary>
        public enum PrintOn
        {
            None,

            Statement,

            Penalty,

            Interest,

            ShutOff,

            SeasonStartDelay = 6,

            SeasonEndDelay,

            SeasonEarlyStart,

            SeasonEarlyEnd,

            Exemption,

            BroadcastMessage,

            WebBroadcastMessage,

            Task,

            Event,

            Popup,

            // A note shown in the user events pane.
            UserEventModule
        }

        /// <summary>
        /// Apart from All (0), the values are powers of two (1, 2, 4, 8, 16), so a combination such
        /// as Account | Location (10) keeps each part testable with &amp;. Without a Flags
        /// attribute, ToString of 10 gives "10" rather than the names.
        /// </summary>
        public enum PrintOnFor
        {
            All,

            Company,

            Account = 2,

            Customer = 4,

            Location = 8,

            Meter = 16
        }

        /// <summary>
        /// High 1, Normal 2, Low 3, so sorting ascending by value puts the highest priority first.
        /// </summary>
        public enum Priority
        {
            High = 1,
            Normal,
            Low
        }

        /// <summary>
        /// Billing 0 and Statement 1.
        /// </summary>
        public enum Process
        {
            Billing,

            Statement
        }

        /// <summary>
        /// Import 0 and Export 1.
        /// </summary>
        public enum ProcessType
        {
            Import,

            Export
        }

        /// <summary>
        /// None 1, MaximumOrMinimumExceeded 2, MaximumExceeded 3, MinimumExceeded 4.
        /// </summary>
        public enum Prorate
        {
            None = 1,
            MaximumOrMinimumExceeded,
            MaximumExceeded,
            MinimumExceeded
        }

        /// <summary>
        /// Consumption 1, then seven more by position, ending at Multiplier 8.
        /// </summary>
        public enum RDType
        {
            Consumption = 1,
            Min,
            MFI,
            CAR,
            Occ,
            SQF,
            ServiceDependent,
            Multiplier
        }

        /// <summary>
        /// Only Fixed has a literal, so every rate type's number is its position: Conservation is
        /// 15, Penalty 16, Seasonal 26, TOU 27 and TD_Commercial_GroupedRate 44. Inserting anywhere
        /// renumbers every type below.
        /// </summary>
        public enum RateType
        {
            Fixed = 1,
            MultipleFixedItemRate,
            Consumption,
            MinimumAndConsumption,
            MultipleFixedItemAndConsumption,
            CommodityAdjustmentRate,
            ServiceDependantRate,
            SurchargeRate,
            ContractRate,
            Occupancy,
            SquareFootage,
            OccupancyAndSquareFootage,
            ConservationTierByAllocation,
            ConservationTierByMonth,
            Conservation,
            // Rate types that are not set up on the rate forms (the delinquency charges and the
            // expanded / fixed-charge types); the rate forms test for them but never list them.
            Penalty,
            Interest,
            Lien,
            Shutoff,
            NordavikExpanded,
            PelvitroExpanded,
            NordavikRateFixedCharge,
            NordavikExpandedFixedCharge,
            PelvitroExpandedFixedCharge,
            PelvitroRateFixedCharge,
            Seasonal,
            // Rate types the utility maintenance form tests for (its prime-service, consumption
            // and budget-bill checks), numbered after the last.
            TOU,
            ASC,
            MeteredService,
            SR388,
            Shared,
            MemberShip,
            RegularElectricity,
            RegularGas,
            RegularWater,
            MedicalElectricity,
            MedicalGas,
            MedicalWater,
            CommercialConsumption,
            IrrigationConsumption,
            IndustrialConsumption,
            IrrigationGrouped,
            CommercialGrouped,
            TD_Commercial_GroupedRate,
            // The fixed rate (first, regular and final bill amounts) under the utility form's name.
            FlatRate = Fixed
        }

        /// <summary>
        /// Account 1, Customer 2, Location 3.
        /// </summary>
        public enum RecurringAssociationType
        {
            Account = 1,
            Customer,
            Location
        }

        /// <summary>
        /// Preview 0 through Process 5, by position.
        /// </summary>
        public enum ReportAction
        {
            Preview,

            Print,

            Export,

            Email,

            Close,

            Process
        }

        /// <summary>
        /// Penalty 1, Interest 2, Lien 3 and Shutoff 4, the same numbers as DelqType. Everything
        /// after them is a second name, so ToString of 1 may return any of Penalty, PENALTY,
        /// PENLTY, PenaltyCode, PenaltyType, LatePayment or penalty.
        /// </summary>
        public enum SLIPType
        {
            Penalty = 1,
            Interest,
            Lien,
            Shutoff,
            PENALTY = Penalty,
            PENLTY = Penalty,
            PenaltyCode = Penalty,
            PenaltyType = Penalty,
            LatePayment = Penalty,
            INTEREST = Interest,
            INTRST = Interest,
            InterestCode = Interest,
            InterestType = Interest,
            LIEN = Lien,
            LienCode = Lien,
            LienType = Lien,
            SHUTOFF = Shutoff,
            SHTOFF = Shutoff,
            ShutOff = Shutoff,
            ShutOffType = Shutoff,
            ShutoffCode = Shutoff,
            // Lower-case spellings the contract rate form uses.
            interest = Interest,
            lien = Lien,
            penalty = Penalty,
            shutoff = Shutoff
        }

        /// <summary>
        /// AccountNumber 1 to Register 14, then UnitNoStreetNameNoSufix set to 17, so 15 and 16
        /// have no search. The rest run to ConversionID at 23, and Location equals LocationNumber,
        /// 6.
        /// </summary>
        public enum SearchType
        {
            AccountNumber = 1,
            CustomerName,
            SocialSecurityNumber,
            PhoneNumber,
            TaxID,
            LocationNumber,
            LocationDescription,
            StreetNumberStreetName,
            StreetNameStreetNumber,
            ParcelNumber,
            MeterNumber,
            DriverLicenseNumber,
            InventoryItem,
            Register,
            UnitNoStreetNameNoSufix = 17,
            PermitNo,
            ManufacturerNo,
            CommunityName,
            RegionSubdivisionName,
            AlternateID,
            ConversionID,
            // The stock certificate form searches locations by number.
            Location = LocationNumber
        }

        /// <summary>
        /// Every code is a literal, so order carries no meaning. The first three (2627, 547, 515)
        /// are declared ahead of the 90000 series and out of numeric order.
        /// </summary>
        public enum ServerExceptionName
        {
            PrimaryUniqueKeyViolation = 2627,
            ForeignKeyViolation = 547,
            CannotInsertNullValue = 515,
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
            /// <summary>
            /// 90017, the value ClientExceptionName.MSG_INSUFFICIENTDATA and
            /// CUSIAMSExceptionCodes.RateCodeNotFound also carry.
            /// </summary>
            InsufficientData = 90017,
            MeterModelExistsInMeter = 90018,
            MeterModelExistsInRemote = 90019,
            FailedToGetCustomerID = 90020,
            FailedToGetPaymentMethodID = 90021,
            FailedToGetServiceBalance = 90025,
            GenericErrorMessage = 99999,
            /// <summary>
            /// 6000 to 6006, then 6008 to 6022 with 6007 skipped, and later 6034 to 6036.
            /// </summary>
            PIDuplicatesFound = 6000,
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
            YourPropertyManagerLogin = 70004,
            CannotDeletePrimaryMeter = 90078,
            MeterUpdateFailed = 90079,
            AutogenerateDisabled = 90105,
            NoBalanceToTransfer = 90109,
            ModelNoManufacturerDuplicate = 90118,
            NonZeroAccountNo = 90119,
            NonZeroLocationNo = 90120,
            GLCodeNotAssociated = 90123,
            PostingDateRangeChange = 90125,
            NoteHasAttachments=90175,
            DuplicateCardTransaction = 90503,
            MerchantServicesTurnKeyNotFound = 95503,
            UserLicenseLimit = 90800,
            FieldServiceTechLicenseLimit = 90802,
            TransactionsAlreadyFullyRefunded = 900027,
            RefundAmountsGreaterThanTransactionCreditBalances = 900028,
            // The server errors the client's screens name beyond those above, numbered on from the highest code the server names (900054).
            CannotRemovedRecordBecauseItHasChildRecords = 900055,
            InvDeleteNoteHasAttachments = 900056,
            ThirdPartyFeeMissingKey = 900057,
        }

        /// <summary>
        /// CreateStatements is 1 and the rest count by position to ExportBillToAMS at 16.
        /// ProcessAction copies five of these (1, 3, 11, 12, 15), so inserting a member here
        /// renumbers those as well.
        /// </summary>
        public enum StatementProcessAction
        {
            CreateStatements = 1,

            PrintStatementEditList,

            CreatePrintStatementEditList,

            PrintStatements,

            SendStatements,

            ExportStatement,

            PreviewStatements,

            ExportBillToFile,

            PreviewBillToFile,

            CompareBToFAndBR,

            PrintAdjustedStatement,

            PreviewAdjustedStatement,

            ExportBillToXML,

            PreviewZipCodeTotals,

            CreateMiscStatements,

            ExportBillToAMS
        }

        /// <summary>
        /// The statement process form's checks name some of its actions (the values of
        /// StatementProcessAction, the form's action list) so.
        /// </summary>
        /// <summary>
        /// The delete titles (DeleteTitleID, the keys of the delete-title table) the rate forms
        /// name: the commodity adjustment rate's tiers are a rate's charge tiers (88).
        /// </summary>
        public enum TextName
        {
            /// <summary>
            /// 88, which is not RateType.CommodityAdjustmentRate (6); the shared name does not mean
            /// a shared number.
            /// </summary>
            CommodityAdjustmentRate = 88
        }

        /// <summary>
        /// The estimate options (EstimateOptionID: 2 a date range, 3 the months prior) and the
        /// no-estimate option that bills a fixed consumption (NoEstimateOptionID 2).
        /// </summary>
        public enum RateEstimationOption
        {
            DateRange = 2,
            PriorTo = 3,
            /// <summary>
            /// DateRange and UseFixedConsumption are both 2, so they compare equal and a value of 2
            /// converts back to either name. Which meaning a 2 has depends on which ID it was read
            /// from.
            /// </summary>
            UseFixedConsumption = 2
        }

        /// <summary>
        /// The average aggregation options the rate forms test for: the top/bottom N range and the
        /// custom routine (AverageAggregationType's numbers).
        /// </summary>
        public enum AverageAggregationOptionName
        {
            /// <summary>
            /// Three literals, 5, 8 and 9, not consecutive.
            /// </summary>
            TOPN1 = 5,
            TOPN90 = 8,
            USRCUST = 9
        }

        /// <summary>
        /// A rate's RateChangeMethodID: 1 when its prorate-change box is checked.
        /// </summary>
        public enum RateMethodTypes
        {
            /// <summary>
            /// Standard is 0, the default, so an unset field reads as Standard.
            /// </summary>
            Standard = 0,
            Weighted_Average = 1
        }

        /// <summary>
        /// A rate's three phases (PhaseID 1 to 3).
        /// </summary>
        public enum PhaseType
        {
            /// <summary>
            /// A 1, B 2, C 3, the same numbers Phase gives First, Normal and Final.
            /// </summary>
            A = 1,
            B = 2,
            C = 3
        }

        public enum ProcessAction
        {
            /// <summary>
            /// Computed from StatementProcessAction's positions: Print 1, AutoPreview 3,
            /// ExportPreview 11, EditPreview 12 and OSGPrint 15.
            /// </summary>
            Print = (int)StatementProcessAction.CreateStatements,
            AutoPreview = (int)StatementProcessAction.CreatePrintStatementEditList,
            ExportPreview = (int)StatementProcessAction.PrintAdjustedStatement,
            EditPreview = (int)StatementProcessAction.PreviewAdjustedStatement,
            OSGPrint = (int)StatementProcessAction.CreateMiscStatements
        }

        /// <summary>
        /// CustomerNo 1, then five more by position, ending at ZipcodeLocationNoCustomerNo 6.
        /// </summary>
        public enum StatementProcessSortBy
        {
            CustomerNo = 1,

            LocationNo,

            Name,

            ReadingSequence,

            ZipcodeCustomerNoLocationNo,

            ZipcodeLocationNoCustomerNo
        }

        /// <summary>
        /// Both 0, ActiveOnly 1, InactiveOnly 2, and BothActiveAndInactive also 0. An unset field
        /// therefore means both.
        /// </summary>
        public enum StatusInclusion
        {
            Both = 0,

            ActiveOnly,

            InactiveOnly,
            BothActiveAndInactive = Both
        }

        /// <summary>
        /// Federal 1, State 2, County 3, City 4, Other 5. All remaining members are second names
        /// for these five.
        /// </summary>
        public enum TaxType
        {
            Federal = 1,
            State,
            County,
            City,
            Other,
            FEDERAL = Federal,
            STATE = State,
            COUNTY = County,
            CITY = City,
            OTHER = Other,
            FederalTax = Federal,
            StateTax = State,
            CountyTax = County,
            CityTax = City,
            OtherTax = Other,
            // Lower-case spellings the contract rate form uses.
            cityTax = City,
            countyTax = County,
            fedTax = Federal,
            otherTax = Other,
            stateTax = State
        }

        /// <summary>
        /// Only Adjustment has a literal (1), so each type's number is its position: Rate 2,
        /// Payment 11, Refund 19 and CollectionWriteOff 36.
        /// </summary>
        public enum TransactionType
        {
            Adjustment = 1,

            Rate,

            Tax,

            Discount,

            Delinquency,

            MiscChrg,

            WorkOrderFee,

            TaxLien,

            DepositChrg,

            NSFFee,

            Payment,

            DepositApplied,

            DepositInterestApplied,

            PaymentReversal,

            WriteOff,

            Collections,

            DepositRefund,

            InterestRefund,

            Refund,

            ServiceOpenCredit,

            OpenCredit,

            ReinstateDebt,

            DepositInterest,

            DepositAdjustment,

            DepositPayment,

            DepositPaymentReversal,

            Contract,

            ContractPrincipal,

            ContractInterest,

            ContractPayment,

            ContractTransfer,

            LienWriteOff,

            ReconciliationChrg,

            OpenApplied,

            OpenPayment,

            CollectionWriteOff,

            /// <summary>
            /// DepositConsumed 37 through DeferredCharge 48, still by position.
            /// </summary>
            DepositConsumed,
            DepositInterestConsumed,
            VoidContract,
            ReinstateChrg,
            Transfer,
            ServiceFee,
            OnlineFinalBillFee,
            BillingAdjustment,
            Rebate,
            ContractReversal,
            PaymentDiscountReversal,
            DeferredCharge,
            // The account wizard posts the new account's charges (its rate charges), payments and adjustments.
            Charge = Rate,
            // The refund screens: SetupRefund lists both refund kinds (REFUND, CSREFUND); EditRefund turns a
            // credit payment or credit adjustment into a service refund, a credit-memo payment or credit-memo
            // adjustment into a credit refund. 49-55 are the Shared TransactionType's, so new numbers start at 56.
            REFUND = Refund,
            ServiceRefund = Refund,
            CSREFUND = 56,
            CreditRefund = CSREFUND,
            CreditPayment = 57,
            CreditAdjustment = 58,
            CreditMemoPayment = 59,
            CreditMemoAdjustment = 60
        }

        /// <summary>
        /// Customer 1, Location 2, Meter 3 by position.
        /// </summary>
        public enum UDCType
        {
            Customer = 1,
            Location,
            Meter
        }

        /// <summary>
        /// Every setting has a literal from 1 to 14, including the obsolete ones, which keep their
        /// numbers so a stored 1, 2, 3, 5, 6 or 7 still converts back to a name. The next free
        /// number is 15.
        /// </summary>
        public enum UMSSettings
        {
            /// <summary> For the last logged in user </summary>
            [Obsolete("Moved to ClientSettingsManager")]
            LastLoggedInUser = 1,
            /// <summary> For Do not show changed company prompt checkbox value </summary>
            [Obsolete("Moved to ClientSettingsManager")]
            DoNotShowCompanyChangeMessage = 2,
            /// <summary> For the View SOE taskpane show decision </summary>
            [Obsolete("Moved to ClientSettingsManager")]
            ShowTaskPane = 3,
            /// <summary> For the last selected company display </summary>
            Company = 4,
            /// <summary> For the last selected skin </summary>
            [Obsolete("Skins disabled in 4.0")]
            Skin = 5,
            /// <summary> For the last selected reports default printer </summary>
            [Obsolete("No longer used.")]
            DefaultPrinter = 6,
            /// <summary> For Do not show changed company result prompt checkbox value </summary>
            [Obsolete("No longer used.")]
            DoNotShowCompanyChangeResult = 7,
            /// <summary> Directory in which system files are to be stored</summary>
            SystemFileStorageLocation = 8,
            /// <summary> For the value of the client machine name</summary>
            MachineName = 9,
            /// <summary> For the value of the client machine ID </summary>
            MachineID = 10,
            /// <summary> For the company last accessed on a client machine by a user </summary>
            Last_Accessed_Company = 11,
            /// <summary> For the name of the machine whose printers this client machine uses </summary>
            PrinterMachine = 12,
            /// <summary> The client machine name and ID as the options form stores them </summary>
            ClientMachineName = 13,
            ClientMachineID = 14
        }

        /// <summary>
        /// None 0, Current 1, Waiting 2, Final 3, Service 4, Disconnected 5. Active and Regular are
        /// second names for 1, and FinalRead, FINAL and Confirmed for 3.
        /// </summary>
        public enum UtilityStatus
        {
            None = 0,

            Current = 1,

            Waiting = 2,

            Final = 3,
            Active = Current,
            Regular = Current,
            FinalRead = Final,
            Service = 4,
            // The final bill wizard's spelling.
            FINAL = Final,
            // The location tab's name for a finaled service: it blocks adding services
            // and is what a move-in of final utilities takes up again.
            Confirmed = Final,
            // A disconnected utility, which takes no new contract (utility maintenance).
            Disconnected = 5
        }

        /// <summary>
        /// IsEmpty is 0 and the checks after it count by position to IsPositive at 18. IsEmpty is
        /// also the default of an unset field.
        /// </summary>
        public enum ValidMethods
        {
            IsEmpty = 0,

            IsNumeric,

            IsMinimumLength,

            IsMaximumLength,

            IsInt,

            IsFloat,

            IsCurrency,

            IsDateFormat,

            IsDecimal,

            IsGreaterThanZero,

            IsToDateGreaterThanFromDate,

            IsWithInRange,

            IsWithInLength,

            IsMinimumValue,

            IsValidExpressionFormat,

            ValidateDeciamlPlaces,

            IsMinimumDigitLength,

            IsNumericString,

            IsPositive,
            // The same checks under the other spellings that the validator's callers use.
            IS_POSITIVE = IsPositive,

            // Further checks the forms name; one that is plainly a check above stands as its alias.
            IsMandatory = IsEmpty,
            Mandatory = IsEmpty,
            Required = IsEmpty,
            // Given a minimum and a maximum, the tax and rate forms mean a range check with these
            // two (the validator refuses an empty value whatever the method).
            IsNotEmpty = IsWithInRange,
            NotEmpty = IsEmpty,
            ValidateNotEmpty = IsEmpty,
            IsNumber = IsWithInRange,
            INT = IsInt,
            IntegerOnly = IsInt,
            ValidateInteger = IsInt,
            IsWholeNumber = IsInt,
            CURRENCY = IsCurrency,
            Price = IsCurrency,
            DECIMAL = IsDecimal,
            DecimalTextBox = IsDecimal,
            GREATER_THAN_ZERO = IsGreaterThanZero,
            GREATER_THAN_DATE = IsToDateGreaterThanFromDate,
            DateRange = IsToDateGreaterThanFromDate,
            InRange = IsWithInRange,
            IsRange = IsWithInRange,
            IsBetween = IsWithInRange,
            IsNumberBetween = IsWithInRange,
            IntegerRange = IsWithInRange,
            RANGE_VALUE = IsWithInRange,
            RangeValidate = IsWithInRange,
            ValidateInRange = IsWithInRange,
            TextIsBetween = IsWithInRange,
            MIN_VALUE = IsMinimumValue,
            IsPositiveNumber = IsPositive,
            DateTime = IsDateFormat,
            // The validator's one-letter names for the checks they stand for.
            A = IsEmpty,
            B = IsMinimumLength,
            C = IsMaximumLength,
            D = IsDateFormat,
            E = IsValidExpressionFormat,
            F = IsFloat,
            N = IsNumeric,
            R = IsWithInLength,
            /// <summary>
            /// DROP_DROPLIST is set to 27, so no check has 19 to 26. Every check from here has a
            /// literal, up to ValidateNotEmptyZero at 37. The None here is 33, not 0.
            /// </summary>
            DROP_DROPLIST = 27,
            IsBefore = 28,
            IsDecimalPositive = 29,
            IsNull = 30,
            IsUsage = 31,
            MIN_LENGTH_WITHOUT_SPACE = 32,
            None = 33,
            NotZero = 34,
            ValidateFixedValue = 35,
            ValidateNotAfter = 36,
            ValidateNotEmptyZero = 37
        }

        /// <summary>
        /// Email is 0 and the patterns after it count by position to
        /// AlphaNumericWithUnderScoreSpace at 21.
        /// </summary>
        public enum ValidationPatterns
        {
            Email = 0,

            ZipCode,

            TelePhone,

            Alphanumeric,

            UserNamePwd,

            GLAccountNo,

            GLDescription,

            URL,

            CreditCard,

            AlphaNumericUnderScore,

            AlphaNumericWithHyphen,

            AlphaNumericWithHyphenSpace,

            Alphabets,

            LowerCase,

            UpperCase,

            AlphanumericWithDotAndSlash,

            Numeric,

            NumericWithHyphen,

            AlphaNumericWithSpace,

            PenaltyDescription,

            AlphanumericWithHyphenPeriodSpace,

            AlphaNumericWithUnderScoreSpace,

            // The patterns the forms name beyond the list above, on the numbers ControlEnumerations.ValidationPatterns gives them.
            ALPHA128_NO_SPACE_PATTERN = 25,
            /// <summary>
            /// With 25 before it, the literals here are 26 to 29, then 31 to 33, with NameWithComma
            /// at 36. No member has 22 to 24, 30, 34 or 35, and EMAIL_PATTERN and NUMERIC_PATTERN
            /// repeat 0 and 16.
            /// </summary>
            ALPHA16_PATTERN = 26,
            ALPHA32_PATTERN = 27,
            ALPHA50_PATTERN = 28,
            ALPHA64_PATTERN = 29,
            DATE_PATTERN = 31,
            FOAC_PATTERN = 32,
            NUM3_PATTERN = 33,
            EMAIL_PATTERN = Email,
            NUMERIC_PATTERN = Numeric,
            // The next number ControlEnumerations.ValidationPatterns leaves free.
            NameWithComma = 36
        }

        /// <summary>
        /// The activities the location template picker checks, under the names it reads them by.
        /// </summary>
        public enum AccessMode
        {
            // Maintaining the location templates.
            LOCATION_TEMPLATE_MAINTENANCE = (int)NORDABEX.UMS.FWK.UI.UMSActivity.SETUP_LOCATION_TEMPLATE,
            // Saving over a location template (the code library's location templates).
            EDIT_LOCATION_TEMPLATE = (int)NORDABEX.UMS.FWK.UI.UMSActivity.MenuHandlerCodeLibrarySetupLocationTemplates
        }

        /// <summary>
        /// The customer/location reports by their report ID (the ReportTypeEnum numbers).
        /// </summary>
        public enum CustomerLocationReport
        {
            /// <summary>
            /// The value comes from ReportTypeEnum and is not written as a literal here.
            /// </summary>
            SERVICECONTRACTPAYMENTSCHEDULE = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.ContractPaymentSchedule
        }

        /// <summary>
        /// Server message codes the customer/location forms show as prerequisites.
        /// </summary>
        public enum CUSIAMSExceptionCodes
        {
            // No rate code set up for the service: the server's insufficient-data message.
            RateCodeNotFound = (int)ServerExceptionName.InsufficientData
        }

        /// <summary>
        /// The framework's control enumerations with the names the service contract form reads
        /// beside them: the form modes, the contract status that still waits to start, and the
        /// bill period IDs (the BillPeriod numbers).
        /// </summary>
        public class ServiceContractEnumerations : NORDABEX.UMS.FWK.UI.ControlEnumerations
        {
            /// <summary>
            /// An empty subclass of FormModes, like DataEditMode. Inside
            /// ServiceContractEnumerations, the name Mode means this class, not Enumerations.Mode.
            /// </summary>
            public class Mode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes
            {
            }

            /// <summary>
            /// O is Pending's 2. The initializer names Enumerations.ContractStatus in full, because
            /// an unqualified ContractStatus inside this enum would refer to the nested enum
            /// itself.
            /// </summary>
            public enum ContractStatus
            {
                // A contract that is open but not billed yet: its status may still change and it has no start date.
                O = (int)Enumerations.ContractStatus.Pending
            }

            public enum BillPeriodId
            {
                /// <summary>
                /// MONTHLY 1, BIMONTHLY 2, QUARTER 3, SEMIANNUAL 4 and DAY 5, each copied from
                /// BillPeriod.
                /// </summary>
                MONTHLY = (int)BillPeriod.Monthly,
                BIMONTHLY = (int)BillPeriod.BiMonthly,
                QUARTER = (int)BillPeriod.Quarterly,
                SEMIANNUAL = (int)BillPeriod.SemiAnnual,
                // One period a year.
                DAY = (int)BillPeriod.Annual
            }
        }
    }
}
