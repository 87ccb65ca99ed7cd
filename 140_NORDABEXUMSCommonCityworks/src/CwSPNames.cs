/*
 * Gathers, as compile-time string constants, the schema-qualified and bracket-quoted names of the
 * database stored procedures the Cityworks integration calls, all in the nordabex schema, plus one
 * dbo object. Because they are const, C# copies each value into every assembly that references it
 * when that assembly is built, so renaming a procedure here takes effect in callers only after
 * they are recompiled.
 */
namespace NORDABEX.UMS.Common.Cityworks
{
    public static class CwSPNames
    {
        /// <summary>
        /// Each value is a complete two-part name with the brackets already applied, so it can be
        /// used as command text without further quoting or prefixing.
        /// </summary>
        public const string SP_UMSCITYP_GETCITYWORKSLOGIN_RD = "[nordabex].[UmsCityp_GetCityworksLogin_rd]";
        public const string SP_UMSCITYP_GETCLOSEABLEREQUESTS_RD = "[nordabex].[UmsCityp_GetCloseableRequests_rd]";
        /// <summary>
        /// The constant's name lacks the Get that the procedure's name has, so search for the value
        /// rather than the constant name when tracing database usage.
        /// </summary>
        public const string SP_UMSCITYP_REQUESTCOMMENT_RD = "[nordabex].[UmsCityp_GetRequestComment_Rd]";
        public const string SP_UMSCITYP_GETEMPLOYEEFORUDC_RD = "[nordabex].[UmsCityp_GetEmployeeForUDC_rd]";
        public const string SP_UMSCITYP_CUSTOMERACCTFORSYNC_UPD = "[nordabex].[UmsCityp_CustomerAcctForSync_upd]";
        public const string SP_UMSCITYP_CUSTOMERACCTSYNC_UPD = "[nordabex].[UmsCityp_CustomerAcctSync_upd]";
        public const string SP_UMSCITYP_PROBLEMLEAFANDCUSTFIELDS_RD = "[nordabex].[UmsCityp_ProblemLeafAndCustFields_rd]";
        public const string SP_UMSCITYP_UMSCUSTOMERACCTSYNC_RD = "[nordabex].[UmsCityp_UmsCustomerAcctSync_rd]";
        public const string SP_UMSCITYP_UMSREQUEST_DEL = "[nordabex].[UmsCityp_UmsRequest_Del]";
        public const string SP_UMSCITYP_REPROCESSREQUEST_UPD = "[nordabex].[UmsCityp_ReprocessRequest_upd]";
        public const string SP_UMSCITYP_REQCUSTFIELD_RD = "[nordabex].[UmsCityp_ReqCustField_rd]";
        public const string SP_UMSCITYP_GETLINKEDREQUEST_RD = "[nordabex].[UmsCityp_GetLinkedRequest_Rd]";
        /// <summary>
        /// Unlike its neighbours, neither the constant nor the procedure name ends in a suffix
        /// after the last underscore.
        /// </summary>
        public const string SP_UMSCITYP_GETEMPLOYEEBYID = "[nordabex].[UmsCityp_GetEmployeeByID]";
        public const string SP_UMSCITYP_GETREQUESTS_RD = "[nordabex].[UmsCityp_GetRequests_rd]";
        public const string SP_UMSCITYP_UMSDEFAULTS_RD = "[nordabex].[UmsCityp_UmsDefaults_rd]";
        public const string SP_UMSCITYP_REQUESTCUSTOMFIELD_UPD = "[nordabex].[UmsCityp_RequestCustomField_upd]";
        public const string SP_UMSCITYP_GETERRORS_RD = "[nordabex].[UmsCityp_GetErrors_rd]";
        public const string SP_UMSCITYP_UMSEXTSVCORDLINK_UPD = "[nordabex].[UmsCityp_UmsExtSvcOrdLink_upd]";
        public const string SP_UMSCITYP_GETUSER_RD = "[nordabex].[UmsCityp_GetUser_rd]";
        public const string SP_UMSCITYP_REQUESTCOMMENT_UPD = "[nordabex].[UmsCityp_RequestComment_upd]";
        public const string SP_UMSCITYP_UMSREQUESTLINK_UPD = "[nordabex].[UmsCityp_UmsRequestLink_upd]";
        public const string SP_UMSCITYP_REQUEST_UPD = "[nordabex].[UmsCityp_Request_upd]";
        public const string SP_UMSCITYP_CUSTOMERCALL_UPD = "[nordabex].[UmsCityp_CustomerCall_upd]";
        public const string SP_UMSCITYP_UMSREQUESTSTATUS_UPD = "[nordabex].[UmsCityp_UmsRequestStatus_upd]";
        public const string SP_UMSCITYP_GETEMPLOYEEINFO_RD = "[nordabex].[UmsCityp_GetEmployeeInfo_rd]";
        public const string SP_UMSCITYP_CODETYPE_RD = "[nordabex].[UmsCityp_CodeType_rd]";
        public const string SP_UMSCITYP_GETEMPLOYEES_RD = "[nordabex].[UmsCityp_GetEmployees_rd]";
        /// <summary>
        /// The value begins in lowercase, unlike the others; whether that matters when the name is
        /// resolved depends on the case sensitivity of the database collation.
        /// </summary>
        public const string SP_UMSCITYP_PROBLEMLEAF_RD = "[nordabex].[umscityp_ProblemLeaf_rd]";

        /// <summary>
        /// Unlike the other constants this names an object in the dbo schema, not a procedure in
        /// nordabex, so it is read as a table or view rather than executed.
        /// </summary>
        public const string V_CW_to_NORDABEX_RD = "[dbo].[CW_to_NORDABEX]";
    }
}
