/*
 * A flat record of one stock certificate: its number, location, demographic link, class, status,
 * proxy and pledgee details, proxy dates, vote and share count. Related records are referenced by
 * plain int IDs, with the status text and class code carried alongside them.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class StockCertificateModel : ModelBase
    {
        /// <summary>
        /// StockCertificateID is a separate property and is not tied to the inherited ModelID.
        /// </summary>
        [DataMember]
        public Int32 StockCertificateID { get; set; }

        [DataMember]
        public String CertificateNo { get; set; }

        [DataMember]
        public Int32 LocationID { get; set; }

        [DataMember]
        public Int32 CustLocDemographicID { get; set; }

        [DataMember]
        public DateTime DateIssued { get; set; }

        [DataMember]
        public Int32 StockStatusID { get; set; }

        [DataMember]
        public Int32 StockClassID { get; set; }

        [DataMember]
        public String LoanNumber { get; set; }

        [DataMember]
        public String Vesting { get; set; }

        [DataMember]
        public String LotDescription { get; set; }

        [DataMember]
        public String ProxyName { get; set; }

        [DataMember]
        public String ProxyAddress1 { get; set; }

        [DataMember]
        public String ProxyAddress2 { get; set; }

        [DataMember]
        public String ProxyAddress3 { get; set; }

        [DataMember]
        public String SortKey { get; set; }

        [DataMember]
        public String PledgeeName { get; set; }

        [DataMember]
        public String PledgeeAddress1 { get; set; }

        [DataMember]
        public String PledgeeAddress2 { get; set; }

        [DataMember]
        public String PledgeeAddress3 { get; set; }

        [DataMember]
        public String Comments { get; set; }

        /// <summary>
        /// Neither proxy date is nullable, so a date that was never set reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DateProxyMailed { get; set; }

        [DataMember]
        public DateTime DateProxyReceived { get; set; }

        [DataMember]
        public Int32 ProxyVoteID { get; set; }

        /// <summary>
        /// The StockStatus text and StockStatusID are set independently; nothing here derives one
        /// from the other.
        /// </summary>
        [DataMember]
        public String StockStatus { get; set; }

        [DataMember]
        public Decimal NumberOfStocks { get; set; }

        [DataMember]
        public Int32 CompanyID { get; set; }

        [DataMember]
        public String StockClassCode { get; set; }
    }
}
