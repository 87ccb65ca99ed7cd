using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold all info
    /// about the type of meter reads that
    /// can be performed
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReadType : CodeLibraryBase, IEquatable<ReadType>
    {
        #region Constructors
        /// <summary>
        /// Description used in ToString comes from CodeLibraryBase.
        /// </summary>
        public ReadType() { }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// Aliases CodeID from CodeLibraryBase.
        /// </summary>
        [DataMember]
        public virtual int ReadTypeID
        {
            get { return base.CodeID; }
            set { base.CodeID = value; }
        }

        /// <summary>
        /// Nullable, so null means "not set", which is distinct from false.
        /// </summary>
        [DataMember]
        public virtual bool? IsExport { get; set; }
        #endregion

        #region Overridden Methods
        public override string ToString()
        {
            return Description;
        }
        #endregion

        #region IEquatable implementation
        /// <summary>
        /// Equality is passed to the ModelBase implementation, so the rules for matching read types
        /// live there, not here.
        /// </summary>
        public virtual bool Equals(ReadType other)
        {
            return (base.Equals((ModelBase)other));
        }
        #endregion
    }
}
