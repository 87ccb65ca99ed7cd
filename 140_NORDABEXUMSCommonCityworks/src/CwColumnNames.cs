/*
 * Holds string constants that name data columns, so code that reads or writes those columns can
 * share one spelling instead of repeating literals. Most values use mixed case and equal property
 * names on the models in this namespace, such as AcctNum or CustCity on UmsCwCustomerAccountInfo;
 * the COL_VIEW_ group holds all-uppercase names. Every member is const, so its value is copied
 * into each assembly that uses it at compile time, and a changed value takes effect elsewhere only
 * after those assemblies are rebuilt.
 */
namespace NORDABEX.UMS.Common.Cityworks
{
    public static class CwColumnNames
    {
        /// <summary>
        /// Each value is the exact column name text: renaming a constant keeps callers working as
        /// long as they use the constant, but changing its string changes which column is
        /// addressed.
        /// </summary>
        public const string COL_REQUESTID = "RequestID";
        public const string COL_CATEGORYID = "CategoryID";
        public const string COL_COMPANYID = "CompanyID";
        public const string COL_LOCATIONID = "LocationID";
        public const string COL_LOCATIONNO = "LocationNo";
        public const string COL_SERVICEID = "ServiceID";
        public const string COL_CUSTOMERID = "CustomerID";
        /// <summary>
        /// COL_ACCOUNTNO and COL_ACCTNUM hold two different spellings, AccountNo and AcctNum, and
        /// each matches a property name used on different models.
        /// </summary>
        public const string COL_ACCOUNTNO = "AccountNo";
        public const string COL_CLOSEDBY = "ClosedBy";
        public const string COL_DATETIMECLOSED = "DateTimeClosed";
        public const string COL_DATETIMEINIT = "DateTimeInit";
        public const string COL_UMSACTIONID = "UmsActionID";
        public const string COL_ACTIONDESCR = "ActionDescr";
        public const string COL_COMPLETIONMETHOD = "CompletionMethod";
        public const string COL_ISGLOBAL = "IsGlobal";
        public const string COL_CWDATATYPE = "CwDataType";
        public const string COL_UMSFIELDNAME = "UmsFieldName";
        public const string COL_CWFIELDNAME = "CwFieldName";
        public const string COL_CWFIELDVALUE = "CwFieldValue";
        public const string COL_SERVICENAME = "ServiceName";
        /// <summary>
        /// COL_EMPLOYEESID and COL_EMPLOYEEID differ by one letter and are distinct names;
        /// EmployeeSID equals the decimal EmployeeSID property on IntegrationToken.
        /// </summary>
        public const string COL_EMPLOYEESID = "EmployeeSID";
        public const string COL_FIRSTNAME = "FirstName";
        public const string COL_MIDDLEINITIAL = "MiddleInitial";
        public const string COL_LASTNAME = "LastName";
        public const string COL_LOGINNAME = "LoginName";
        public const string COL_CUSTFIELDID = "CustFieldID";
        public const string COL_CUSTFIELDNAME = "CustFieldName";
        public const string COL_CUSTFIELDTYPE = "CustFieldType";
        public const string COL_CODETYPE = "CodeType";
        public const string COL_ISVISIBLE = "IsVisible";
        public const string COL_ISREQUIRED = "IsRequired";
        public const string COL_DEFAULTVALUE = "DefaultValue";
        public const string COL_MINVALUE = "MinValue";
        public const string COL_MAXVALUE = "MaxValue";
        public const string COL_USECODEDESC = "UseCodeDesc";
        public const string COL_LINKFIELDNAME = "LinkFieldName";
        public const string COL_CUSTFIELDVALUE = "CustFieldValue";
        /// <summary>
        /// LastTimeSynced and ReSyncHours equal the property names on UmsCustomerAcctSync.
        /// </summary>
        public const string COL_LASTTIMESYNCED = "LastTimeSynced";
        public const string COL_RESYNCHOURS = "ReSyncHours";
        public const string COL_LASTSYNCISSUES = "LastSyncIssues";
        public const string COL_PROBLEMCODE = "ProblemCode";
        public const string COL_DESCRIPTION = "Description";
        public const string COL_DOMAINID = "DomainID";
        public const string COL_PRIORITY = "Priority";
        public const string COL_CATEGORY = "Category";
        public const string COL_CATDESC = "CatDesc";
        public const string COL_UMSAUTOCOMPLETEMETHOD = "UmsAutoCompleteMethod";
        public const string COL_STATUS = "Status";
        public const string COL_PROBLEMSID = "ProblemSID";
        public const string COL_INITIATEDBY = "InitiatedBy";
        public const string COL_SUBMITTOEMPLOYEESID = "SubmitToEmployeeSID";
        public const string COL_PROBCATEGORY = "ProbCategory";
        public const string COL_SUBMITTO = "SubmitTo";
        public const string COL_PARAMETERVALUE = "ParameterValue";
        public const string COL_DETAIL = "Detail";
        public const string COL_UMSTRANSFORM = "UmsTransform";
        public const string COL_CODE = "Code";
        public const string COL_EMPLOYEEID = "EmployeeID";
        public const string COL_PAGER = "Pager";
        public const string COL_WORKPHONE = "WorkPhone";
        public const string COL_EMAIL = "Email";
        /// <summary>
        /// From COL_ACCTNUM through COL_CUSTSTATE the values equal, name for name, properties of
        /// UmsCwCustomerAccountInfo.
        /// </summary>
        public const string COL_ACCTNUM = "AcctNum";
        public const string COL_TITLE = "Title";
        public const string COL_CUSTADDRESS = "CustAddress";
        public const string COL_CUSTCITY = "CustCity";
        public const string COL_CUSTZIP = "CustZip";
        public const string COL_HOMEPHONE = "HomePhone";
        public const string COL_OTHERPHONE = "OtherPhone";
        public const string COL_COMMENTS = "Comments";
        public const string COL_ACCTTYPE = "AcctType";
        public const string COL_APTNUM = "AptNum";
        public const string COL_CELLPHONE = "CellPhone";
        public const string COL_FAX = "Fax";
        public const string COL_CUSTDISTRICT = "CustDistrict";
        public const string COL_CUSTSTATE = "CustState";
        public const string COL_INCIDENTNUM = "IncidentNum";
        public const string COL_UMSEDITABLE = "UmsEditable";
        public const string COL_UMSVISIBLE = "UmsVisible";
        public const string COL_TYPE = "Type";
        /// <summary>
        /// The COL_VIEW_ values are uppercase. COL_VIEW_DESCRIPTION, COL_VIEW_STATUS,
        /// COL_VIEW_PRIORITY, COL_VIEW_INITIATEDBY, COL_VIEW_SUBMITTO, COL_VIEW_CLOSEDBY and
        /// COL_VIEW_ACCTNUM differ from COL_DESCRIPTION, COL_STATUS, COL_PRIORITY, COL_INITIATEDBY,
        /// COL_SUBMITTO, COL_CLOSEDBY and COL_ACCTNUM only in letter case. A case-insensitive
        /// lookup therefore treats each pair as one name, while a case-sensitive lookup does not.
        /// </summary>
        public const string COL_VIEW_CWID = "CWID";
        public const string COL_VIEW_DESCRIPTION = "DESCRIPTION";
        public const string COL_VIEW_STATUS = "STATUS";
        public const string COL_VIEW_PRIORITY = "PRIORITY";
        public const string COL_VIEW_INITIATEDBY = "INITIATEDBY";
        public const string COL_VIEW_SUBMITTO = "SUBMITTO";
        public const string COL_VIEW_CLOSEDBY = "CLOSEDBY";
        public const string COL_VIEW_PROJSTARTDATE = "PROJSTARTDATE";
        public const string COL_VIEW_PROJENDDATE = "PROJENDDATE";
        public const string COL_VIEW_ACTSTARTDATE = "ACTSTARTDATE";
        public const string COL_VIEW_ACTENDDATE = "ACTENDDATE";
        public const string COL_VIEW_WORKTYPE = "WORKTYPE";
        public const string COL_VIEW_LOCATIONNUM = "LOCATIONNUM";
        public const string COL_VIEW_ACCTNUM = "ACCTNUM";
    }
}
