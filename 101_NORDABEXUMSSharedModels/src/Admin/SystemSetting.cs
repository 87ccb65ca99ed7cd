/*
 * Stores one named setting value with the user and time of its last change.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class SystemSetting : ModelBase
    {
        /// <summary>
        /// SystemSettingID is the inherited ModelID under another name.
        /// </summary>
        [DataMember]
        public int SystemSettingID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string SettingName { get; set; }

        /// <summary>
        /// SystemSettingDiskTemplateAvailability.HasSettingValue tests this string for null or
        /// whitespace.
        /// </summary>
        [DataMember]
        public string SettingValue { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }
    }
}
