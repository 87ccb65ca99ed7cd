/*
 * Serializable disposition record whose description, ID storage and base equality come from
 * DescriptionBase. It adds an enum view of its ID, a ToString that returns the description, and a
 * typed Equals.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Disposition : DescriptionBase, IEquatable<Disposition>
    {
        [DataMember]
        public virtual int DispositionID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// The cast accepts any int, so an ID with no matching DispositionType member yields an
        /// unnamed enum value rather than an error.
        /// </summary>
        public virtual DispositionType DispositionType
        {
            //Hack to convert to the proper type.
            get { return (DispositionType)DispositionID; }
        }

        public override string ToString()
        {
            return Description;
        }

        public virtual bool Equals(Disposition other)
        {
            // Delegates to the base class's comparison, so equality follows whatever rule it
            // defines.
            return base.Equals(other);
        }
    }
}
