/*
 * Contract carries a customer contract as a serializable data contract. It links the rate, service
 * location, customer, contract type, status and creating user, and holds the cost figures and
 * installment terms as plain values. No member computes anything, so every value is read back
 * exactly as it was set.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Contract : ModelBase
    {
        #region Constructors

        public Contract() : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// ContractID has no storage of its own. It reads and writes the inherited ModelID, so
        /// setting either one changes both.
        /// </summary>
        [DataMember]
        public int ContractID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
        
        [DataMember]
        public ContractRate ContractRate { get; set; }

        [DataMember]
        public ServiceLocation ServiceLocation { get; set; }

        [DataMember]
        public decimal InitialCost { get; set; }

        /// <summary>
        /// The decimal DownPaymentCost and the DownPayment object are stored separately, and
        /// nothing in this class keeps them in step.
        /// </summary>
        [DataMember]
        public decimal DownPaymentCost { get; set; }

        [DataMember]
        public string ContractNo { get; set; }

        [DataMember]
        public int InstallmentCount { get; set; }

        [DataMember]
        public decimal InstallmentCost { get; set; }

        [DataMember]
        public string ContractMemo { get; set; }

        [DataMember]
        public decimal ContractCost { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public User UserCreated { get; set; }

        [DataMember]
        public Customer Customer { get; set; }

        [DataMember]
        public ContractType ContractType { get; set; }

        [DataMember]
        public ContractStatus ContractStatus { get; set; }

        [DataMember]
        public bool IsVoid { get; set; }

        [DataMember]
        public Payment DownPayment { get; set; }

        [DataMember]
        public int IntitialPostingSessionID { get; set; }

        #endregion
    }
}
