/*
 * Ties one Meter to one LocationDetail, with its install date, active and IgnoreECode flags,
 * MaxSeqEst and CurrentSeqEst counters, and the initial, final-previous and final meter reads.
 * Each read is held twice, as an int ID and as a MeterRead object, and this class does not keep
 * the two in step. LocationDetailID and MeterID prefer the linked object's ID over the stored int.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class LocationDetailMeter : ModelBase
    {
        /// <summary>
        /// These ints are returned only while the matching LocationDetail or Meter object is null.
        /// </summary>
        private int intLocationDetailID;
        private int intMeterID;
        private DateTime dtDateInstalled;
        private bool blnIsActive;
        private bool blnIgnoreECode;
        private LocationDetail lodLocationDetail;
        private Meter mtrMeter;
        /// <summary>
        /// Byte fields, so values range from 0 to 255 and default to 0.
        /// </summary>
        private byte bytMaxSeqEst;
        private byte bytCurSeqEst;
        private int intInitialMeterReadID;
        private int intFinalPrevMeterReadID;
        private MeterRead mrdInitialMeterRead;
        private MeterRead mrdFinalPrevMeterRead;
        private int intFinalMeterReadID;
        private MeterRead mrdFinalMeterRead;

        [DataMember]
        public virtual int LocationDetailMeterID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int LocationDetailID
        {
            // When a LocationDetail object is attached, its ID wins and the value stored by the
            // setter is ignored. For example, an attached detail with ID 7 and a stored 9 reads as
            // 7.
            get { return lodLocationDetail != null ? lodLocationDetail.LocationDetailID : intLocationDetailID; }
            set { intLocationDetailID = value; }
        }

        [DataMember]
        public virtual int MeterID
        {
            // Same precedence for the meter: the stored intMeterID is seen only when Meter is
            // null.
            get { return mtrMeter != null ? mtrMeter.MeterID : intMeterID; }
            set { intMeterID = value; }
        }

        [DataMember]
        public virtual DateTime DateInstalled
        {
            get { return dtDateInstalled; }
            set { dtDateInstalled = value; }
        }

        [DataMember]
        public virtual bool IsActive
        {
            get { return blnIsActive; }
            set { blnIsActive = value; }
        }

        [DataMember]
        public virtual bool IgnoreECode
        {
            get { return blnIgnoreECode; }
            set { blnIgnoreECode = value; }
        }

        [DataMember]
        public virtual byte MaxSeqEst
        {
            get { return bytMaxSeqEst; }
            set { bytMaxSeqEst = value; }
        }

        [DataMember]
        public virtual byte CurrentSeqEst
        {
            get { return bytCurSeqEst; }
            set { bytCurSeqEst = value; }
        }

        /// <summary>
        /// Setting this does not change InitialMeterRead, and assigning InitialMeterRead does not
        /// update this ID; any consistency between them is up to the caller. The final and
        /// final-previous pairs behave the same way.
        /// </summary>
        [DataMember]
        public virtual int InitialMeterReadID
        {
            get { return intInitialMeterReadID; }
            set { intInitialMeterReadID = value; }
        }

        [DataMember]
        public virtual int FinalPrevMeterReadID
        {
            get { return intFinalPrevMeterReadID; }
            set { intFinalPrevMeterReadID = value; }
        }

        [DataMember]
        public virtual int FinalMeterReadID
        {
            get { return intFinalMeterReadID; }
            set { intFinalMeterReadID = value; }
        }

        [DataMember]
        public virtual LocationDetail LocationDetail
        {
            get { return lodLocationDetail; }
            set { lodLocationDetail = value; }
        }

        [DataMember]
        public virtual Meter Meter
        {
            get { return mtrMeter; }
            set { mtrMeter = value; }
        }

        [DataMember]
        public virtual MeterRead InitialMeterRead
        {
            get { return mrdInitialMeterRead; }
            set { mrdInitialMeterRead = value; }
        }

        [DataMember]
        public virtual MeterRead FinalPrevMeterRead
        {
            get { return mrdFinalPrevMeterRead; }
            set { mrdFinalPrevMeterRead = value; }
        }

        [DataMember]
        public virtual MeterRead FinalMeterRead
        {
            get { return mrdFinalMeterRead; }
            set { mrdFinalMeterRead = value; }
        }
    }
}
