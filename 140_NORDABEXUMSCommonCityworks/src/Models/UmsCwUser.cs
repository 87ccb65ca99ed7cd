/*
 * Holds a company id, a numeric and a text user id, and an optional token issue time; it mirrors
 * IntegrationToken, which also carries an EmployeeSID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class UmsCwUser
    {


        [DataMember]
        public int CompanyID { get; set; }


        [DataMember]
        public int UMSUserIDNo { get; set; }


        [DataMember]
        public string UMSUserID { get; set; }


        [DataMember]
        public Nullable<DateTime> TokenIssued { get; set; }


    }
}
