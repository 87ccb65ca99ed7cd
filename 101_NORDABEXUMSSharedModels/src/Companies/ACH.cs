/*
 * Holds one ACH setup record as a serializable data contract. Its identity is the inherited
 * ModelID. It ties a Company and a community, typed as the Property base, to an ACHType, a set of
 * text settings and a collection of ACHOptional lines. Each ACHOptional in ACHOptionals holds an
 * ACH reference back to its parent, so a loaded object graph can point in a circle. Several values
 * come in pairs: a string and a byte array with the same base name.
 */
using System;

using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Communities;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ACH : ModelBase
    {
        #region Properties

        /// <summary>
        /// ACHID is only a view over ModelID, so setting either one changes the other. There is one
        /// identity value, and it is 0 on a new object.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int ACHID
        {
            get
            {
                return base.ModelID;
            }
            set
            {
                base.ModelID = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public Company Company { get; set; }

        /// <summary>
        /// Typed as Property rather than Community, so either a Property or a Community, which
        /// derives from it, can be assigned here.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Property Community { get; set; }

        [System.Runtime.Serialization.DataMember]
        public ACHType ACHType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string TaxID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string DepBankRteNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string DepBankAcctNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ACHRteNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ACHOperatorName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string SendBankRteNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string SendBankName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ReferenceCode { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool CreateDeposit { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string HeaderControlID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string SatelliteID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FileType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string MerchantNo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string MerchantName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string TransactionType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string TransactionMethod { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FooterControlID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string OriginatorID { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CompDiscData { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CompEntDesc { get; set; }

        /// <summary>
        /// TaxIDSecure, DepBankAcctNoSecure and MerchantNoSecure are stored apart from the matching
        /// string properties. Nothing in this class keeps a pair in step, so code that sets one
        /// must set the other itself.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public byte[] TaxIDSecure { get; set; }

        [System.Runtime.Serialization.DataMember]
        public byte[] DepBankAcctNoSecure { get; set; }

        [System.Runtime.Serialization.DataMember]
        public byte[] MerchantNoSecure { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CompanyName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsDepositPreNotification { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ProfileName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public User UserAltered { get; set; }

        /// <summary>
        /// DateAltered is not nullable, so an unset value reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime DateAltered { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsCommunity { get; set; }

        /// <summary>
        /// Stays null until assigned, since no default collection is created, so callers must check
        /// for null before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public ModelCollection<ACHOptional> ACHOptionals { get; set; }

        #endregion
    }
}
