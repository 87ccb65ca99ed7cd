using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// NoteType class that stores the NoteType
    /// </summary>
	[Serializable]
    [DataContract]
    public class NoteType : NORDABEX.UMS.Shared.Models.Common.DescriptionBase, IEquatable<NoteType>
    {
        /// <summary>
        /// The note type ID
        /// </summary>
        [DataMember]
        public virtual int NoteTypeID
        {
            // NoteTypeID maps onto ModelID, so equality or lookups by ModelID and by NoteTypeID
            // always agree.
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// What type of notes can this be applied on?
        /// </summary>
        [DataMember]
        public Int16 NoteForID { get; set; }

        /// <summary>
        /// Is this a system note (These IDs are protected by the system)
        /// </summary>
        [DataMember]
        public Boolean IsSystem { get; set; }

        /// <summary>
        /// Overridden ToString for this class
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Description as it stands, so a NoteType with no description prints as null
            // or empty in bound lists.
            return this.Description;
        }

        #region IEquatable<NoteType> Members

        /// <summary>
        /// Equals method to compare NoteType
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public new bool Equals(NoteType other)
        {
            // Hides the base Equals with "new" and hands the comparison to DescriptionBase, so a
            // NoteType compares by whatever rule that base class applies.
            return base.Equals(other);
        }

        #endregion
    }
}
