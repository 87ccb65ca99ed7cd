/*
 * Abstract base for code/description lookup entries: it adds Code, Description and IsActive to
 * ModelBase, exposes the ID to subclasses as CodeID, and formats itself as "code - description" in
 * ToString.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract()]
    [DebuggerDisplay("{CodeID} - {Code} - {Description}")]
    public abstract class CodeLibraryBase : ModelBase
    {
        #region Fields...

        private string strCode;
        private string strDescription;

        #endregion Fields...

        #region Properties...

        /// <summary>
        /// CodeID is protected but still a data member; DataContractSerializer includes non-public
        /// members marked this way.
        /// </summary>
        [DataMember()]
        protected virtual int CodeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual string Code
        {
            get { return this.strCode; }
            set { this.strCode = value; }
        }

        [DataMember()]
        public virtual string Description
        {
            get { return this.strDescription; }
            set { this.strDescription = value; }
        }

        [DataMember()]
        public virtual bool IsActive { get; set; }

        #endregion Properties...

        #region Methods...

        public override string ToString()
        {
            // A null part concatenates as empty, so Code "A1" with a null Description gives "A1 -
            // ".
            return this.Code + " - " + this.Description;
        }

        #endregion Methods...
    }
}
