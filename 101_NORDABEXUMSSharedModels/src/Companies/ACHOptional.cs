/*
 * Describes one optional line of an ACH setup. Its ID is the inherited ModelID, and ACH points
 * back to the parent record. LineOrder and RecordIndex position the line, and IsDeleted lets a
 * line be marked rather than removed.
 */
using System;

using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ACHOptional : ModelBase
    {
        #region Properties

        [System.Runtime.Serialization.DataMember]
        public int AchOptionalID
        {
            get
            {
                return base.ModelID;
            }
            set
            {
                base.ModelID = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public ACHOptionalType ACHOptionalType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string OptionalInfo { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool BlockExclude { get; set; }

        /// <summary>
        /// LineOrder is a byte, so it holds 0 to 255 and cannot order more than 256 distinct
        /// positions.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public byte LineOrder { get; set; }

        [System.Runtime.Serialization.DataMember]
        public ACH ACH { get; set; }

        [System.Runtime.Serialization.DataMember]
        public User UserAltered { get; set; }

        /// <summary>
        /// Internal flag for UI - marks this line as deleted.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsDeleted { get; set; }
      
        /// <summary>
        /// RecordIndex is a separate int from LineOrder, and nothing here ties the two together.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int RecordIndex { get; set; }

        #endregion
    }
}
