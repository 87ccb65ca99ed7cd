/*
 * Describes a general-ledger account for a Company: number, description, active flag and audit
 * fields, with GLAccountID stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class GLAccount : ModelBase
    {
        #region Properties

        /// <summary>
        /// The new modifier marks this as hiding any inherited member of the same name, so callers
        /// holding a base-typed reference do not reach this property.
        /// </summary>
        [DataMember]
        new public int GLAccountID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        
        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public string GLAccountNo { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        #endregion Properties
    }
}   // end GLAccount
