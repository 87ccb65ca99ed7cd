/*
 * Represents a challenge answer with an ID, answer text and a system flag, and lets code compare
 * it directly against SystemChallengeAnswerType values by ID. Enum comparisons work in either
 * order: the reversed operators forward to the answer-first ones, so null handling is the same
 * both ways. Equality between two answers looks only at ID and IsSystem, ignoring the Answer text.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using Common;

    [Serializable]
    [DataContract]
    public class ChallengeAnswer : ModelBase
    {
        [DataMember]
        public int ID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Answer { get; set; }

        [DataMember]
        public bool IsSystem { get; set; }

        /// <summary>
        /// Matches when the answer's ID equals the enum value's integer; for example, an answer
        /// with ID 3 matches a member whose value is 3. The cast to object makes the null test a
        /// plain reference check, and a null answer never matches.
        /// </summary>
        public static bool operator ==(ChallengeAnswer p1, SystemChallengeAnswerType p2)
        {
            if ((object)p1 == null)
                return false;
            return (p1.ID == (int)p2);
        }

        /// <summary>
        /// A null answer yields true here, since it never equals any type.
        /// </summary>
        public static bool operator !=(ChallengeAnswer p1, SystemChallengeAnswerType p2)
        {
            if ((object)p1 == null)
                return true;
            return (!(p1.ID == (int)p2));
        }

        /// <summary>
        /// Swaps the operands and reuses the answer-first operator, so a null answer again yields
        /// false.
        /// </summary>
        public static bool operator ==(SystemChallengeAnswerType p1, ChallengeAnswer p2)
        {
            return (p2 == p1);
        }

        public static bool operator !=(SystemChallengeAnswerType p1, ChallengeAnswer p2)
        {
            return (p2 != p1);
        }

        /// <summary>
        /// Two answers with equal ID and IsSystem are equal even if their Answer text differs;
        /// anything that is not a ChallengeAnswer falls back to the inherited Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ChallengeAnswer)
            {
                var tmp = obj as ChallengeAnswer;
                return (object)tmp != null && (tmp.ID == ID && tmp.IsSystem == IsSystem);
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashing is left to the base class and does not use ID or IsSystem.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
