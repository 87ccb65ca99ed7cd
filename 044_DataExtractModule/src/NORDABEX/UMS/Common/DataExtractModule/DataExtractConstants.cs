/*
 * Holds the shared names for the data-extract module. These are the service endpoint site, the
 * validation and file-handling messages, the description keys, the DataTable and column names, the
 * stored-procedure parameter names, and the procedure and UDC-field lookup names. Only
 * EndPointSite is a true constant. Every other member is a public static field, so any code in the
 * process can reassign it and change what later readers see. Treat them as read-only values.
 */
namespace NORDABEX.UMS.Common.DataExtractModule
{
    public static class DataExtractConstants
    {
        /// <summary>
        /// This must stay const because IDataExtract passes it to the WcfServicePath attribute, and
        /// attribute arguments have to be compile-time constants.
        /// </summary>
        public const string  EndPointSite="DataExtractModule";
        /// <summary>
        /// These MSG_ strings are full sentences for display to the user, unlike the key-style
        /// values further down.
        /// </summary>
        public static string MSG_MUST_SELECT_METER_SIZE = "Must select at least one meter size";
        public static string MSG_MUST_SELECT_MANUFACTURER = "Must select at least one manufacturer";
        public static string MSG_MUST_SELECT_FIELD = "Must select at least one field to include";

        public static string MSG_MUST_ENTER_VALID_PATH = "Must enter a valid path";
        public static string MSG_MUST_ENTER_FILE_NAME = "Must enter a file name";
        
        /// <summary>
        /// These messages cover file-system outcomes when writing the extract: a missing folder,
        /// denied write access, a locked file and an existing file.
        /// </summary>
        public static string MSG_FILE_PATH_DOES_NOT_EXIST = "File path does not exist";
        public static string MSG_WRITE_ACCESS_DENIED = "User does not have permission to write to this path";
        public static string MSG_FILE_USED_BY_ANOTHER_PROCESS = "This file appears to be opened in another program. Ensure that this file is closed in all other programs before continuing.";
        public static string MSG_OVERWRITE_EXISTING_FILE = "A file with this name already exists at this location. Would you like to overrite the existing file?";

        /// <summary>
        /// These hold identifier strings in the form DataExtract_Part_Description, not readable
        /// text.
        /// </summary>
        public static string Title = "DataExtract_Title";
        public static string LimitOptionsDesc = "DataExtract_LimitOptions_Description";
        public static string OptionsDesc = "DataExtract_Options_Description";
        public static string FieldSelectionDesc = "DataExtract_FieldSelection_Description";
        public static string ProcessingDesc = "DataExtract_Processing_Description";

        /// <summary>
        /// These are table names. DTB_MANUFACTURER and COL_MANUFACTURER share the value
        /// "Manufacturer", so a table and a column may carry the same name.
        /// </summary>
        public static string DTB_METERSIZE = "Size";
        public static string DTB_MANUFACTURER = "Manufacturer";
        public static string DTB_EXTRACTIONDATA = "ExtractionData";
        public static string DTB_UDCFIELDS = "UDCFields";

        /// <summary>
        /// These are column names read from or written to those tables. The UDC columns line up
        /// with the properties of IncludeUDCsModel.
        /// </summary>
        public static string COL_APERTUREID = "ApertureID";
        public static string COL_APERTURE = "Aperture";
        public static string COL_METERSIZEID = "MeterSizeID";
        public static string COL_METERSIZEDESC = "MeterSizeDesc";
        public static string COL_MANUFACTURERID = "ManufacturerID";
        public static string COL_MANUFACTURER = "Manufacturer";
        public static string COL_CONST_NAME = "CONST_NAME";
        public static string COL_CONST_VAL = "CONST_VAL";
        public static string COL_UDCID = "UDCID";
        public static string COL_Caption = "Caption";
        public static string COL_UDCTypeID = "UDCTypeID";

	    /// <summary>
	    /// Each parameter name includes its leading @, so callers pass these strings as they are.
	    /// </summary>
	    public static string PreferenceXMLParam = "@PreferenceXML";
	    public static string ReturnCodeParam = "@o_return_code";
	    public static string ErrorMsgParam = "@o_error_msg";

        /// <summary>
        /// Several of these names match DataExtractLimitOption properties: Option,
        /// InstallationDate, IsAverageCons, IsActualCons, ConsFromDate and ConsToDate.
        /// </summary>
        public static string CONSTIPARAMS = "@i_Params";
        public static string LimitOptionParam = "@i_LimitOption";
        public static string SelectStatementParam = "@i_SelectStatement";
        public static string GroupByStatementParam = "@i_GroupByStatement";
        public static string InstallationDateParam = "@i_InstallationDate";
        public static string DataExtractOptionParam = "@i_DataExtractOption";
        public static string IsAverageConsParam = "@i_IsAverageCons";
        public static string IsActualConsParam = "@i_IsActualCons";
        public static string ConsFromDateParam = "@i_ConsFromDate";
        public static string ConsToDateParam = "@i_ConsToDate";
        public static string LocationUDCsParam = "@i_LocationUDCs";
        public static string CustomerUDCsParam = "@i_CustomerUDCs";
        public static string InventoryUDCsParam = "@i_InventoryUDCs";

        public static string SP_CUSIP_EXTRACTDATA_RD = "cusip_ExtractData_rd";

        /// <summary>
        /// This holds a name used to look up the query, not SQL text.
        /// </summary>
        public static string SQL_GET_UDC_FIELDS = "sqlGetUDCFields";
    }
}
