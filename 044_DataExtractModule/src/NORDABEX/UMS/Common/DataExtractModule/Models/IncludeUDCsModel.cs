/*
 * A serializable user-defined-field entry holding an ID, a caption and a type ID. Its members
 * match the COL_UDCID, COL_Caption and COL_UDCTypeID column names. Each setter raises ModelBase
 * change notification only when the stored value changes.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.DataExtractModule.Models
{
    [Serializable]
    [DataContract]
    public class IncludeUDCsModel : ModelBase
    {
        #region fields
        private int _UDCID;
        private string _Caption;
        private int _UDCTypeID;
        #endregion
        #region Constructor
        public IncludeUDCsModel(): base(){} 
        #endregion
        #region Properties
        [DataMember]
        public int UDCID
        {
            get
            {
                return _UDCID;
            }
            set
            {
                // On a new instance the ID is 0, so assigning 0 first raises no event.
                if (_UDCID != value)
                {
                    _UDCID = value;
                    OnPropertyChanged(() => UDCID);
                }
            }
        }
        [DataMember]
        public string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                // Text equality decides whether the caption changed, so null to null is not
                // reported.
                if (_Caption != value)
                {
                    _Caption = value;
                    OnPropertyChanged(() => Caption);
                }
            }
        }
        [DataMember]
        public int UDCTypeID
        {
            get
            {
                return _UDCTypeID;
            }
            set
            {
                // This is a plain integer with no range check, so any value, including negatives,
                // is stored and reported.
                if (_UDCTypeID != value)
                {
                    _UDCTypeID = value;
                    OnPropertyChanged(() => UDCTypeID);
                }
            }
        } 
        #endregion
    }
}
