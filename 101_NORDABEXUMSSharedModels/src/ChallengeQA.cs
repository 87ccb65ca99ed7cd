/*
 * Pairs a challenge question with its answer held as raw bytes, rather than as the text used by
 * ChallengeAnswer.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class ChallengeQA : ModelBase
    {
        [DataMember]
        public ChallengeQuestion Question { get; set; }

        [DataMember]
        public byte[] Answer { get; set; }
    }
}
