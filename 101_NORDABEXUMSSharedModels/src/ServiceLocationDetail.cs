/*
 * Links one service location to one location detail, holding the meter operation, the current and
 * previous meter reads, and flags for whether a minimum and the allowance apply. Each related item
 * appears twice: as an int ID and as a loaded object. For the two meter reads, the ID getters
 * prefer the loaded object's MeterReadID over the stored int. The other ID and object pairs are
 * stored separately, and this class does not sync them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold all info
    /// about a specific service 
    /// and the info about what kind
    /// of amount should be used
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServiceLocationDetail : ModelBase
    {
        #region Constructors
        public ServiceLocationDetail() { }
        #endregion Constructors

        #region Class Variables
        private int intServiceLocationID;
        private int intLocationDetailID;
        private int intMeterOpID;
        private bool blnUserMinimum;
        private bool blnUseAllowance;
        private int intCurrentMeterReadID;
        private int intPrevMeterReadID;
        private ServiceLocation slcServiceLocation;
        private LocationDetail lodLocationDetail;
        private MeterRead mrdCurrentMeterRead;
        private MeterRead mrdPrevMeterRead;
        private MeterOp mtoMeterOp;
        #endregion Class Variables
        #region Properties
        [DataMember]
        public virtual int ServiceLocationDetailID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// ServiceLocationID is stored apart from the ServiceLocation object, so setting one does
        /// not change the other. LocationDetailID and MeterOpID behave the same way with their
        /// objects.
        /// </summary>
        [DataMember]
        public virtual int ServiceLocationID
        {
            get { return intServiceLocationID; }
            set { intServiceLocationID = value; }
        }

        [DataMember]
        public virtual int LocationDetailID
        {
            get { return intLocationDetailID; }
            set { intLocationDetailID = value; }
        }

        [DataMember]
        public virtual int MeterOpID
        {
            get { return intMeterOpID; }
            set { intMeterOpID = value; }
        }

        /// <summary>
        /// UseMin is backed by blnUserMinimum; only the field name differs.
        /// </summary>
        [DataMember]
        public virtual bool UseMin
        {
            get { return blnUserMinimum; }
            set { blnUserMinimum = value; }
        }

        [DataMember]
        public virtual bool UseAllowance
        {
            get { return blnUseAllowance; }
            set { blnUseAllowance = value; }
        }

        [DataMember]
        public virtual int CurrentMeterReadID
        {
            // Returns the loaded read's MeterReadID when one is set, and the stored int otherwise.
            // For example, with the int at 5 and CurrentMeterRead holding MeterReadID 9, the
            // getter gives 9; after CurrentMeterRead is set to null, it gives 5 again.
            get
            {
                if (mrdCurrentMeterRead != null)
                {
                    return mrdCurrentMeterRead.MeterReadID;
                }
                return intCurrentMeterReadID;
            }
            // Writes only the stored int, so while CurrentMeterRead is set, the new value is
            // hidden by the getter and the MeterRead object is not changed.
            set { intCurrentMeterReadID = value; }
        }

        [DataMember]
        public virtual int PrevMeterReadID
        {
            // Follows the same rule as CurrentMeterReadID, using PrevMeterRead and the stored
            // previous ID.
            get
            {
                if (mrdPrevMeterRead != null)
                {
                    return mrdPrevMeterRead.MeterReadID;
                }
                return intPrevMeterReadID;
            }
            set { intPrevMeterReadID = value; }
        }

        [DataMember]
        public virtual ServiceLocation ServiceLocation
        {
            get { return slcServiceLocation; }
            set { slcServiceLocation = value; }
        }

        [DataMember]
        public virtual LocationDetail LocationDetail
        {
            get { return lodLocationDetail; }
            set { lodLocationDetail = value; }
        }

        [DataMember]
        public virtual MeterRead CurrentMeterRead
        {
            get { return mrdCurrentMeterRead; }
            set { mrdCurrentMeterRead = value; }
        }

        [DataMember]
        public virtual MeterRead PrevMeterRead
        {
            get { return mrdPrevMeterRead; }
            set { mrdPrevMeterRead = value; }
        }

        [DataMember]
        public virtual MeterOp MeterOp
        {
            get { return mtoMeterOp; }
            set { mtoMeterOp = value; }
        }
        #endregion Properties
    }
}
