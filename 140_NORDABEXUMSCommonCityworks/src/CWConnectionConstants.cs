/*
 * Holds the fixed names and settings that the Cityworks integration shares. CwParamNames lists
 * parameter names, each written in the "@name" form. CityworksConstants lists the service port,
 * endpoint name, provider id, timeouts and labels. The text after "@" follows the constant's name:
 * i_ for PAR_INP_, io_ for PAR_INOUT_ and o_ for PAR_OUT_. Nothing here runs code; callers only
 * read these values.
 */
using System;

namespace NORDABEX.UMS.Common.Cityworks
{
    /// <summary>
    /// Parameter names are grouped only by the direction prefix in each value. Changing a value
    /// changes the name that every caller using the constant sends, so all uses must be checked
    /// together.
    /// </summary>
    public static class CwParamNames
    {
        public const string PAR_INP_DESCRIPTION = "@i_Description";
        public const string PAR_INP_PRIORITY = "@i_Priority";
        public const string PAR_INP_PROBADDRESS = "@i_ProbAddress";
        public const string PAR_INP_PROBCITY = "@i_ProbCity";
        public const string PAR_INP_PROBZIP = "@i_ProbZip";
        public const string PAR_INP_PROBADDTYPE = "@i_ProbAddType";
        public const string PAR_INP_INITIATEDBY = "@i_InitiatedBy";
        public const string PAR_INP_SUBMITTO = "@i_SubmitTo";
        public const string PAR_INP_SUBMITTOPAGER = "@i_SubmitToPager";
        public const string PAR_INP_SUBMITTOPHONE = "@i_SubmitToPhone";
        public const string PAR_INP_SUBMITTOEMAIL = "@i_SubmitToEmail";
        public const string PAR_INP_DATETIMEINIT = "@i_DateTimeInit";
        public const string PAR_INP_DATESUBMITTO = "@i_DateSubmitTo";
        public const string PAR_INP_STATUS = "@i_Status";
        public const string PAR_INP_REQCATEGORY = "@i_ReqCategory";
        public const string PAR_INP_CANCEL = "@i_Cancel";
        public const string PAR_INP_DOMAINID = "@i_DomainID";
        public const string PAR_INP_REQCUSTFIELDCATID = "@i_ReqCustFieldCatID";
        public const string PAR_INP_INITIATEDBYAPP = "@i_InitiatedByApp";
        public const string PAR_INOUT_INCIDENTNUM = "@io_IncidentNum";
        public const string PAR_INOUT_COMPANYID = "@io_CompanyID";
        public const string PAR_INOUT_CUSTOMERID = "@io_CustomerID";
        public const string PAR_INOUT_ACCOUNTNO = "@io_AccountNo";
        public const string PAR_INP_CUSTADDTYPE = "@i_CustAddType";
        public const string PAR_INP_DATETIMECALL = "@i_DateTimeCall";
        public const string PAR_INP_APTNUM = "@i_AptNum";
        public const string PAR_INP_EMPLOYEE = "@i_Employee";
        public const string PAR_INP_MODE = "@i_Mode";
        public const string PAR_INP_STATUSID = "@i_StatusID";
        public const string PAR_INP_DETAIL = "@i_Detail";
        public const string PAR_INP_FULLDETAIL = "@i_FullDetail";
        public const string PAR_INP_CODETYPE = "@i_CodeType";
        public const string PAR_INP_LOGINNAME = "@i_LoginName";
        public const string PAR_INP_PROBLOCATION = "@i_ProbLocation";
        public const string PAR_INP_LOCATIONNUM = "@i_LocationNum";
        public const string PAR_INP_ACCOUNTNUM = "@i_AcctNum";
        public const string PAR_INOUT_COMMENTID = "@io_CommentID";
        public const string PAR_INP_AUTHORSID = "@i_AuthorSID";
        public const string PAR_INP_DATECREATED = "@i_DateCreated";
        public const string PAR_INP_LASTMODIFIED = "@i_LastModified";
        /// <summary>
        /// From here on the members are static fields, not const. Their values are read at run
        /// time, so they cannot appear where C# needs a constant expression, such as a case label
        /// or an attribute argument.
        /// </summary>
        public static string PAR_INP_REQUESTID = "@i_RequestID";
        public static string PAR_INP_USERIDNO = "@i_UserIDNo";
        public static string PAR_OUT_COMMENT = "@o_Comment";
        public static string PAR_OUT_RETURNCODE = "@o_ReturnCode";
        public static string PAR_OUT_ERRORMSG = "@o_ErrorMsg";
        public static string PAR_INP_ACCTNUM = "@i_AcctNum";
        public static string PAR_INP_FIRSTNAME = "@i_FirstName";
        public static string PAR_INP_FULLNAME = "@i_FullName";
        public static string PAR_INP_MIDDLEINITIAL = "@i_MiddleInitial";
        public static string PAR_INP_LASTNAME = "@i_LastName";
        public static string PAR_INP_TITLE = "@i_Title";
        public static string PAR_INP_CUSTADDRESS = "@i_CustAddress";
        public static string PAR_INP_CUSTCITY = "@i_CustCity";
        public static string PAR_INP_CUSTZIP = "@i_CustZip";
        public static string PAR_INP_HOMEPHONE = "@i_HomePhone";
        public static string PAR_INP_WORKPHONE = "@i_WorkPhone";
        public static string PAR_INP_OTHERPHONE = "@i_OtherPhone";
        public static string PAR_INP_COMMENTS = "@i_Comments";
        public static string PAR_INP_ACCTTYPE = "@i_AcctType";
        public static string PAR_INP_EMAIL = "@i_Email";
        public static string PAR_INP_CELLPHONE = "@i_CellPhone";
        public static string PAR_INP_FAX = "@i_Fax";
        public static string PAR_INP_CUSTDISTRICT = "@i_CustDistrict";
        public static string PAR_INP_CUSTSTATE = "@i_CustState";
        public static string PAR_INP_UDCVAL = "@i_UDCVal";
        public static string PAR_INP_LASTTIMESYNCED = "@i_LastTimeSynced";
        public static string PAR_INP_LASTSYNCISSUES = "@i_LastSyncIssues";
        public static string PAR_INP_PROBLEMSID = "@i_ProblemSID";
        public static string PAR_INP_COMPANYID = "@i_CompanyID";
        public static string PAR_INP_LOCATIONID = "@i_LocationID";
        public static string PAR_INP_CUSTOMERID = "@i_CustomerID";
        public static string PAR_INP_EMPLOYEESID = "@i_EmployeeSID";
        public static string PAR_INP_PARAMETERNAME = "@i_ParameterName";
        public static string PAR_INOUT_CUSTFIELDID = "@io_CustFieldID";
        public static string PAR_INOUT_CUSTFIELDNAME = "@io_CustFieldName";
        public static string PAR_INP_CUSTFIELDVALUE = "@i_CustFieldValue";
        public static string PAR_INP_SOEXPORTID = "@i_SOExportID";
        public static string PAR_INP_COMMENT = "@i_Comment";
        public static string PAR_INP_SERVICEID = "@i_ServiceID";
        public static string PAR_INP_ACCOUNTNO = "@i_AccountNo";
        public static string PAR_INOUT_REQUESTID = "@io_RequestID";
        public static string PAR_INP_LOCATIONNO = "@i_LocationNo";
        public static string PAR_INP_PROBLEMCODE = "@i_ProblemCode";
    }

    /// <summary>
    /// Every member is const, so each value is compiled into the code that references it, and
    /// callers must be rebuilt to pick up a change.
    /// </summary>
    public class CityworksConstants
    {
        /// <summary>
        /// Declared as a ushort, so the port must stay within 0 to 65535; 45988 fits.
        /// </summary>
        public const ushort SERVICE_PORT = 45988;
        /// <summary>
        /// ENDPOINT_NAME and CityWorksSvc hold the same text, "cityworkssvc".
        /// </summary>
        public const String ENDPOINT_NAME = "cityworkssvc";
        public const int CITYWORKS_PROVIDERID = 4;
        /// <summary>
        /// The data-connection timeout (600) and the test-connection timeout (5) are separate
        /// values, so a connection test and regular data work can be tuned apart.
        /// </summary>
        public const int CITYWORKS_DATA_CONNECTION_TIMEOUT = 600;
        public const string CITYWORKS_DATA_CONNECTION_APPLICATION_NAME = "UMSCityworksIntegration";
        /// <summary>
        /// CwRequest.InitiatedByApp returns this value for every request.
        /// </summary>
        public const string INITIATEDBYAPP_CIS = "CIS";
        public const int CITYWORK_TEST_CONNECTION_TIMEOUT = 5;
        public const string CityWorksSvc = "cityworkssvc";
        public const string ProviderName = "Cityworks";
    }
}
