/*
 * A serializable meter-size entry pairing a numeric size ID with a code string. Each setter writes
 * the field and calls OnPropertyChanged only when the incoming value differs from the stored one.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.DataExtractModule.Models
{
    [Serializable]
    [DataContract]
    public class IncludeMeterSizesModel : ModelBase
    {
        #region fields
        private int _MeterSizeID;
        private string _MeterCode;
        #endregion

        #region Constructor
        public IncludeMeterSizesModel(): base(){ } 
        #endregion

        #region Properties
        [DataMember]
        public int MeterSizeID
        {
            get
            {
                return _MeterSizeID;
            }
            set
            {
                // On a new instance the ID is 0, so assigning 0 first does not notify listeners.
                if (_MeterSizeID != value)
                {
                    _MeterSizeID = value;
                    OnPropertyChanged(() => MeterSizeID);
                }
            }
        }
        [DataMember]
        public string MeterCode
        {
            get
            {
                return _MeterCode;
            }
            set
            {
                // Both null and equal text count as no change here, so no event fires.
                if (_MeterCode != value)
                {
                    _MeterCode = value;
                    OnPropertyChanged(() => MeterCode);
                }
            }
        } 
        #endregion
    }
}
