/*
 * Holds one payment batch as a serializable data contract: its company, receipt options, number,
 * date, expected totals and counts, allowed payment methods and distribution types, open flag,
 * assigned users, actual totals and a reference. Every property is a data member with a plain get
 * and set and no checks, so values are stored exactly as assigned.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract()]
    public class Batch : ModelBase
    {
        /// <summary>
        /// BatchID reads and writes the inherited ModelID, so setting either one changes both.
        /// </summary>
        [DataMember()]
        public virtual int BatchID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual Company Company { get; set; }

        [DataMember()]
        public virtual ReceiptOptions ReceiptOptions { get; set; }

        [DataMember()]
        public virtual string BatchNo { get; set; }

        [DataMember()]
        public virtual DateTime BatchDate { get; set; }

        [DataMember()]
        public virtual decimal PaymentTotal { get; set; }

        [DataMember()]
        public virtual int PaymentCount { get; set; }

        /// <summary>
        /// The collection properties have no initializer and stay null until assigned.
        /// </summary>
        [DataMember()]
        public virtual ModelCollection<PaymentMethod> PayMethods { get; set; }

        [DataMember()]
        public virtual ModelCollection<DistributionType> DistTypes { get; set; }

        [DataMember()]
        public virtual bool IsOpen { get; set; }

        [DataMember()]
        public virtual User UserAltered { get; set; }

        [DataMember()]
        public virtual DateTime DateAltered { get; set; }

        [DataMember()]
        public virtual ModelCollection<User> AssignedUsers { get; set; }

        [DataMember()]
        public virtual decimal ActualTotal { get; set; }

        [DataMember()]
        public virtual int ActualCount { get; set; }

        [DataMember()]
        public virtual string Reference { get; set; }
    }
}
