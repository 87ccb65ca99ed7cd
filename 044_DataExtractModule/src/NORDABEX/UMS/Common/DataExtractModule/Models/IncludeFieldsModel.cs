/*
 * A serializable field selection that pairs a field name with a value. Each setter stores a new
 * value and raises ModelBase change notification only when the value actually differs.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.DataExtractModule.Models
{
    [Serializable]
    [DataContract]
    public class IncludeFieldsModel : ModelBase
    {
        #region fields
        private string _FieldName;
        private string _FieldValue; 
        #endregion

        #region Constructor
        public IncludeFieldsModel(): base(){ } 
        #endregion

        #region Properties
        [DataMember]
        public string FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                // String inequality compares text, so assigning equal text held in a different
                // instance raises no notification.
                if (_FieldName != value)
                {
                    _FieldName = value;
                    // The property is passed as a lambda expression rather than a string literal,
                    // so renaming the property keeps the notification in step.
                    OnPropertyChanged(() => FieldName);
                }
            }
        }
        [DataMember]
        public string FieldValue
        {
            get
            {
                return _FieldValue;
            }
            set
            {
                if (_FieldValue != value)
                {
                    _FieldValue = value;
                    OnPropertyChanged(() => FieldValue);
                }
            }
        } 
        #endregion
    }
}
