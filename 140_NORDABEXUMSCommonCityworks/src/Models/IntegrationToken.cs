/*
 * Holds company, user and employee ids plus an optional creation time for data-contract transfer;
 * TokenCreated is nullable, so null means no time was set.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract]
    public class IntegrationToken
    {
        [DataMember]
        public int CompanyID { get; set; }


        [DataMember]
        public int UserIDNo { get; set; }


        [DataMember]
        public string UserID { get; set; }


        [DataMember]
        public decimal EmployeeSID { get; set; }


        [DataMember]
        public Nullable<DateTime> TokenCreated { get; set; }


    }
}
