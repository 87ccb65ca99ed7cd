/*
 * A tracking type row that can be built from TrackingTypeEnum and compared to it by integer ID
 * alone.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public class TrackingType : ModelBase, IEquatable<TrackingTypeEnum>
    {
        public TrackingType()
        {
        }

        public TrackingType(TrackingTypeEnum enumValue)
        {
            TrackingTypeID = (int)enumValue;
            // The name comes from the enum's ToString, so an undefined value yields its numeric
            // text.
            Name = enumValue.ToString();
        }

        #region Data Members

        [DataMember]
        public int TrackingTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Name { get; set; }

        #endregion

        public bool Equals(TrackingTypeEnum other)
        {
            return TrackingTypeID == (int)other;
        }
    }
}
