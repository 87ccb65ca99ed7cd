/*
 * Hazard lookup with a code and description whose equality, hash and text all derive from
 * HazardLevelID and CodeDescription.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	[Serializable]
	[DataContract]
	public class HazardLevel : ModelBase
	{
		private string _HazardDescription, _HazardCode;
        #region Public Properties
        [DataMember]
        public virtual int? HazardLevelID
        {
            // ModelID 0 or below reads as null, and setting null stores 0, so a null ID
            // round-trips as null; a stored -3 also reads as null.
            get { return ((ModelID <= 0) ? (int?) null : ModelID); }
            set { ModelID = value.GetValueOrDefault(); }
        }

        [DataMember]
        public virtual string HazardDescription
        {
            get { return _HazardDescription; }
            set { _HazardDescription = value; }
        }

        [DataMember]
        public virtual string HazardCode
        {
            get { return _HazardCode; }
            set { _HazardCode = value; }
        }
        #endregion

        public virtual string CodeDescription
        {
            get
            {
                // Code "H2" with description "Toxic" gives "H2-Toxic"; if either part is null or
                // empty the result is empty, never half a label.
                if (string.IsNullOrEmpty(_HazardCode) || string.IsNullOrEmpty(_HazardDescription))
                    return string.Empty;
                return _HazardCode + "-" + _HazardDescription;
            }
        }

        public override bool Equals(object obj)
        {
            HazardLevel rhs = obj as HazardLevel;
            
            if (rhs == null)
                return false;
            
            // Nullable comparison makes any two levels without a positive ID equal to each other,
            // whatever their code or text.
            return HazardLevelID == rhs.HazardLevelID;
        }

        public override int GetHashCode()
        {
            return HazardLevelID.GetHashCode();
        }
        
        public override string ToString()
        {
            return CodeDescription;
        }
    }
}
