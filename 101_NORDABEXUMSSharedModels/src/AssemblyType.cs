/*
 * Describes an assembly type. The ID is kept in the inherited ModelID, the text comes from
 * DescriptionBase's Description, and ToString shows that description.
 */
using System.Runtime.Serialization;
using System;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class AssemblyType : DescriptionBase, IEquatable<AssemblyType>
    {
        #region Public Properties

        [DataMember]
        public virtual int AssemblyTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        #endregion Public Properties

        #region Public Methods
        
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Typed equality defers to the base Equals, so it follows whatever identity rule the base
        /// classes define.
        /// </summary>
        public virtual bool Equals(AssemblyType other)
        {
            return base.Equals(other);
        }

        #endregion Public Methods
    }
}
