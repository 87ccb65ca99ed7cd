/*
 * Data contract for a tag under an EndorsementType, keeping a stored text and a separate display
 * text, with its ID mapped onto the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
	public class EndorsementTag : ModelBase
    {
        #region Private Member Variables
        private string strEndorsementTagText;
        private string strEndorsementTagDisplayText;
        #endregion
        
        #region Public Properties
        [DataMember]
        public virtual int EndorsementTagID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string EndorsementTagText
        {
            get { return strEndorsementTagText; }
            set { strEndorsementTagText = value; }
        }

        /// <summary>
        /// The display text is independent of EndorsementTagText; neither setter copies one into
        /// the other, so each must be filled in on its own.
        /// </summary>
        [DataMember]
        public virtual string EndorsementTagDisplayText
        {
            get { return strEndorsementTagDisplayText; }
            set { strEndorsementTagDisplayText = value; }
        }

        [DataMember]
        public virtual EndorsementType EndorsementType { get; set; }
        #endregion   
    }
}
