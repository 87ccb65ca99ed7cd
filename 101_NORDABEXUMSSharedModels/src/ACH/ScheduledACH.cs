/*
 * Holds one ACH payment set to run on ScheduledDate: the payment details, whether it has been
 * exported, the company and pay master IDs, a Guid, and the user and date of the last change.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.Shared.Models.ACH
{
    [Serializable]
    [DataContract]
    public class ScheduledACH
    {
        #region Properties
        [DataMember]
        public Int32 ScheduledACHID { get; set; }

        [DataMember]
        public UbPayment PaymentDetails { get; set; }

        [DataMember]
        public DateTime ScheduledDate { get; set; }

        /// <summary>
        /// Defaults to false, so a newly built instance reads as not yet exported.
        /// </summary>
        [DataMember]
        public Boolean Exported { get; set; }

        [DataMember]
        public Int32 CompanyID { get; set; }

        [DataMember]
        public Int64 PayMasterID { get; set; }

        [DataMember]
        public Guid TemporaryID { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public Int32 UserAltered { get; set; }

        [DataMember]
        public byte[] Version_No { get; set; }

        #endregion
    }
}
