/*
 * Abstract serializable base for arrangements, holding an ID stored in the inherited ModelID, an
 * installment count, a start date, a regular-bill flag, and a frequency and status with their
 * dates. The frequency and status objects are created on first read. Their ID properties can
 * therefore be read or written without a null check. Each ID is stored inside that nested object
 * rather than in a field of its own.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public abstract partial class ArrangementBase : ModelBase
    {
        public ArrangementBase() { }

        [DataMember]
        public virtual int ArrangementBaseID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual int InstallmentCount { get; set; }

        [DataMember]
        public virtual DateTime StartDate { get; set; }

        [DataMember]
        public virtual bool IsDueWithRegularBill { get; set; }

        /// <summary>
        /// Backing field for the lazily created frequency. If null is assigned, the next read
        /// creates a new empty instance.
        /// </summary>
        private ArrangementFrequency _arrangementFrequency;
        [DataMember]
        public virtual ArrangementFrequency ArrangementFrequency
        {
            get
            {
                if (_arrangementFrequency == null)
                {
                    _arrangementFrequency = new ArrangementFrequency();
                }
                return _arrangementFrequency;
            }
            set
            {
                _arrangementFrequency = value;
            }
        }

        [DataMember]
        public virtual int ArrangementFrequencyID
        {
            // Setting this before assigning ArrangementFrequency writes into the lazily created
            // instance. Assigning ArrangementFrequency afterwards replaces that instance, and the
            // ID set earlier is lost.
            get { return ArrangementFrequency.ArrangementFrequencyID; }
            set { ArrangementFrequency.ArrangementFrequencyID = value; }
        }

        [DataMember]
        public DateTime StatusDate { get; set; }

        /// <summary>
        /// Works the same way as _arrangementFrequency, so ArrangementStatus never reads as null.
        /// </summary>
        private ArrangementStatus _arrangementStatus;
        [DataMember]
        public ArrangementStatus ArrangementStatus
        {
            get
            {
                if (_arrangementStatus == null)
                {
                    _arrangementStatus = new ArrangementStatus();
                }
                return _arrangementStatus;
            }
            set
            {
                _arrangementStatus = value;
            }
        }

        [DataMember]
        public int ArrangementStatusID
        {
            // Reads and writes through ArrangementStatus, so the first access creates a status
            // object.
            get { return ArrangementStatus.ArrangementStatusID; }
            set { ArrangementStatus.ArrangementStatusID = value; }
        }
    }
}
