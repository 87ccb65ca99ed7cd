/*
 * Data contract tying a company to an endorsement type and definition, plus the last change time
 * and user; it only stores values.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class CompanyEndorsement : ModelBase
    {
        #region Public Properties
        /// <summary>
        /// CompanyID reads and writes the inherited ModelID rather than a field of its own.
        /// </summary>
        [DataMember]
        public virtual int CompanyID {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// The type is held apart from the definition, and nothing here checks that
        /// EndorsementDefinition carries the same EndorsementType.
        /// </summary>
        [DataMember]
        public virtual EndorsementType EndorsementType { get; set; }

        [DataMember]
        public virtual EndorsementDefinition EndorsementDefinition { get; set; }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }
        #endregion
    }
}
