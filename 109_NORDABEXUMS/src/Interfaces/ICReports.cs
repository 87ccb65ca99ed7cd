using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ServiceModel;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Report administration contract at the "creports" path; most operations take an XML document
    /// whose element names must match what the service parses, as shown in the examples.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("creports")]
    public interface ICReports
    {
        /// <summary>
        /// CategoryReportCreation0 Operation to create new Report Category.
        /// </summary>
        /// Xml parameter will contain following structure :
        /// <example>
        ///<![CDATA[
        /// <XML>
        /// 	<ReportCategoryList>
        /// 		<CategoryName>test 7</CategoryName>
        /// 		<ReportDescription>test 3</ReportDescription>
        /// 	</ReportCategoryList>
        /// 	<ReportCategoryPermissionList>
        /// 		<CategoryList>
        /// 			<ReportCategoryID>17</ReportCategoryID>
        /// 			<UserID>1130</UserID>
        /// 		</CategoryList>
        /// 	</ReportCategoryPermissionList>
        /// </XML>]]></example>
        /// <returns>primary key value for the auto generated PK</returns>
        [OperationContract]
        int CreateReportCategory(string inXML);

        /// <summary>
        /// ReportCreation0 Operation to create new Report.
        /// </summary>
        /// Xml parameter will contain following structure :
        /// <example>
        /// <![CDATA[
        /// <XML>
        ///<ReportList>
        ///	<ReportName>Test1</ReportName>
        ///	<ReportDescription>Test Description</ReportDescription>
        ///	<FilePath>ff</FilePath>
        ///	<ReportCategoryID>5</ReportCategoryID>
        ///	<AlwaysUpdated>1</AlwaysUpdated>
        ///	<BasicReport>0</BasicReport>
        ///	<NeedsParm>1</NeedsParm>
        ///	<RequiresRestriction>0</RequiresRestriction>
        ///	<PreferenceID>1</PreferenceID>
        ///	<FilterType>Route</FilterType>
        ///</ReportList>
        ///<ReportRestrictionList>
        ///	<ReportUserList>
        ///	</ReportUserList>
        ///	<ReportListPermission>
        ///		<UserID>1113</UserID>
        ///	</ReportListPermission>
        ///	<ReportParameterList>
        ///		<Parameter>
        ///			<ParmName>
        ///				<OpCoID />
        ///			</ParmName>
        ///			<Sequence>1</Sequence>
        ///			<RestrictionType>CompanyID</RestrictionType>
        ///			<RestrictionData>CompanyID</RestrictionData>
        ///			<WhereClause>CompanyID =|CompanyID|_$_</WhereClause>
        ///			<ParmFrom>CompanyID</ParmFrom>
        ///		</Parameter>
        ///	</ReportParameterList>
        ///</ReportRestrictionList>
        ///</XML>]]>
        /// </example>
        /// <returns>primary key value for the auto generated PK</returns>
        [OperationContract]
        int CreateReportList(string inXML);


        /// <summary>
        /// CategoryReportUpdate0 Operation to update Report Category and Report Category Permission.
        /// </summary>
        /// Xml parameter will contain following structure :
        /// <example>
        /// <![CDATA[
        /// <XML>
        /// <ReportCategoryList>
        /// 	<CategoryName>test1</CategoryName>
        /// 	<ReportDescription>test17</ReportDescription>
        /// <ReportCategoryPermissionList>
        /// 	<CategoryList>
        /// 		<Permission>
        /// 			<ReportCategoryID>18</ReportCategoryID>
        /// 			<UserID>1118</UserID>
        /// 		</Permission>
        /// 	</CategoryList>
        /// </ReportCategoryPermissionList>
        /// </XML>]]></example>
        /// <param name="intReportCategoryID">Report Category ID</param>
        [OperationContract]
        void EditReportCategory(string XML, int intReportCategoryID);

        /// <summary>
        /// CategoryReportUpdate2 Operation to update Report.
        /// </summary>
        /// Xml parameter will contain following structure :
        /// <example>
        /// <![CDATA[
        /// <XML>
        ///<ReportList>
        ///	<ReportID>143</ReportID>
        ///	<ReportName>Test2</ReportName>
        ///	<ReportDescription>Test Description</ReportDescription>
        ///	<FilePath>ff</FilePath>
        ///	<ReportCategoryID>5</ReportCategoryID>
        ///	<AlwaysUpdated>1</AlwaysUpdated>
        ///	<BasicReport>0</BasicReport>
        ///	<NeedsParm>1</NeedsParm>
        ///	<RequiresRestriction>0</RequiresRestriction>
        ///	<PreferenceID>3</PreferenceID>
        ///	<FilterType>Route</FilterType>
        ///	<RowVersion></RowVersion>
        ///</ReportList>
        ///<ReportRestrictionList>
        ///	<ReportUserList>
        ///	</ReportUserList>
        ///	<ReportListPermission>
        ///		<UserID>1138</UserID>
        ///	</ReportListPermission>
        ///	<ReportParameterList>
        ///		<Parameter>
        ///			<ParmName>
        ///				<OpCoID />
        ///			</ParmName>
        ///			<Sequence>1</Sequence>
        ///			<RestrictionType>CompanyID</RestrictionType>
        ///			<RestrictionData>CompanyID</RestrictionData>
        ///			<WhereClause>CompanyID =|CompanyID|_$_</WhereClause>
        ///			<ParmFrom>CompanyID</ParmFrom>
        ///		</Parameter>
        ///	</ReportParameterList>
        ///</ReportRestrictionList>
        ///</XML>]]>
        /// </example>
        /// <returns>void type</returns>
        [OperationContract]
        void EditReportList(string XMLData);

        /// <summary>
        /// CategoryReportDeletion0 Service operation to Delete Report Category
        /// </summary>
        [OperationContract]
        void DeleteReportCategory(string inXML);

        /// <summary>
        /// CategoryReportDeletion2 Service operation to Delete Report
        /// </summary>
        [OperationContract]
        void DeleteReportList(string inXML);

        /// <summary>
        /// CategoryReportDeletion4 Service operation to Delete Report Category Permission.
        /// </summary>
        [OperationContract]
        void DeleteReportUserPerm(string inXML);

        /// <summary>
        /// CategoryReportDeletion5 Service operation to Delete Report Category Ptemission.
        /// </summary>
        [OperationContract]
        void DeleteReportCategoryPerm(string inXML);


        /// <summary>
        /// ReportCreation0 Operation to create new Report Restriction.
        /// </summary>
        /// Xml parameter will contain following structure :
        /// <example>
        /// <![CDATA[
        /// <XML>
        ///<ReportRestrictionList>
        ///	<ReportUserList>
        ///	</ReportUserList>
        ///	<ReportListPermission>
        ///		<UserID>1095</UserID>
        ///	</ReportListPermission>
        ///	<ReportParameterList>
        ///		<Parameter>
        ///			<ParmName>
        ///				<OpCoID />
        ///			</ParmName>
        ///			<Sequence>1</Sequence>
        ///			<RestrictionType>CompanyID</RestrictionType>
        ///			<RestrictionData>CompanyID</RestrictionData>
        ///			<WhereClause>CompanyID =|CompanyID|_$_</WhereClause>
        ///			<ParmFrom>CompanyID</ParmFrom>
        ///		</Parameter>
        ///	</ReportParameterList>
        ///</ReportRestrictionList>
        /// </XML>]]>
        /// </example>
        [OperationContract]
        void CreateReportRestriction(string xml);



        /// <summary>
        /// ReportUpdate3 Operation to update Report Restriction.
        /// </summary>
        /// Xml parameter will contain following structure :
        /// <example>
        /// <![CDATA[
        /// <XML>
        ///<ReportRestrictionList>
        ///	<ReportRestrictionID>22</ReportRestrictionID>
        ///	<ReportUserList>
        ///		<Permission>
        ///			<ReportUserID>81</ReportUserID>
        ///			<WhereClause>CompanyID=|CompanyID|</WhereClause>
        ///			<CompanyID>12</CompanyID>
        ///			<RowVersion />
        ///		</Permission>
        ///	</ReportUserList>
        ///	<ReportListPermission>
        ///		<Permission>
        ///			<ReportUserID>77</ReportUserID>
        ///			<WhereClause>CompanyID=|CompanyID|</WhereClause>
        ///			<CompanyID>13</CompanyID>
        ///			<RowVersion>
        ///			</RowVersion>
        ///		</Permission>
        ///	</ReportListPermission>
        ///	<ReportParameterList>
        ///		<Parameter>
        ///			<ReportRestrictionID>72</ReportRestrictionID>
        ///			<ParmName>
        ///				<CompanyID>12</CompanyID>
        ///			</ParmName>
        ///			<Sequence>1</Sequence>
        ///			<RestrictionType>CompanyID</RestrictionType>
        ///			<RestrictionData>CompanyID</RestrictionData>
        ///			<WhereClause>CompanyID =|CompanyID|_$_</WhereClause>
        ///			<ParmFrom>CompanyID</ParmFrom>
        ///		</Parameter>
        ///	</ReportParameterList>
        ///</ReportRestrictionList>
        ///</XML>]]>
        /// </example>
        [OperationContract]
        void EditReportRestriction(string XML);

        /// <summary>
        /// ReportDeletion5 Service operation to delete Report Restriction
        /// </summary>
        [OperationContract]
        void DeleteReportRestriction(string inXML);


        /// FileUpload0 Operation to upload the file
        [OperationContract]
        void UploadReport(byte[] FileContents, string FileName);


        /// <summary>
        /// ReportDefinition0 Service operation to Persist Report Deduction
        /// </summary>
        [OperationContract]
        int CreateDeductions(string inXML);

        /// <summary>
        /// ReportDefinition1 Service operation to Delete Report Deduction
        /// </summary>
        [OperationContract]
        void DeleteDeductions(int DeductionID);
    }
}
