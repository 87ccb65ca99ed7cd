/*
 * Declares the WCF contract for property and community maintenance. Most writes take a single XML
 * string, and most reads come back as a DataTable or DataSet. The variance and user-notification
 * operations at the end instead exchange typed models such as Community, User and
 * ModelCollection<User>.
 */
using System.Data;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

using NORDABEX.UMS.Shared.Models.Communities;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Interfaces
{
	[ServiceContract( Namespace = "NORDABEX.UMS.Interfaces" )]
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
	[WcfServicePath( "property" )]
	public interface IProperty
	{
        [OperationContract]
        DataTable ListProperties(int companyId);
        [OperationContract]
        void EditProperty(string inXML);
        /// <summary>
        /// CreateProperty and CreatePropertyBillingInfo return an int, whereas EditProperty and
        /// DeleteProperty return nothing, so a caller gets a value back only from the create calls.
        /// </summary>
        [OperationContract]
        int CreateProperty(string inXML);
        [OperationContract]
        void DeleteProperty(string inXML);
        [OperationContract]
        DataTable GetMoveInTransferDetails(string filterXml);
        [OperationContract]
        DataSet GetMoveInTransferCustomerDetails(int moveType, int moveInTransferID);
        [OperationContract]
        void EditMoveInTransferDetails(string strMoveInTransferXml);
        [OperationContract]
        int CreatePropertyBillingInfo(string inXML);
        /// <summary>
        /// Returns the logo as a byte array, so the whole image is buffered in the reply rather
        /// than streamed.
        /// </summary>
        [OperationContract]
        byte[] GetPropertyLogo(int propertyID);
        [OperationContract]
        DataTable GetDemographicValue(int MoveInTransferID);
        [OperationContract]
        void  CreateEditPropertyTranCode(string xmlPropertyTranCode);
        [OperationContract]
        void DeletePropertyService(string inXML);
        [OperationContract]
        DataTable GetServiceApplyOrder( int feeTypeId, int companyId);
        [OperationContract]
        DataSet FetchFeeDistribution(int PropertyID);
        [OperationContract]
        void AssociateRoutes(string xmlString, int propertyId);
        [OperationContract]
        DataTable GetAssociatedRoutes( int propertyId);
        [OperationContract]
        DataSet ListCompanyCodes(int CompanyID);
        [OperationContract]
        DataTable GetCommunityOverridenCodes(int propertyID);
        [OperationContract]
        DataTable GetAssocCommunityRates(int propertyID);
        [OperationContract]
        DataTable GetAssocCommunityCodes(int propertyID, int companyID);
        [OperationContract]
        void EditServiceApplyOrder(string strServiceOrderXml);
        [OperationContract]
        DataTable GetAssoicatedPreferredDates(int properyID, int preferredDateType);
        [OperationContract]
        int GetCommunityPreferredDate(int propertyID, int preferredDateType);

        /// <summary>
        /// FetchCommunityFiscalPeriods and EditCommunityFiscalPeriod take the same CommunityId, and
        /// the edit also takes the periods as XML.
        /// </summary>
        [OperationContract]
        DataTable FetchCommunityFiscalPeriods(int CommunityId);

        [OperationContract]
        void EditCommunityFiscalPeriod(string inXML, int CommunityId);

        // New Variance UI
        [OperationContract]
        Community ListCommunityVariances( int companyID, int communityID );

        /// <summary>
        /// Saves a whole Community model, the type returned by ListCommunityVariances, along with a
        /// User object.
        /// </summary>
        [OperationContract]
        void PersistCommunityVariance( Community community, NORDABEX.UMS.Shared.Models.User user );

        [OperationContract]
        ModelCollection<User> GetNotifiedUsers( int propertyId, int typeID );

        /// <summary>
        /// Takes notifiedUsers and unnotifiedUsers as two separate collections, plus the user
        /// making the change. Both collections are keyed by the same propertyId and typeId that
        /// GetNotifiedUsers reads.
        /// </summary>
        [OperationContract]
        void SaveUserNotification( int propertyId, ModelCollection<User> notifiedUsers, ModelCollection<User> unnotifiedUsers, NORDABEX.UMS.Shared.Models.User alteredUser, int typeId );    
	}
}
