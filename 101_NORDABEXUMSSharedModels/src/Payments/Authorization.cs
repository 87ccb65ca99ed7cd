/*
 * Serializable record of one payment authorization, holding the gateway's reply fields alongside
 * the payment method detail it was made against. The authorization ID is stored in the inherited
 * ModelID. The payment method detail ID has no field of its own and lives only inside the nested
 * PayMethodDetail object, so setting either one changes the other.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class Authorization: ModelBase
    {
        [DataMember]
        public int AuthorizationID
        {
            get { return this.ModelID;  }
            set { this.ModelID = value; }
        }
        
        
        [DataMember]
        public long PayMethodDetailID
        {
            // Reads as 0 when no detail object is attached, so 0 also serves as the "none" value.
            get { return PayMethodDetail != null ? PayMethodDetail.PayMethodDetailID : 0; }
            set
            {
                // A value of 0 detaches the detail. A nonzero value either creates a stub
                // PayMethodDetail holding only that ID, or overwrites the ID on the object already
                // attached. Example: setting 42 while the detail is null yields a new detail with
                // ID 42 and no other data.
                if (value == 0)
                    PayMethodDetail = null;
                else if (PayMethodDetail == null)
                    PayMethodDetail = new PayMethodDetail() { PayMethodDetailID = value };
                else
                    PayMethodDetail.PayMethodDetailID = value;
            }
        }

        [DataMember]
        public string TransactionID { get; set; }
        [DataMember]
        public string Reference { get; set; }
        [DataMember]
        public bool TestModePayment { get; set; }
        [DataMember]
        public DateTime DateCreated { get; set; }
        [DataMember]
        public string Result { get; set; }
        [DataMember]
        public bool? CardPresent { get; set; }
        [DataMember]
        public string AuthCode { get; set; }
        [DataMember]
        public string AVSResponse { get; set; }
        [DataMember]
        public string CVVResponse { get; set; }
        [DataMember]
        public string CardType { get; set; }
        [DataMember]
        public string Last4{ get; set; }
        [DataMember]
        public string CUSIUID { get; set; }
        [DataMember]
        public string FullResponse { get; set; }
        [DataMember]
        public DateTime DateAltered { get; set; }
        [DataMember]
        public User UserAltered { get; set; }
        [DataMember]
        public double AuthorizedAmount { get; set; }
        [DataMember]
        public PayMethodDetail PayMethodDetail { get; set; }

    }
}
