/*
 * Builds three kinds of address from the shared BaseUrl: a login page, a service order detail page
 * and a service order web service. When no user is logged in, the login and detail URLs take the
 * user identity from the configured properties instead of the caller's arguments. All settings are
 * data contract members, so the whole object can be serialized and passed around.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.ElementsXS.Shared
{
    [Serializable, DataContract]
    public class Configuration
    {
        [DataMember]
        public virtual String BaseUrl { get; set; }
        [DataMember]
        public virtual Boolean IsLoggedInUser { get; set; }
        [DataMember]
        public virtual String UserID { get; set; }
        [DataMember]
        public virtual Int32 UserIDNo { get; set; }
        [DataMember]
        public virtual Boolean IsOpenExternal { get; set; }
        [DataMember]
        public virtual Int32 ProxyID { get; set; }
        [DataMember]
        public virtual Int32 DepartmentID { get; set; }

        public String GetLoginUrl(Int32 companyID, String userID)
        {
            // When no user is logged in, the caller's userID is dropped and the configured UserID
            // goes into the apiuser parameter instead.
            if (!IsLoggedInUser) {
                userID = UserID;
            }
            return String.Format("{0}/API/APILogin.aspx?cid={1}&apiuser={2}", BaseUrl, companyID, userID);
        }

        public String GetServiceOrderUrl(String mode, Int32 companyID, String locationNo, String accountNo, String userID,
            Int32 userIDNo, Int32 serviceOrderID, Int32 depID = 0)
        {
            // Both identity values are swapped together, so the string and the number in the URL
            // always come from the same source.
            if (!IsLoggedInUser)
            {
                userID = UserID;
                userIDNo = UserIDNo;
            }
            // The numeric userIDNo fills the userid parameter and the string userID fills user, so
            // the two are not in argument order.
            String url = String.Format("{0}/Modules/Customers/DetailPages/ControlPanelServiceOrderDetails.aspx?mode={1}&companyid={2}&locationno={3}&customerno={4}&userid={5}&user={6}&id={7}",
                BaseUrl, mode, companyID, locationNo, accountNo, userIDNo, userID, serviceOrderID);
            // The depid parameter is added only for positive values, so the default 0 and negative
            // numbers leave it out entirely.
            if (depID > 0)
                url += String.Format("&depid={0}", depID);
            return url;
        }

        public String GetServiceOrderListServiceUrl(Int32 depID = 0)
        {
            String url = String.Format("{0}/API/EXSServiceOrdersServices.asmx", BaseUrl);
            // Here depid opens the query string with '?', because the service address has no other
            // parameters before it.
            if (depID > 0)
                url += String.Format("?depid={0}", depID);
            return url;
        }
    }
}
