/*
 * Gives fixed integer values to names for validation rules, client and server messages, form and
 * report modes, billing, payment and note categories, and other codes, all as enums nested in one
 * class. None of these types hold state or behaviour; their whole content is the mapping from name
 * to number. A member without an explicit value takes the previous member's value plus one, and an
 * explicit value restarts that count for the names after it. Inserting a name inside a counted run
 * therefore renumbers every later name in that run. Many enums begin at 1, which leaves
 * default(T), the value 0, without a name.
 */
namespace NORDABEX.UMS.FCL.Utils
{
    /// <summary>
    /// Serves only as a container, with no fields or methods, so every enum is reached through it,
    /// as in Enumerations.FormMode.Edit.
    /// </summary>
    public class Enumerations
    {
        #region Public Enums

        /// <summary>
        /// Counted from 0 in written order, so IsEmpty is 0 and ValidateDeciamlPlaces is 15. The
        /// order differs from the MSG_IS names in ClientExceptionName, so adding 100 gives the
        /// matching message only for IsEmpty (100) and IsNumeric (101); IsMinimumLength is 2 while
        /// MSG_ISMINIMUMLENGTH is 108.
        /// </summary>
        public enum ValidMethods
        {
            IsEmpty,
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
            ValidateDeciamlPlaces
        }

        /// <summary>
        /// Each name is either counted on from the one before or set by hand, and a hand-set number
        /// restarts the count for the names below it. Because a new name placed inside a counted
        /// run moves every later number up by one, any number already stored or compared elsewhere
        /// would then point at a different message. Blank lines, plain comments and region markers
        /// inside the list do not touch the count.
        /// </summary>
        public enum ClientExceptionName
        {
            /// <summary>
            /// The count starts here at 100, and no gap occurs through
            /// MSG_DATE_GREATER_THAN_SYSDATE, so each name in that stretch is 100 plus its distance
            /// from this line; MSG_ISNUMERIC is 101 and MSG_DELETE_CONFIRM is 132.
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
            MSG_ISWITHINRANGE, //112
            /// <summary>
            /// Comes right after MSG_ISWITHINRANGE at 112, so this is 113,
            /// MSG_ISVALIDEXPRESSIONFORMAT is 114 and MSG_INVALIDUSER is 115.
            /// </summary>
            MSG_ISTODATEGREATERTHANFROMDATE,
            MSG_ISVALIDEXPRESSIONFORMAT,
            MSG_INVALIDUSER,
            MSG_ISACTIVEUSER,
            MSG_NOPERMISSION,
            MSG_LOGINFAILED,
            MSG_PWDMISMATCH,
            MSG_COMPANYEXISTS,
            MSG_CLOSE_CONFIRM,
            MSG_LAST_COMPANY, //122
            MSG_VALIDATION_FAIL,
            MSG_BILL_CYCLE_CHANGED,
            MSG_UNIQUE_TIERNO,
            MSG_SERIAL_VALUE_EXISTS,
            MSG_UNIQUE_ITEM,
            MSG_UNIQUE_CERTIFICATE,
            MSG_USER_CANNOT_DELETE_HIMSELF,
            MSG_TAXCODE_MUST_HAVE_ONE_DETAIL,
            MSG_CANCEL_CONFIRM,
            MSG_DELETE_CONFIRM, //132
            MSG_DATE_EARLIER_THAN_SYSDATE,
            MSG_DATE_GREATER_THAN_SYSDATE,

            /// <summary>
            /// The blank line above does not restart numbering: MSG_DATE_GREATER_THAN_SYSDATE is
            /// 134, so this name is 135 and the run goes on to MSG_VOID_CONTRACT_CONFIRM at 161.
            /// </summary>
            MSG_NO_ROW_SELECTED,
            MSG_PENALTY_EXISTS_FOR_DEP_CODE,
            MSG_SHUTTOFF_EXISTS_FOR_DEP_CODE,
            MSG_NSF_EXISTS_FOR_DEP_CODE,
            MSG_LATE_INT_EXISTS_FOR_DEP_CODE,
            MSG_EXCEPTION_EXISTS_FOR_CONDITION,            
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

            /// <summary>
            /// Counting carries on from 161, so MSG_TEMP_PROBLEM_RETRIEVING is 162 and the run ends
            /// at MSG_SERIAL_NO_EXCEEDED_MAXLENGTH with 186.
            /// </summary>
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
            /// The hand-set 200 restarts the count. No name here holds 187 to 199, so the run above
            /// could take 13 more names before an added one would reach 200 and equal
            /// MSG_ALPHABETS.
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
            MSG_COMPARISON_VALUE_REQD,// COMPARISON_VALUE_REQD
            MSG_ANOTHER_EDIT_FORM_ALREADY_OPEN,
            MSG_CLOSE_CHILD_FORMS,
            MSG_ATLEAST_ONE_SERVICE_REQD,
            MSG_ATLEAST_ONE_CONS_DETAIL_REQD,
            MSG_ATLEAST_ONE_MFI_DETAIL_REQD,
            MSG_ATLEAST_ONE_MIN_DETAIL_REQD,
            MSG_ATLEAST_ONE_CONS_AND_MFI_REQD,
            MSG_ATLEAST_ONE_CONS_AND_MIN_REQD,
            /// <summary>
            /// Counted from 200, this is 232, and MSG_DIFFERENT_CYCLE_SELECTED at the end of this
            /// stretch is 240.
            /// </summary>
            MSG_INVALID_DECIMAL_FORMAT,
            MSG_CUSTOMER_DOES_NOT_EXIST,
            MSG_PRIMARY_ADRS_BLANK,
            MSG_PRIMARY_PHONE_BLANK,
            MSG_EXPIRE_MONTH_LESS_THAN_CURR_MONTH,
            MSG_EXPIRE_YEAR_LESS_THAN_CURR_YEAR,
            MSG_CANNOT_DELETE_PRIMARY_ADRS,
            MSG_CANNOT_DELETE_PRIMARY_PHONE,
            MSG_DIFFERENT_CYCLE_SELECTED,

            //MDI Move In Move Out
            MSG_NO_SERVICE_AVAILABLE_AT_LOCATION,
            /// <summary>
            /// MSG_NO_SERVICE_AVAILABLE_AT_LOCATION just above is 241, so this is 242. The group
            /// headings are plain comments and leave the count as it is.
            /// </summary>
            MSG_UTILITY_ALREADY_EXISTS_AT_LOCATION,
            MSG_NO_RATES_AVAILABLE_FOR_SERVICE,
            MSG_NEW_LOCATION_CREATED,
            MSG_NEW_CUSTOMER_CREATED,

            //PM Client
            MSG_LOCATION_NO_WILL_BE_AUTOGENERATED,
            MSG_ACCOUNT_NO_WILL_BE_AUTOGENERATED,

            /// <summary>
            /// Follows MSG_ACCOUNT_NO_WILL_BE_AUTOGENERATED at 247, which gives 248.
            /// </summary>
            MSG_INVALID_EMAIL_ADDRESS,
            MSG_CONFIRM_TEMPLATE_OVERWRITE,
            MSG_CONFIRM_TEMPLATE_DELETE,
            MSG_NOT_IN_VALID_CURRENCY_FORMAT,

            /// <summary>
            /// These four names take 252 to 255 in the order backflow, meter, remote, transmitter.
            /// That is not the order of InventoryType, where Meter is 1 and BackFlow 2.
            /// </summary>
            MSG_BACKFLOW_SERIAL_NO_EMPTY,
            MSG_METER_SERIAL_NO_EMPTY,
            MSG_REMOTE_SERIAL_NO_EMPTY,
            MSG_TRANSMITTER_SERIAL_NO_EMPTY,

            MSG_DEVICE_WITH_SERIAL_NO_EXISTS,
            MSG_CONFIRM_FORM_CLOSE,

            MSG_CUSTOMER_DETAILS_EXISTS,
            MSG_REQD_FIELDS_FOR_TEMPLATE,
            MSG_INVALID_FOR_SMALLDATETIME, //260
            MSG_CONFIRM_RATETYPE_CHANGE,

            /// <summary>
            /// Follows MSG_CONFIRM_RATETYPE_CHANGE at 261, so the four BELONGS_TO_DIFF_SERVICE
            /// names take 262 to 265 in the order meter, backflow, transmitter, remote. That is the
            /// same order as InventoryType 1 to 4, so an InventoryType value plus 261 lands on the
            /// matching name here.
            /// </summary>
            MSG_METER_BELONGS_TO_DIFF_SERVICE,
            MSG_BACKFLOW_BELONGS_TO_DIFF_SERVICE,
            MSG_TRANSMITTER_BELONGS_TO_DIFF_SERVICE,
            MSG_REMOTE_BELONGS_TO_DIFF_SERVICE,

            MSG_DEVICE_MEASURE_UNIT_NOT_LISTED,
            MSG_DEVICE_APERTURE_NOT_LISTED,
            MSG_INSTALL_CHANGED_OUT_METER,
            MSG_INSTALL_DELETED_METER,
            MSG_ISMINIMUMDIGITLENGTH,

            /// <summary>
            /// MSG_ISMINIMUMDIGITLENGTH just above is 270, so this is 271, and
            /// MSG_FOLDER_IS_READONLY further down is 285.
            /// </summary>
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
            //Messages displayed when no row is selected in grid.
            MSG_ATLEAST_ONE_WORKORDERTASK_REQD,
            MSG_LOCATION_DOES_NOT_EXIST,
            /// <summary>
            /// Counting gives this name 290, the same number set by hand on
            /// MSG_IMPORTERRORTYPE_CUSTOMERLOCATIONNOTEXISTS further down. The two names therefore
            /// compare equal, and a 290 turned back into a name may come out as either.
            /// </summary>
            MSG_CUSTOMER_NOT_ASSOC_WITH_LOC,


            //Sensor configuration messages
            MSG_REPORT_RETURNS_ZERO_RECORDS,
            /// <summary>
            /// MSG_REPORT_RETURNS_ZERO_RECORDS just above is 291, so this is 292, and the sensor
            /// run ends at MSG_APP_TYPE_CANNOT_BE_BLANK with 313.
            /// </summary>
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

            //Work Order
            MSG_CANT_ENTER_CONS_ADJ_WITHOUT_CONS,//314
            /// <summary>
            /// Follows 314, so MSG_WORKORDER_CREATED is 315, MSG_WORKORDERTASK_ALREADY_EXISTS is
            /// 316 and the refund name below it is 317.
            /// </summary>
            MSG_WORKORDER_CREATED,
            MSG_WORKORDERTASK_ALREADY_EXISTS,

            //Refunds
            MSG_REFUND_AMT_CANT_EXCEED_CREDIT_BAL,

            /// <summary>
            /// The hand-set 319 leaves 318 without a name. From here down the numbers are written
            /// out, with wide stretches such as 320 to 322 and 330 to 341 held by no name.
            /// </summary>
            MSG_CASS_IMP_FAILED=319,
                MSG_SELECT_FILE_FORMAT=323,
                MSG_MAX_VALUE_OF_SIZE=324,
                MSG_MAX_VALUE_OF_START_POSN=325,
                MSG_MAX_VALUE_OF_END_POSN=326,
                MSG_NO_GL_ACCOUNTS_FOUND=327,
                MSG_NO_DATA_TO_IMPORT = 328,
                MSG_SELECT_GL_LAYOUT = 329,
                MSG_CONFIRM_ALREADY_EXPORTED_GL_TRNS = 342,
                MSG_NO_RECORDS_MATCH_SPECIFIED_CRITERIA = 344,
                MSG_CUSTOMER_NOT_BILLGROUP = 345,
                
                MSG_ZERO_BALANCE_OPEN_CREDIT=365,
            #region RTS v3
            /// <summary>
            /// Region markers only fold lines in the editor; they neither restart nor change the
            /// numbering.
            /// </summary>
            MSG_SERVICES_NOT_EXISTS_AT_LOCATION = 421,
            MSG_PREVIEW_POSTING_REPORT = 425,
            MSG_CONTINUE_POSTING = 426,
            MSG_INVALID_CARD_DETAILS = 433,

            #endregion
            #region CUSIRD V2
            MSG_PREVIEW_BEFORE_IMPORT = 448,
            MSG_CONTINUE_IMPORT = 449,
            #endregion
            // used in otherway services screen
            MSG_DO_YOU_WANT_TO_CHANGE_INVENTORY_MASTER = 455,
            MSG_DRAFT_INFO_EXISTS = 456,
            MSG_APPLY_DRAFT_INFO_CHANGE_TO_ALL = 457,
            MSG_UNIQUE_DRAFT = 458,
            MSG_ACH_PAYMENT_PROCESSED = 459,

            //App Key Exceptions
            MSG_APPLICATION_FATAL_ERROR = 460,
            MSG_APPLICATION_NOT_LICENSED = 461,
            MSG_APPLICATION_LICENSE_EXPIRED = 462,

            MSG_EMAIL_APPLICATION_DID_NOT_START = 511,
            MSG_APPLICATION_DID_NOT_START = 512,
            MSG_CALENDAR_FOLDER_ERROR = 513,
            MSG_TASK_FOLDER_ERROR = 514,
            MSG_CONVERT_SOC_TO_OC = 515,
            MSG_SELECT_ATLEAST_ONE_SOC = 516,

            MSG_NO_PRINTER_INSTALLED = 517,

            //Multi utility screen.
            MSG_ATLEAST_ONE_UTILITY_SELECT = 522, 

            //Back-Date Services
            MSG_NO_BALANCE_TO_TRANSFER = 544,        
            MSG_MOVE_TO_SERVICE_MISMATCH = 562,

            //Print Slip
            MSG_PRINTSLIPVALIDATION_NOT_SETUP = 600,
            MSG_PRINTSLIPVALIDATION_AGAIN = 601,

            #region Service BalanceTransfer			
                /// <summary>
                /// Every value in this region is written out, from 610 to 616. Reordering these
                /// lines leaves each number as it is, which is not true of the counted runs higher
                /// up.
                /// </summary>
                MSG_WORK_ORDER_CODE_NOT_SELECTED = 610,
                MSG_WORK_ORDER_EXPORT_CREATE_SUCCESS = 611,
                MSG_WORK_ORDER_EXPORT_NO_FILE = 612,
                MSG_WORK_ORDER_IMPORT_PROCESSED_SUCCESS = 613,
                MSG_WORK_ORDER_IMPORT_NO_RECORDS_PROCESSED = 614,
                MSG_WORK_ORDER_FILE_EXISTS_DELETE_PROMPT = 615,
                MSG_WORK_ORDER_ENTER_SELECT_DIFFERENT_FILE = 616,    
            #endregion

		    //Move-In / Move-Out
            MSG_NO_OF_SUCCESSFULL_READS = 617,
            MSG_ALL_SUCCESSFULL_READS = 618,
            MSG_POSTFAILED_GLCODE_NOT_ASSOCIATED = 627,

            //MI/MO Errors
            MSG_PRIMARY_METER_REMOVED_ANOTHER_PRIMARY_SELECTED = 630,

            MSG_CREDITREVIEW_PROVIDER_NOT_CONFIGURED = 631,

            MSG_MAILING_ADDRESS_STREET_TOO_LONG = 633,

            MSG_SELECT_GLACCOUNT_STATUS = 634,
            MSG_SELECT_CODEGROUP_TYPE = 635,
            MSG_SELECT_ATLEASTONE_CODETYPE = 636,

            MSG_MESSAGE_TEMPLATE_REQUIRED=760,
            #region CASS
            #region Import Error Types
            /// <summary>
            /// The CASS import error codes form their own block from 2000 upward. No name holds
            /// 2013 to 2015 or 2018, and one name inside the region is set to 290, outside the
            /// block's range.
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
            MSG_IMPORTERRORTYPE_TRAILERMISSING=2011,
            MSG_IMPORTERRORTYPE_BADDEBTCUSTOMER=2012,
            /// <summary>
            /// Set by hand to 290, which equals MSG_CUSTOMER_NOT_ASSOC_WITH_LOC as reached by
            /// counting. A switch cannot list both names as separate cases, because C# rejects
            /// duplicate case values.
            /// </summary>
            MSG_IMPORTERRORTYPE_CUSTOMERLOCATIONNOTEXISTS=290,
            MSG_IMPORTERRORTYPE_EXISTINGINTEREST=2016,
            MSG_IMPORTERRORTYPE_NOPAYMENTS=2017,
            MSG_IMPORTERRORTYPE_MISSINGPAYMETHOD=2019,
            /// <summary>
            /// 2027 sits past the 2020 to 2025 group declared just below, whose numbers fill the
            /// space after MSG_IMPORTERRORTYPE_MISSINGPAYMETHOD at 2019.
            /// </summary>
            MSG_IMPORTERRORTYPE_ISSQLEXCEPTION=2027,

           
            #endregion
            /// <summary>
            /// These hand-set values take 2020 to 2025, between the import error codes 2019 and
            /// 2027 above, without matching any of them.
            /// </summary>
            MSG_BATCH_ESTIMATED_AMOUNT_OFF = 2020,
            MSG_BATCH_ESTIMATED_COUNT_OFF = 2021,
            MSG_WANT_TO_CONTINUE = 2022,
            MSG_IMPORTED_ONE_RECORD = 2023,
            MSG_IMPORTED_RECORDS = 2024,
            MSG_IMPORT_FINISHED = 2025,
            /// <summary>
            /// Starts a new block at 2100, and the names through MSG_NO_FILE_EXPORT_PATH run from
            /// 2100 to 2118 with no gaps.
            /// </summary>
            MSG_UNSAVED_CHANGES_IN_FORM = 2100,
            MSG_PULL_BILL_GROUP_CUSTOMER_PAYMENT_FORMAT = 2101,
            MSG_INVALID_SERVICE_BALANCE_APPLICATION=2102,
            MSG_DELETE_CONFIRM_FORMAT = 2103,
            MSG_SELECTED_BATCH_NOT_CASH_NOR_CHECKS = 2104,
            MSG_SELECTED_BATCH_NOT_CHECKS = 2105,
            MSG_SELECTED_BATCH_NO_PAY_METHODS = 2106,
            MSG_INVALID_DIRECTORY_NAME = 2107,
            MSG_INVALID_FILE_NAME = 2108,
            //ach constants start
            MSG_PROCESSED_ONE_RECORD = 2109,
            MSG_PROCESSED_RECORDS = 2110,
            MSG_PROCESS_FINISHED = 2111,
            MSG_FILE_CONTENTS_EMPTY = 2112,
            MSG_RESET_PRENOTIFICATION_FINISHED=2113, 
            MSG_RESETTING_PRENOTIFICATION =2114, 
            MSG_IO_FILE_ERROR_FORMAT = 2115, 
            MSG_CHOOSE_DIFFERENT_FILE_LOCATION = 2116, 
            MSG_BILLGROUP_CANNOT_BE_EMPTY = 2117,
            //ach constants end
            MSG_NO_FILE_EXPORT_PATH = 2118,

            //Payment Gateway Exceptions            
            MSG_PAYMENTGATEWAYRESULT_DECLINED=3100,
            MSG_PAYMENTGATEWAYRESULT_INCOMPLETE= 3101,
            MSG_PAYMENTGATEWAYRESULT_AUTHORIZATIONFAILURE=3102,
            MSG_PAYMENTGATEWAYRESULT_USERCANCELED=3103,
            MSG_PAYMENTGATEWAY_CANCEL_CONFIRM = 3104,
            MSG_INVALIDHTTPSFORMAT=3105,
            
            //Relay Server / Client
            MSG_RELAYSERVER_CANNOTCONNECT = 3106,              
            MSG_RELAYSERVER_CLEARCLIENTCREDENTIALS=3107,

            //Customer Payment Gateway
            MSG_PAYMENTTOKEN_DELETETOKENFIRST=3108,
            MSG_CUSTOMERPAYMENTGATEWAY_UNDEFINED=3109,
            MSG_CUSTOMERPAYMENTGATEWAY_UNSUPPORTED = 3110,
            //Mass generate credit card recurring payment
            MSG_CREDITCARDRECURRINGPAYMENTS_COMPLETE = 3111,            
            //Payment Gateway            
            MSG_PAYMENTGATEWAY_INVALIDSETTINGS = 3112,

            #endregion
        }

        /// <summary>
        /// Starts at 1, so default(CommunicationPreferenceSetupPersonType), which is 0, matches no
        /// name; counting makes Contact 2 and Company 3.
        /// </summary>
        public enum CommunicationPreferenceSetupPersonType
        {
            Customer=1,
            Contact,
            Company
        }

        /// <summary>
        /// Counted from 0, so a field of this type that was never set already reads as NoFormat,
        /// and WordForWindows ends at 9.
        /// </summary>
        public enum ReportExportFormat
        {
            NoFormat,
            CrystalReport,
            Excel,
            ExcelRecord,
            HTML32,
            HTML40,
            PortableDocFormat,
            RichText,
            /// <summary>
            /// The Obsolete attribute makes the compiler warn wherever Text is used, but Text still
            /// holds 8 and can still be stored and compared.
            /// </summary>
            [System.Obsolete("This option will not be supported in future version of UMS")]
            Text,
            WordForWindows
        };

        /// <summary>
        /// The media-type string lives in the Description attribute, not in the member name.
        /// ToString yields only ApplicationJson, so code needing the string has to read
        /// DescriptionAttribute from the field through reflection.
        /// </summary>
        public enum ContentType
        {
            [System.ComponentModel.Description("application/json")]
            ApplicationJson = 0
        }

        #endregion

        #region Events


        /// <summary>
        /// Values 1 to 4 do not line up with PrintOn, where Penalty is 2, Interest 3 and ShutOff 4.
        /// Casting one enum to the other through its number therefore changes the meaning.
        /// </summary>
        public enum SLIPType
        {
            Penalty = 1,
            Interest =2,
            Lien = 3,
            Shutoff = 4
               
        }
        #endregion

        /// <summary>
        /// Insert and Update add no new numbers: Insert equals Add (1) and Update equals Edit (2).
        /// Equality checks treat each pair as one value, and a switch cannot list both names of a
        /// pair as separate cases.
        /// </summary>
        public enum FormMode
        {            
            NoMode = 0,
            Add, 
            Edit, 
            Delete, 
            View,
            // The same modes under the names the stored-procedure callers use.
            Insert = Add,
            Update = Edit
        }

        /// <summary>
        /// Preview is 0, so a field of this type that was never set reads as Preview; counting ends
        /// with NA at 5.
        /// </summary>
        public enum ReportAction
        {
            Preview=0,
            Print,
            Export,
            Email,
            Close,
            NA
        }

        #region DB Enums

        /// <summary>
        /// Counted from 0 in written order, so Email is 0 and AlphaNumericWithHyphenSpace is 11. A
        /// pattern inserted mid-list renumbers every pattern after it.
        /// </summary>
        public enum ValidationPatterns
        {
            Email,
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
            AlphaNumericWithHyphenSpace            
        }

        /// <summary>
        /// UMSUser is set to 1 and the rest count up to FieldServiceTech at 5, so 0 names no user
        /// type.
        /// </summary>
        public enum UserType
        {
            UMSUser =1,
            CommunityUser,
            WebCustomerUser,
            Administrator,
            FieldServiceTech
        }

        /// <summary>
        /// The numbers are written out of order and skip 1. Enum.GetValues returns the values
        /// sorted by number (ActiveCompany 0, CustomerLocation 2, Routes 3, Cycles 4, BillGroup 5),
        /// not in the order written here.
        /// </summary>
        public enum LimitOptions
        {
            ActiveCompany=0,
            CustomerLocation=2,
            BillGroup=5,
            Cycles=4,
            Routes=3
        }

        /// <summary>
        /// Each setting has its own key from 1 to 11 with no gaps, so moving lines around keeps
        /// every key.
        /// </summary>
        public enum UMSSettings
        {
            LastLoggedInUser = 1,
            DoNotShowCompanyChangeMessage = 2,
            ShowTaskPane = 3,
            Company = 4,
            Skin = 5,
            DefaultPrinter = 6,
            DoNotShowCompanyChangeResult = 7,
            UserBatchEntryColumnOrder = 8,
            SystemFileStorageLocation = 9,
            MachineName=10,
            MachineID=11
        }

        /// <summary>
        /// General is 0, so the default value of this type is General.
        /// </summary>
        public enum ErrorType
        {
            General=0,
            Save,
            Delete,
            Validation
        }

        public enum GLCodeType
        {
            ChargeRelated = 1,
            DepositRelated
        }

        /// <summary>
        /// Counting from 1 makes PeachtreeCondensed 15. A new interface inserted anywhere but the
        /// end renumbers the ones after it.
        /// </summary>
        public enum GLInterfaceType
        {
            Peachtree = 1,
            Fundware,
            QuickBooks,
            MAS200,
            Munis,
            MIP,
            MSGovern,
            BusinessWorks,
            SageAccPac,
            Intacct,
            MAS90,
            Harris,
            DataQuest,
            ParkGL,
            PeachtreeCondensed
        }

        public enum CustomerIs
        {
            Customer = 1,
            Owner
        }

        /// <summary>
        /// None is 0, so a CustomerType that was never set reads as None; the other four count from
        /// 1 to 4.
        /// </summary>
        public enum CustomerType
        {
            None = 0,
            Individual,
            Profit,
            NonProfit,
            Government
        }

        /// <summary>
        /// Customer is 1 and Contact is 4, so no name has 0.
        /// </summary>
        public enum AddressType
        {
            Customer = 1,
            Location,
            Bank,
            Contact
        }

        /// <summary>
        /// "M" for Meter, "B" for Backflow, "T" for Transmitter, "R" for Remote
        /// </summary>
        public enum InventoryType
        {
            /// <summary>
            /// Counting from Meter at 1 makes BackFlow 2, Transmitter 3 and Remote 4. The letter
            /// codes in the summary are not the enum's values.
            /// </summary>
            Meter = 1,
            BackFlow,
            Transmitter,
            Remote
        }

        /// <summary>
        /// Every rate type has a written number from 1 to 15. The trailing letter-code notes have
        /// no effect on the values, and reordering lines leaves each number unchanged.
        /// </summary>
        public enum RateType
        {
            Fixed = 1,
            MultipleFixedItemRate = 2,
            Consumption = 3,
            MinimumAndConsumption = 4,
            MultipleFixedItemAndConsumption = 5,
            CommodityAdjustmentRate = 6,
            ServiceDependantRate = 7,
            SurchargeRate = 8,
            ContractRate = 9,
            OccupancyRate = 10,
            SquareFootageRate = 11,
            OccupancyAndSquareFootage = 12,
            ConservationTierByAllocation = 13,
            ConservationTierByMonth = 14,
            Conservation = 15

            //# Fixed "F"
            //# Fixed each "FE"            
            //# Consumption "C"
            //# Minimum & Consumption "MC"
            //# Fixed each & Consumption "EC"
            //# Commodity Adjustment "CA""
            //# Service Dependant SD
            //# Surcharge "S"
            //# Contract Rate "CT"
            //# Occupancy Rate "OC"
            //# Square Footage "SQF"
            //# Occupancy & Sq Ft "OCSQF"
            //# CTACA
        }

        /// <summary>
        /// Counting makes ToAccount 1, ToDeposit 2 and Refund 3.
        /// </summary>
        public enum InterestApplication
        {
            ToAccount = 1,
            ToDeposit,
            Refund
        }

        public enum CreditReviewFilterType
        {
            CreditReviewProvider = 1,
            Company,
            Customer
        }


        /// <summary>
        /// Tax Types - "FS" Federal Sale Tax, "SS" State Sale Tax, "CS" County Sale Tax, "SPLS" City Specific or Local Sale Tax
        /// "CS": TX City Sale Tax, "OS": Other Sale Tax
        /// </summary>
        public enum TaxType
        {
            /// <summary>
            /// Counting makes Federal 1 and Other 5, so 0 matches no name. The letter codes in the
            /// summary are not values of this enum.
            /// </summary>
            Federal = 1,
            State,
            County,
            City,
            Other
        }
        #endregion

        /// <summary>
        /// All 45 members carry written numbers, running 1 to 45 in written order with no gaps.
        /// </summary>
        public enum TransactionType
        {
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
            Rebate = 45


        }

        /// <summary>
        /// None is 0 and the count reaches ShutOff at 4. SeasonStartDelay is then set to 6, which
        /// leaves 5 without a name, and counting resumes up to Popup at 15.
        /// </summary>
        public enum PrintOn
        {
            None = 0,
            Statement,
            Penalty,
            Interest,
            ShutOff,
            SeasonStartDelay=6,
            SeasonEndDelay,
            SeasonEarlyStart,
            SeasonEarlyEnd,
            Exemption,
            BroadcastMessage,
            WebBroadcastMessage,
            Task,
            Event,
            Popup
        }
        /// <summary>
        /// "C" for Consumption and "M"  for Minimum
        /// </summary>
        public enum RDType
        {
            /// <summary>
            /// Counting from 1 makes Min 2, MFI 3, CAR 4, Occ 5, SQF 6 and ServiceDependent 7.
            /// </summary>
            Consumption = 1,
            Min,
            MFI,
            CAR,
            Occ,
            SQF,
            ServiceDependent
        }

        

        /// <summary>
        /// None, Insert and Update hold 0, 1 and 2, the same numbers as FormMode.NoMode,
        /// FormMode.Insert and FormMode.Update. A cast through int between the two enums therefore
        /// keeps these three meanings.
        /// </summary>
        public enum StoredProcedureMode
        {
            None = 0,
            Insert, 
            Update 
           
        }


        /// <summary>
        /// The numbers are written out with gaps: 5 and 7 to 14 have no name, ExportStatement is 6
        /// and CreateMiscStatement is 15.
        /// </summary>
        public enum StatementProcessAction
        {
            CreateStatements = 1,
            PrintStatementEditList = 2,
            CreatePrintStatementEditList = 3,
            PrintStatements = 4,
            ExportStatement=6,
            CreateMiscStatement = 15
        }

        /// <summary>
        /// Written numbers 1 to 6; the two zip code orders differ only in whether the location
        /// number or the customer number comes second.
        /// </summary>
        public enum StatementProcessSortBy
        {
            CustomerNo = 1,
            LocationNo = 2,
            Name = 3,
            ReadingSequence = 4,
            ZipcodeCustomerNoLocationNo = 5,
            ZipcodeLocationNoCustomerNo = 6

        }

        /// <summary>
        /// Written numbers 1 to 4. DepositProcessAction below uses the same numbers 1 to 3 for
        /// Calculate, ReviewCalculations and Post.
        /// </summary>
        public enum BillProcessAction
        {
            Calculate =1,
            ReviewCalculations =2,
            Post=3,
            PostAndCreateStatement = 4
        }

        public enum DepositProcessAction
        {
            Calculate = 1,
            ReviewCalculations = 2,
            Post = 3

        }

        public enum MRTKReportDestination
        {
            PreviewReports = 1,
            PrintReports = 2,
            SaveReportsAsPDF = 3
        }

        public enum MRTKMailingListOrder
        {
            AscendingOrder = 1, 
            DescendingOrder = 2
        }

        /// <summary>
        /// MRTK is the only member, at 1.
        /// </summary>
        public enum CASSApplicationType
        {
            MRTK = 1
        }

        /// <summary>
        /// The values are written out and have gaps: 24, 25 and 28 to 31 belong to no name, and
        /// NSIGHT ends the list at 34.
        /// </summary>
        public enum AmrApplicationType
        {
            EZR = 1,
            RMS = 2,
            ABB = 3,
            ANP = 4,
            BDG = 5,
            CNT = 6,
            MVR = 7,
            NPT = 8,
            RDX = 9,
            SNS = 10,
            TWC = 11,
            EXL = 12,
            WWS = 13,
            PSN = 14,
            RMR = 15,
            INV = 16,
            TWCTAB = 17,
            NGRMG = 18,
            NPTEQU = 19,
            DMRS = 20,
            PSNPRO = 21,
            STCDM = 22,
            MVRECU = 23,
            MSTLX = 26,
            RTS32 = 27,
            LGCAPSXL = 32,
            CUSIRDv21 = 33,
            NSIGHT = 34
        }

        /// <summary>
        /// Counting makes First 1, Current 2 and Final 3.
        /// </summary>
        public enum BillStatus
        {
            First=1,
            Current,
            Final
        }

        public enum EBillType
        {
            Standard = 1,
            Secured
        }

        /// <summary>
        /// None is the last member and counts to 6, not 0, so default(EBillPasswordType) matches no
        /// name instead of None.
        /// </summary>
        public enum EBillPasswordType
        {
            LNameFName = 1,
            LNameStreetNo,
            LNameStreetName,
            LNameUnitNo,
            LNameSSN,
            None
        }

        public enum MassAddofserviceProcessAction
        {
            Process = 1,
            PreviewEditList = 2
        }

        public enum FinalDepositType
        {
            ApplyToAccount =1,
            ApplyToServices,
            DoNotApply
        }

        /// <summary>
        /// NoRefund is 1, so 0 has no name; counting takes RefundPercent to 4.
        /// </summary>
        public enum DepositRefundType
        {            
            NoRefund = 1,
            RefundAll,
            RefundFixed,
            RefundPercent
        }
        public enum ExceptionType
        {
            Calculate = 1,
            Refund
        }

        /// <summary>
        /// General to BillNote count from 1 to 8, and Email is set to 16.
        /// </summary>
        public enum NoteType
        {
            General =1,
            Adjustment,
            Complaint,
            BudgetCustomer,
            Company,
            Cycle,
            Route,
            BillNote,
            Email=16
        }

        /// <summary>
        /// The first eight names carry the same numbers as in NoteType, and Email is 16 in both, so
        /// those values convert between the two enums unchanged. Community through RevenueClass
        /// take 9 to 12, ApplicationSetup is 15, and 13 and 14 have no name.
        /// </summary>
        public enum NoteCategoryType
        {
            General = 1,
            Adjustment,
            Complaint,
            BudgetCustomer,
            Company,
            Cycle,
            Route,
            BillNote,
            Community,
            DocumentExpiration,
            PrintName,
            RevenueClass,
            ApplicationSetup = 15,
            Email=16
        }

        public enum NoteFor
        {
            Account = 1,
            Customer,
            Location
        }

        /// <summary>
        /// Counting from MSC_FROM at 1 gives MSC_ISNOTNULL 16, with no gaps.
        /// </summary>
        public enum Miscellaneous
        {
            MSC_FROM = 1,
            MSC_THROUGH,
            MSC_DATE,
            MSC_ID,
            MSC_NO,
            MSC_ISACTIVE,
            MSC_NUMBER,
            MSC_ISSHUTOFF,
            MSC_ISOPEN,
            MSC_USERCREATED,
            MSC_WILLPRENOTIFY,
            MSC_ISBANKRUPT,
            MSC_ISMETERON,
            MSC_ISPOSTED,
            MSC_AMOUNT,
            MSC_ISNOTNULL
        }


        /// <summary>
        /// Declared on byte, so every value must fit in 0 to 255, and Matches, at 0, is the
        /// default.
        /// </summary>
        public enum SearchWildcard : byte
        {
            Matches = 0,
            StartsWith,
            EndsWith,
            Contains
        };


        /// <summary>
        /// Equals is 1, so 0 has no name; counting takes GreaterThan to 3.
        /// </summary>
        public enum EqualitySearchOptions
        {
            Equals = 1,
            LesserThan,
            GreaterThan
        };

        /// <summary>
        /// The names fall into numeric blocks that are not in written order, and each written
        /// number restarts the count for the names after it. Two pairs share a number:
        /// GenericErrorMessage and CreatePaymentTokenFirst at 99999, and
        /// DelinquencyBankruptCustomer and BackdatedReadingNotAllowed at 90518. Each pair compares
        /// equal, and neither pair can appear as two separate switch cases.
        /// </summary>
        public enum ServerExceptionName
        {            
            /// <summary>
            /// Counting gives NoPhoneForCommunicationPref 5001 and NoTextForCommunicationPref 5002,
            /// so the written 5003 on NoAddressForCommunicationPref agrees with the count.
            /// </summary>
            NoEmailForCommunicationPref = 5000,
            NoPhoneForCommunicationPref,
            NoTextForCommunicationPref,
            NoAddressForCommunicationPref = 5003,
            
            
            /// <summary>
            /// Three written low numbers outside the 5000 and 90000 blocks; the next name starts
            /// again at 90000.
            /// </summary>
            PrimaryUniqueKeyViolation = 2627,
            ForeignKeyViolation = 547,
            CannotInsertNullValue = 515,

            /// <summary>
            /// Counting from 90000 runs to FailedToGetPaymentMethodID at 90021.
            /// CustomerExistsWithCurrentStatus is written as 90013, the same number the count would
            /// give it.
            /// </summary>
            ModeParameterNotFound = 90000,
            InformationIsAlreadyPresent,
            DataHasBeenModifiedByAnotherUser,
            DataHasBeenDeletedByAnotherUser,
            DataNotFound,
            AssociatedDataNotFound,
            DataInUseCannotDelete,
            TemporaryProblemRetrieving,
            TemporaryProblemSaving,
            TemporaryProblemDeleting,
            UniquenessViolatedForCompany,
            CannotInsertCaption,
            CannotInsertFeeType,
            CustomerExistsWithCurrentStatus = 90013,
            ServiceDoesnotExist,
            CannotRemoveBillGroup,
            TemplateDetailsAlreadyExists,
            InsufficientData,
            MeterModelExistsInMeter,
            MeterModelExistsInRemote,
            FailedToGetCustomerID,
            FailedToGetPaymentMethodID,

            /// <summary>
            /// The written 90025, then 90028, leave 90022 to 90024 and 90026 to 90027 without
            /// names. Counting then gives FailedToGetDepoistRecord 90029 through
            /// YourBillIsReadyToView 90032.
            /// </summary>
            FailedToGetServiceBalance = 90025,
            FailedToGetUtilityRecord = 90028,
            FailedToGetDepoistRecord,
            CannotDeletePostedRecord,
            EmailNotificationZendeRia,
            YourBillIsReadyToView,
            /// <summary>
            /// The written numbers on this line and on EndPlanFailed,
            /// InsertUsageHistoryDetailFailed and InsertMFIHistoryDetailFailed each equal what
            /// counting would give. The run then counts on to BillNotPosted at 90058.
            /// </summary>
            FixedRateCalculationFailed = 90033,
            MFIRateCalculationFailed,
            MinMFIConsCalcFailed,
            ServiceDepRateCalcFailed,
            DeleteUnpostedTranFailed,
            CreateTranMasterFailed,
            EndPlanFailed = 90039,
            CreateTranFailed,
            CreateTranAssocFailed,
            UsageHistoryInsertFailed,
            InsertUsageHistoryDetailFailed = 90043,
            InsertUsageHistoryTierFailed,
            InsertMinHistoryFailed,
            InsertMinHistoryDetailFailed,
            InsertMFIHistoryFailed,
            InsertMFIHistoryDetailFailed = 90048,
            InsertSupplimentalHistoryFailed,
            InsertSupplimentalHistoryDetailFailed,
            CalculateSurchargeFailed,
            CreateSurchargeTranFailed,
            CalculateDiscountFailed,
            CreateTaxTranFailed,
            CalculateContractCostFailed,
            ProcessFailed,
            UtilitiesDoesNotMatch,
            BillNotPosted,
            /// <summary>
            /// Set to 91060, outside the 90000s run around it. The next name is written again as
            /// 90062, so no later value follows from this one.
            /// </summary>
            InvalidMeasurementType = 91060,
            /// <summary>
            /// Counting from 90062 gives UtilityExemptedFromNSF 90063 and ends with GraceDate at
            /// 90070.
            /// </summary>
            RecordPostedOrDeleted = 90062,
            UtilityExemptedFromNSF,
            ContractNotVoid,
            WorkOrderCompletedOrDeleted,
            CustomerhasbeenFinalbilled,
            DateExceedLimitofSQL,
            LateFeeDateLimit,
            CreditCardTranDelete,//Used in Credit Card
            GraceDate,//Used in Credit Card
            ErrorVoidingTransactions = 90504,//Used in Credit Card
            /// <summary>
            /// CreatePaymentTokenFirst further down is also 99999, so converting 99999 back to a
            /// name can give either one.
            /// </summary>
            GenericErrorMessage = 99999,
            UnpostedPayment=90130,
			
			#region E-Import / E-Export
            /// <summary>
            /// The block counts from 6000 to UnableToSendMail at 6037. 6038 has no name, and 6039
            /// is set on PaymentAmountGreaterThanMaxLimit outside this region.
            /// </summary>
            PIDuplicatesFound = 6000,
            PIImportFileOutOfBalance,
            PIPaymentTargetNotFound,
            EISchemaValidationFailed,
            EIApplicationTypeNotFound,
            EIConfigInfoNotFound,
            PIPaymentMethodMappingNotFound,
            PIInvalidPaymentAmount,
            EIValidationFailedFieldsMismatch,
            EIValidationFailedInvalidFormat,
            EIValidationFailedSizeMismatch,
            EIConfigErrorGeneralMissing,
            EIConfigErrorDetailsMissing,
            EIConfigErrorFieldsMissing,
            EINoDataToExport,
            EIAccountingPackageDetailsNotFound,
            EIValidationFailedTrailerMissing,
            EICompanyIdNotFound,
            PIDefaultPaymentMethodNotFound,
            ACCFileFormatDefinitionsNotFound,
            ACCDataTypeDefinitionsNotFound,
            EILoggedInCompDiffFromImpComp,
            EIConfigFileNotFound,
            EINoDataToImport,
            EIErrorInConfigFile,
            InvalidDateFormat,
            EIInvalidDataOrFileFormat,
            EIInvalidTrailerData,
            PaymentGateWayException,
            EIConfigErrorTrackFieldMissing,
            EIConfigErrorTrackElimentsMissing,
            /// <summary>
            /// Counting makes this 6031. Its name differs from MeterDoesNotExist at 90137 only in
            /// the case of one letter, and C# treats the two as separate members.
            /// </summary>
            MeterDoesnotExist,
            PIPaymentsNotProcessed,
            MeterReadingNotUpdated,
            DuplicatePayment,
            CompanyOptionNotSet,
            EILoggedInCompDiffFromImpCompGen,
            UnableToSendMail,            
            /// <summary>
            /// The count restarts at 6040 and takes GeneralErrorFormat to 6047, so the written 6048
            /// on PaymentGatewayNotSupported agrees with it.
            /// </summary>
            RejectApproval = 6040,
            RejectApprovalSubject = 6041,    
            PaymentGateWayConfigNotFound,
            PaymentGateWayVendorNotImplimented,
            WorkOrderDoesNotExist,
            PaymentGatewayBadHttpRequest,
            ErrorHandlingRequest,
            GeneralErrorFormat,
            PaymentGatewayNotSupported = 6048,
            /// <summary>
            /// No name holds 6049 to 6054; counting gives PreprocessorTypeInvalid 6056 and
            /// MeterRegisterNotDetermined 6057.
            /// </summary>
            PreprocessorTypeNotFound = 6055,
            PreprocessorTypeInvalid,
            MeterRegisterNotDetermined,            
            #endregion

            #region VoIP/Call Recorder
            /// <summary>
            /// Counting covers 7000 to 7002, and the AQ2 block begins directly at 7003. An
            /// unnumbered name added after CallRecorderInvalidDocumentType would get 7003, the
            /// number of AQ2ConfigNotFound.
            /// </summary>
            VOIPConfigNotFound = 7000,
            CallRecorderConfigNotFound,
            CallRecorderInvalidDocumentType,
            #endregion

            #region AQ2
            /// <summary>
            /// Every AQ2 name has a written number, running 7003 to 7018 with no gaps.
            /// </summary>
            AQ2ConfigNotFound = 7003,
            AQ2InvalidDocumentType = 7004,
            AQ2AttachmentFrontDescription = 7005,
            AQ2AttachmentRearDescription = 7006,
            AQ2NoteSubject = 7007,
            AQ2NoteSubjectNoCheckNumber = 7008,
            AQ2CheckNumberLabel = 7009,
            AQ2DateProcessedLabel = 7010,
            AQ2JobNameLabel = 7011,
            AQ2StartDateLabel = 7012,
            AQ2AmountDisplayLabel = 7013,
            AQ2BatchNumberLabel = 7014,
            AQ2TransactionNumberLabel = 7015,
            AQ2SequenceNumberLabel = 7016,
            AQ2ItemStatusLabel = 7017,
            AQ2ProcessedByLabel = 7018,
            #endregion

            AuthCreditCardNotSupported=7025,
            CompanyAMSPayMethodNotDefined=7030,

            //Closing an Account
            CannotRemovePrimaryAddress = 10039,
            ProblemInAccountCreation,
            ProblemInAccountUpdation,
            ProblemGetingServiceLocations =10042,
            ProblemLogin,
            ProblemGettingAccSummary,
            ProblemGettingCompany,
            ProblemGeneral,
            ProblemGettingCompanyLogo,

            //AutoPay Bug 
            RefineSearchCondition = 90076,

            //Refunds
            RefundsAssociatedWithPayment,
            /// <summary>
            /// RefundsAssociatedWithPayment just above counts on from 90076 to 90077. This name
            /// drops back to 6039, the number left free in the E-Import block.
            /// </summary>
            PaymentAmountGreaterThanMaxLimit = 6039,
            /// <summary>
            /// 70001 to 70008 are all written out, with no gaps.
            /// </summary>
            ApplicationNotLicensed=70001,
            ApplicationLicenseExpired=70002,
            EmailNotificationForPropertyManager=70003,
            YourPropertyManagerLogin=70004,
            EMailFailed=70005,
            RealPageInterfaceAbsent=70006,
            RealPageInterfaceExpired=70007,
            NORDABEXServiceFeeAccountRequired=70008,
            //nsightV3 - Property Manager
             ProblemGettingProperties = 10500,
            ProblemPopulatingLeftPane,
            ProblemValidatingUser,
            ProblemGettingResidentInformation,
            ProblemGettingTransferInformation,
            ProblemGettingServiceLocationMeterInfo,
            ProblemInTransferInfo ,
            ProbloemGettingPopulatetransfer,
            ProblemGettingMoveInOut,
            ProblemGettingPropertyDetails ,
            ProblemGettingReason,
            ProblemGettingResidentCredit,
            UniqueTierNo,
            FailedToGetServiceDescription,
            FailedToGetChargeStartDate,
            FailedToGetChargeEndDate,
            FailedToGetChargeAmount,
            CustomerIDNotNull,
            //Using this for vdi and UMS modules
            MeterUpdateFailed = 90079,
            
            /// <summary>
            /// Written as 498, far below the other blocks; the names below return to the 90000s,
            /// each with its own number.
            /// </summary>
            CheckNoGreaterThanExistingCheckNo = 498,
            //Auto Generate disabled
            AutogenerateDisabled=90105,
            //Service transfer
            UnpostedReversals = 90108,
            //Service transfer
            NoBalanceToTransfer = 90109,

            #region CUSIRD V2
            /// <summary>
            /// Each name in this region is written out, from 90118 to 90144. Among the gaps, 90124,
            /// 90126 to 90129, 90131 and 90133 have no name, while 90130 is held by UnpostedPayment
            /// above.
            /// </summary>
            ModelNoManufacturerDuplicate = 90118,
            NonZeroAccountNo= 90119,
            NonZeroLocationNo = 90120,
            OrderStatusSectionNotExists = 90121,
            CurrentMeterReadingNotExists = 90122,
            GLCodeNotAssociated = 90123,
            PostingDateRangeChange = 90125,
            ReportFileDoesNotExist = 90132,
            LocationDoesNotExist = 90134,
            ServiceNotAvailableAtLocation = 90135,
            ServiceNotMeteredAtLocation = 90136,
            MeterDoesNotExist = 90137,
            InvalidMeterRead = 90138,
            MeterServiceMisMatch = 90139,
            MeterAlreadyInstalled = 90140,
            MeterNotAvailableToInstall = 90141,
            MeterApertureMisMatch = 90142,
            MeterNotInstalled = 90143,
            InvalidFinalReadDate = 90144,
            #endregion
            
            #region TFS
            RegenerateBill = 90145,
            #endregion
            #region RTS Version 3

            #region Backdating Service

            DeviceDoesNotExist = 90146,
            #endregion

            #region Batch Entry
            /// <summary>
            /// Counting from 90147 makes CustomerDoesNotExist 90148, BatchDoesNotExist 90149 and
            /// BatchClosed 90150.
            /// </summary>
            NewSerialNoNotUnique = 90147,
            CustomerDoesNotExist,
            BatchDoesNotExist,
            BatchClosed,//150
            #endregion

            DelinquencyAutoPayment = 90151,
            /// <summary>
            /// Counting from 90155 gives DeviceModelDoesNotExists 90156 and DuplicateDeviceSerialNo
            /// 90157.
            /// </summary>
            CustomerServiceLocationMisMatch = 90154,
            ServiceOrderCodeDoestNotExists = 90155,
            DeviceModelDoesNotExists,
            DuplicateDeviceSerialNo,
            /// <summary>
            /// BackdatedReadingNotAllowed further down is also written as 90518, so the two names
            /// are equal as numbers.
            /// </summary>
            DelinquencyBankruptCustomer = 90518, //used in other ways services

            DuplicateBillAdjustment =90159,
            #endregion
            /// <summary>
            /// NoteHasAttachments at 90175 is written between 90162 and 90163. This has no effect
            /// on any value, since every number here is written out.
            /// </summary>
            TestKitRequired=90161,
            TestKitCalibrationOutOfDate=90162,
            NoteHasAttachments=90175,
            ActiveTesterCertificateRequired=90163,
            OpenDatabaseTransactionRequired=90164,
            AutoGenerationValueNotFound=90165,


            //14.2
            NoAdjustWithUnpostedBills = 90166,
            BillAdjustNoChanges = 90167,
                        
            DuplicateUserName = 90200,

            // Payment token generation 
            CreatePaymentTokenFirst = 99999,

            NoCheckValidationNote=90210,
            NoCheckValidationReceiptData=90211,

            PassOnlyCompanyOrCommunityID=90300,
            DuplicateCompanyID=90301,
            DuplicateCommunityID=90302,
            NoActiveMailSettings = 90400,
            EmptyBaseAddress=90401,
            InvalidBaseAddress=90402,
            ConnectionStringNotDefined=90405,
            NoDefaultFromAddress=90406,
            ResetUserPasswordSubject=90407,
            ResetUserPasswordBody=90408,

            // 61280 - Adding new exceptions 
            MaximumAmountExceeded=6100 ,
            PaymentGatewayConnectionError = 6101,
            FullAmountNotAuthorized = 6102,
            NoPaymentToken = 6103,
            // 61280 

            AccountNoAutoGen = 90202,
            LocationNoAutoGen= 90203,

            //Document Management 
            NoDocMgmtProviders= 95501,
            //Satori 64 Bit
            Satori64BitNotSupported=90204,

            /// <summary>
            /// 90205 to 90207 follow directly after Satori64BitNotSupported at 90204.
            /// </summary>
            CreditCardDraftSubject=90205,
            BankDraftSubject=90206,
            AutoPaySubject=90207,

            /// <summary>
            /// Written numbers 90084 to 90086, which come after RefundsAssociatedWithPayment at
            /// 90077 and MeterUpdateFailed at 90079 without matching either.
            /// </summary>
            CodeUsedInHistory=90084,
            UnpostedContractTransCannotVoid=90085,
            UnpostedContractTransCannotCalcBill=90086,
            /// <summary>
            /// The 90499 to 90505 names are all set by hand: DuplicateCardTransaction 90503,
            /// ErrorVoidingTransactions 90504 from above and MultipleCashLikePayMethods 90505, with
            /// 90502 left without a name.
            /// </summary>
            DuplicateServiceTypeAbv=90499,
            DuplicateServiceType=90500,

            DuplicateStockCertificateNo=90501,
            DuplicateCardTransaction=90503,//Stop Processing 

            MultipleCashLikePayMethods=90505,//from payment methods lookup

            MoreRecentReadExists=90515,
            ReadAlreadyBilled=90516,//from read upload screen
            ReadDateGreaterThanMostRecent=90517,//from read upload screen
            /// <summary>
            /// Shares 90518 with DelinquencyBankruptCustomer above. A switch cannot hold both as
            /// case labels, so code that tells them apart cannot do it by number.
            /// </summary>
            BackdatedReadingNotAllowed=90518, //used in meter reads

            /// <summary>
            /// Continues from the 95501 of NoDocMgmtProviders above and runs to OldPasswordMatch at
            /// 95512 with no gaps.
            /// </summary>
            NoDeductionExists=95502, //from batch entry
            MerchantServicesTurnKeyNotFound=95503,//frm Manage Payment Gateway Settings Screen
            PaymentAlreadyPosted = 95504,//from batch entry
            UserNotAssignedToBatch=95505,//from payments screen
            UserNotAssignedToNewBatch=95506,//from batch entry screen: funds transfer
            NewBatchAlreadyClosed=95507,//from batch entry screen: funds transfer
            OldBatchAlreadyClosed=95508,//from batch entry screen: funds transfer
            PaymentMethodNotInNewBatch =95509,//from batch entry screen (funds transfer)
            AccountBudgetMultipleDelinquencyCode=95510,

            IncorrectOldPassword=95511,
            OldPasswordMatch=95512,

            /// <summary>
            /// Counting from 92000 ends with FipsEnabledUserAuthException at 92006.
            /// </summary>
            NoDataFound = 92000,
            MissingFilterText,
            InvalidStartDate,
            InvalidEndDate,
            EndDateBeforeStartDate,
            YourNoticeIsAttached,
            FipsEnabledUserAuthException,
            /// <summary>
            /// ActiveInventoryItemDelete is 90705 and InvalidState counts on to 90706.
            /// </summary>
            ActiveInventoryItemDelete = 90705,
            InvalidState,
            /// <summary>
            /// Counting from 90799 gives UserLicenseLimit 90800 and reaches EmailTemplateNotFound
            /// at 90820. The written 90821 to 90823 below take the next three numbers, so no name
            /// in this stretch repeats a value.
            /// </summary>
            NoPayments = 90799,
            UserLicenseLimit,
            WebStatementGeneral,
            FieldServiceTechLicenseLimit,
            FailedToSendSms,
            NoApiKeyProvided,
            NoEndpointUrlProvided,
            SmsConfigNotFound,
            CannotGetBroadcastID,
            NoBroadcastDetailsFound,
            MsgServerBroadcastIdReqd,
            CannotGetMessageDetails,
            CannotGetMessageReport,
            EIExportConfigNotFound, //EI
            EIImportConfigNotFound, //EI
            WebDelqNoticeGeneral,
            NotificationsNotImplemented,
            EmailNotificationsNotImplemented,
            EmailTemplateNotImplemented,
            NsfNotificationFail,
            NoCompanyDetails,
            EmailTemplateNotFound,
            IVRTechConfigNotFound = 90822,
            /// <summary>
            /// 5012 and 5013 sit in the 5000s after NoAddressForCommunicationPref at 5003, with
            /// 5004 to 5011 held by no name.
            /// </summary>
            NoUSPSUserName = 5012,
            USPSErrorLabel = 5013,
            /// <summary>
            /// Written as 91001, and it feeds no count, because the next name is written out too.
            /// </summary>
            UniqueCommunityVariance = 91001,
            VoiceConfigNotFound = 90821,
            DisallowedPayMethod = 90823,   //Payment Methods Start Date

            #region Email Templates
            /// <summary>
            /// Counting from 900018 gives AutoPayCCDraftEmailTemplateSubject 900019 and
            /// NSFEmailTemplateSubject 900020. The written 900021 next matches the count, which
            /// makes EmptyTemplateFoundOnDisk 900022.
            /// </summary>
            AutoPayBankDraftEmailTemplateSubject=900018,
            AutoPayCCDraftEmailTemplateSubject,
            NSFEmailTemplateSubject,

                NoTemplateFoundOnDisk = 900021,
            EmptyTemplateFoundOnDisk,
            #endregion

            #region QB Online Expection

            /// <summary>
            /// The next name jumps to 100109, so 100108 has no name. From there each line adds one,
            /// which makes InternalServerError 100159, CompanyInfoEntityNotPresent 100172 and
            /// QBOFaultDupeEntryNoMessage 100174.
            /// </summary>
            FailedToUpdateConfiguration = 100107,
            GlProcessingStopped = 100109,
            ConfigurationNotFound,
            FailedGetCompanyConfig,
            ServerLogAdditionalDetail,
            MissingQbCustomerUmsNet,
            MissingQbCustomerUmsNetDetail,
            MissingQbVendorUms,
            MissingQbVendorUmsDetail,
            MissingQbAccounts,
            MissingQbAccountsDetail,
            ExportEnvSetupErrors,
            MissingGlAccounts,
            QbMissingGlAccountsDetail,
            ClassTrackingDisabled,
            QbClassTrackingDisabledDetail,
            QbClassesNotFound,
            QbClassesNotFoundDetail,
            MissingClassReference,
            QbMissingClassReferenceDetail,
            ExportDataSetupErrors,
            FlagExportLedgersError,
            NoJournalEntriesExported,
            NoJournalEntriesExportedDetail,
            UnknownError,
            AccountingPreferencesNotFound,
            QbGlAccountsNotFound,
            /// <summary>
            /// A separate member at 100135, not an alias of QbClassesNotFound at 100124.
            /// </summary>
            QbClassesNotFound2,
            QbAccountNotFound,
            QbAccountNotFoundDetail,
            QbClassNotFound,
            QbClassNotFoundDetail,
            MissingResponse,
            QbJournalEntryPostAmbiguous,
            QbUnableToVerifyRecordsMatch,
            QbUnableToVerifyRecordsMatchDetail,
            QbUnableToVerifyRecord,
            QbUnableToVerifyRecordDetail,
            UnsuccessfulExport,
            UnknownStatusCode,
            QbUnsuccessExportDetail,
            QbUnhandledFailureDetail,
            UnexpectedContentReceived,
            TypeCallSucceededWithFault,
            ErrorParsingResponseFaults,
            EntityNameMustBePopulated,
            QbEntityMoreThan1000,
            BadRequestBadSyntax,
            UnauthorizedAuthFailed,
            ForbiddenRestrictedUrl,
            NotFoundResource,
            InternalServerError,
            ServiceUnavailable,
            OneOfThisOrThatRequired,
            DiscoveryUrlRequired,
            FailedGetDiscoveryData,
            RefreshTokenNotFound,
            ClientIdNotFound,
            ClientSecretNotFound,
            UnableToGetTokens,
            TokensNotFetched,
            FailedGetAuthorizationCode,
            NonSuccessResponseThisWithErrorThat,
            ErrorDeserializingForTypeT,
            CompanyInfoEntityNotPresent,

            QBOFaultDupeEntryNoDetail,
            QBOFaultDupeEntryNoMessage,
            #endregion

            #region Recurring Payment Schedule
            
            /// <summary>
            /// Only this name in the region is written out; the two names after the region counts
            /// on to 900024 and 900025.
            /// </summary>
            RecurringPaymentDataHasBeenModifiedByAnotherUser = 900023,

            #endregion
            
            CustomerDataHasBeenModifiedByAnotherUser,
            LocationDataHasBeenModifiedByAnotherUser,

            /// <summary>
            /// The written 900029 leaves 900026 to 900028 without names; counting then runs through
            /// UtilBillPlanUnpostedReconcilliation at 900038.
            /// </summary>
            ValueNotFoundReviewAndTryAgain = 900029,
            ValueHasBeenModifiedByAnotherUser, 
            RecordWithTheSameValueExists, 
            HostAndNewRoutesCannotHaveTheSameDetails, 
            FailedToCreateValue, 

            HPFCancelTimeoutIsNotValid,
            HPFCancelTimeoutMustBeNumeric,

            InvalidInfoEnterCorrectValuesAndTryAgain,

            MeterModelRequireRegister,

            UtilBillPlanUnpostedReconcilliation,

            #region OSG Exception
            /// <summary>
            /// No name holds 900039, and counting from 900040 reaches OSGZipFileCreationFailed at
            /// 900052.
            /// </summary>
            NoCassRecordsToExport = 900040,
            ExportBillGeneralError,
            OSGOrderNumberNotFound,
            OSGExportError,
            OSGAccountVerificationFailed,
            BillExportDataFileNotFound,
            OSGSoftwareKeyNotFound,
            OSGConfigurationNotFound,
            FailedToSaveOSGConfiguration,
            OSGSoftwareKeyInvalidFormat,
            OSGPasswordInvalidFormat,
            OSGCommunicationFailed,
            OSGZipFileCreationFailed,
            #endregion

            // Raised when the server's WCF services start without a usable base address.
            ServicesControllerBaseAddressRequired,
            ServicesControllerBaseAddressInvalid,
        }
    }
}
