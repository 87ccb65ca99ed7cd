/*
 * Serializable settings that turn a base address and the current user's identity into navigation
 * addresses for service orders. GetServiceOrderUrl adds a hash-route fragment to BaseUrl chosen by
 * a mode string, while GetLoginUrl returns BaseUrl as it is.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace Nordabex.Ums.ServiceOrders.Shared
{
    [Serializable, DataContract]
    public class Configuration
    {
        #region Public Properties

        [DataMember]
        public virtual string BaseUrl { get; set; }

        [DataMember]
        public virtual bool IsLoggedInUser { get; set; }

        [DataMember]
        public virtual string UserID { get; set; }

        [DataMember]
        public virtual int UserIDNo { get; set; }

        [DataMember]
        public virtual int ProxyID { get; set; }

        [DataMember]
        public bool IsOpenExternal { get; set; }

        #endregion

        #region Public Methods

        public string GetLoginUrl(int companyID, string userID)
        {
            if (!IsLoggedInUser)
            {
                userID = UserID;
            }

            return string.Format("{0}", BaseUrl);           
        }

        public string GetServiceOrderUrl(string mode, int companyID, Account account
                                , string userID, int userIDNo, int serviceOrderID)
        {
            // When no user is logged in, the configured UserID and UserIDNo replace the caller's
            // values.
            if (!IsLoggedInUser)
            {
                userID = UserID;
                userIDNo = UserIDNo;
            }

            string url = BaseUrl;
            // Modes are matched exactly and case-sensitively; any other mode, null included,
            // returns BaseUrl with no fragment.
            if (mode == "add")
            {
                // A CustomerID of 0 leaves customerID empty, so companyID 5, LocationID 7 and
                // CustomerID 0 give BaseUrl followed by
                // #/companies/5/service-orders/new?locationID=7&customerID=. A null account throws
                // here.
                url = string.Format("{0}#/companies/{1}/service-orders/new?locationID={2}&customerID={3}", BaseUrl, companyID, account.LocationID, account.CustomerID == 0 ? "" : account.CustomerID.ToString());
            }
            else if (mode == "edit")
            {
                // For example, companyID 5 and serviceOrderID 12 give BaseUrl followed by
                // #/companies/5/service-orders/12.
                url = string.Format("{0}#/companies/{1}/service-orders/{2}", BaseUrl, companyID, serviceOrderID);
            }
            else if (mode == "delete")
            {
                url = string.Format("{0}#/companies/{1}/service-orders/delete/{2}", BaseUrl, companyID, serviceOrderID);
            }

            return url;
        }
    }
        #endregion
}
