/*
 * Describes one challenge question for a company: its text, its position in a sort order and an
 * optional linked ChallengeAnswer, with the ID stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ChallengeQuestion : ModelBase
    {
        [DataMember]
        public int ChallengeQuestionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string Question { get; set; }

        /// <summary>
        /// SortOrder is only stored here; nothing in this class orders questions by it.
        /// </summary>
        [DataMember]
        public int SortOrder { get; set; }

        [DataMember]
        public ChallengeAnswer Answer { get; set; }
    }
}
