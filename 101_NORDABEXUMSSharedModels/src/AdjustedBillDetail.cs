/*
 * Describes one line of an adjusted bill: the installed register and service it applies to, the
 * prior and current register reads, and flags for rollover, estimate and supplemental status,
 * along with a raw usage figure. Properties are plain virtual accessors, and RawUsage is stored as
 * given rather than derived from the two reads here.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    using NORDABEX.UMS.Shared.Models.Common;
    using NORDABEX.UMS.Shared.Models.Inventory;


    [Serializable]
    [DataContract]
    public class AdjustedBillDetail : ModelBase
    {
        private Service _service;
        private RegisterRead _priorRead;
        private RegisterRead _currentRead;
        private bool _isPriorRollover;
        private RegisterInstallation _register;

        /// <summary>
        /// DetailID is another name for the inherited LongModelID, so setting either sets both.
        /// </summary>
        [DataMember]
        public virtual long DetailID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        [DataMember]
        public virtual RegisterInstallation Register
        {
            get { return _register; }
            set { _register = value; }
        }

        [DataMember]
        public virtual Service Service
        {
            get { return _service; }
            set { _service = value; }
        }

        [DataMember]
        public virtual RegisterRead CurrentRead
        {
            get { return _currentRead; }
            set { _currentRead = value; }
        }

        [DataMember]
        public virtual RegisterRead PriorRead
        {
            get { return _priorRead; }
            set { _priorRead = value; }
        }
        
        /// <summary>
        /// Only the prior read carries a rollover flag; there is no matching flag for the current
        /// read.
        /// </summary>
        [DataMember]
        public virtual bool IsPriorRollover
        {
            get { return _isPriorRollover; }
            set { _isPriorRollover = value; }
        }

        [DataMember]
        public virtual bool IsEstimate { get; set; }

        [DataMember]
        public virtual decimal RawUsage { get; set; }

        [DataMember]
        public virtual bool IsSupplemental { get; set; }
    }
}
