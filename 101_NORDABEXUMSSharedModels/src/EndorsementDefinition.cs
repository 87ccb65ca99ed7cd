/*
 * Data contract for a named endorsement with its full text, the EndorsementType it belongs to, and
 * the last change time and user; CommunityEndorsement and CompanyEndorsement refer to it.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class EndorsementDefinition : ModelBase
    {
        #region Private Member Variables
        private string strEndorsementDefinitionName;
        private string strEndorsementDefinitionText;
        #endregion

        #region Public Properties
        /// <summary>
        /// EndorsementDefinitionID reads and writes the inherited ModelID.
        /// </summary>
        [DataMember]
        public virtual int EndorsementDefinitionID {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string EndorsementDefinitionName {
            get { return strEndorsementDefinitionName; }
            set { strEndorsementDefinitionName = value; }
        }

        [DataMember]
        public virtual string EndorsementDefinitionText {
            get { return strEndorsementDefinitionText; }
            set { strEndorsementDefinitionText = value; }
        }

        [DataMember]
        public virtual EndorsementType EndorsementType { get; set; }

        /// <summary>
        /// DateAltered is a non-nullable DateTime, so an instance never given a value reports
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }
        #endregion 
    }
}
