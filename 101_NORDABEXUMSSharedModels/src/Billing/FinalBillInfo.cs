/*
 * Gathers what is needed to produce a final bill for an account: the move-out and final bill
 * dates, the zero-bill and inactivation flags, and the deposit applications to process. It also
 * carries an optional move-in customer, exposed both as an object and as a nullable ID that stays
 * in step with that object.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public class FinalBillInfo : ModelBase
    {
        public FinalBillInfo()
        {
        }

        /// <summary>
        /// Reads and writes the ModelID inherited from ModelBase, so both names refer to a single
        /// stored value.
        /// </summary>
        [DataMember]
        public virtual int FinalBillInfoID
        {
            get { return base.ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public Account Account { get; set; }
        [DataMember]
        public bool IsFinalBill { get; set; }
        [DataMember]
        public DateTime MoveOutDate { get; set; }
        [DataMember]
        public bool IsZeroBill { get; set; }
        [DataMember]
        public bool WillMoveInOwner { get; set; }
        [DataMember]
        public DateTime FinalBillDate { get; set; }
        [DataMember]
        public int OwnerIs { get; set; }
        [DataMember]
        public bool MakeUtilitiesInactive { get; set; }
        [DataMember]
        public ModelCollection<FinalDepositApplication> DepositApplications { get; set; }
        [DataMember]
        public Customer MoveInCustomer { get; set; }
        /// <summary>
        /// Not serialized itself. It is computed from MoveInCustomer, so the customer object is the
        /// only thing sent over the wire. Setting null clears the whole customer. Setting 42 with
        /// no customer creates a stub Customer with only CustomerID = 42. Setting 42 on an existing
        /// customer changes its ID in place and keeps its other fields.
        /// </summary>
        [IgnoreDataMember]
        public Int32? MoveInCustomerID
        {
            get
            {
                if (MoveInCustomer != null)
                    return (MoveInCustomer.CustomerID);

                return null;
            }
            set
            {
                if (value == null)
                    MoveInCustomer = null;
                else
                    if (MoveInCustomer == null)
                        MoveInCustomer = new Customer { CustomerID = (Int32)value };
                    else
                        MoveInCustomer.CustomerID = (Int32)value;
            }
        }
        [DataMember]
        public User CurrentUser { get; set; }
        /// <summary>
        /// Without DataMember, this collection is left out when the type is serialized by data
        /// contract.
        /// </summary>
        public ModelCollection<FinalDepositApplyService> FinalDepositServices { get; set; }
    }
}
