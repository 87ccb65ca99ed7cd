/*
 * A serializable manufacturer entry pairing a numeric ID with its name. The setters update the
 * backing field and raise ModelBase change notification only when the value changes, so repeated
 * assignments stay silent.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.DataExtractModule.Models
{
    [Serializable]
    [DataContract]
    public class IncludeManufacturersModel : ModelBase
    {
        #region fields
        private int _ManufacturerID;
        private string _Manufacturer;
        #endregion
        #region Constructor
        public IncludeManufacturersModel(): base(){} 
        #endregion
        #region Properties
        [DataMember]
        public int ManufacturerID
        {
            get
            {
                return _ManufacturerID;
            }
            set
            {
                // On a new instance the ID is 0, so setting it to 0 raises no notification.
                if (_ManufacturerID != value)
                {
                    _ManufacturerID = value;
                    OnPropertyChanged(() => ManufacturerID);
                }
            }
        }
        [DataMember]
        public string Manufacturer
        {
            get
            {
                return _Manufacturer;
            }
            set
            {
                // String inequality compares text, so null to null or equal text skips the
                // notification.
                if (_Manufacturer != value)
                {
                    _Manufacturer = value;
                    OnPropertyChanged(() => Manufacturer);
                }
            }
        } 
        #endregion
    }
}
