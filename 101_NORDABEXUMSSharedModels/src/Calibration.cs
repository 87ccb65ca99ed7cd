/*
 * Records one calibration of a test kit: the calibration date, the TestKit reference, and a
 * CalibrationID stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class Calibration : ModelBase
    {
        #region Private Variables

        private TestKit _testKit;
        private DateTime _calibrationDate;

        #endregion

        #region Public Properties

        /// <summary>
        /// DateTime is a value type, so an unset calibration date reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember]
        public DateTime CalibrationDate
        {
            get { return _calibrationDate; }
            set { _calibrationDate = value; }
        }

        [DataMember]
        public virtual TestKit TestKit
        {
            get { return _testKit; }
            set { _testKit = value; }
        }
        
        [DataMember]
        public virtual int CalibrationID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion Public Properties
    }
}
