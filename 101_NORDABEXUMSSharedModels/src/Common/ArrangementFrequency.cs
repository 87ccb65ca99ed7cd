/*
 * Model for an arrangement frequency. Its ID is stored in ModelID and exposed as
 * ArrangementFrequencyID, and NoOfDays is a serialized integer. Four operators compare an instance
 * with an ArrangementFrequencyType by casting the type value to int and checking it against the
 * ID. The reversed-operand operators only swap their arguments and call the first pair, so both
 * operand orders give the same answer.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public class ArrangementFrequency : DescriptionBase
    {
        public ArrangementFrequency()
        {

        }

        [DataMember]
        public virtual int ArrangementFrequencyID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int NoOfDays { get; set; }

        public static bool operator ==(ArrangementFrequency p1, ArrangementFrequencyType p2)
        {
            if (p1 == null)
            {
                return false;
            }

            // Example: an instance with ID 4 equals a type value whose integer value is 4, and
            // does not equal one whose value is 5.
            return p1.ArrangementFrequencyID == (int)p2;
        }

        /// <summary>
        /// A null instance returns true here, since it never equals any type value.
        /// </summary>
        public static bool operator !=(ArrangementFrequency p1, ArrangementFrequencyType p2)
        {
            if (p1 == null)
            {
                return true;
            }

            return p1.ArrangementFrequencyID != (int)p2;
        }

        public static bool operator ==(ArrangementFrequencyType p1, ArrangementFrequency p2)
        {
            return p2 == p1;
        }

        public static bool operator !=(ArrangementFrequencyType p1, ArrangementFrequency p2)
        {
            return p2 != p1;
        }

        /// <summary>
        /// C# expects a class that defines == and != to also override Equals and GetHashCode. Both
        /// of these only defer to the base class, so comparing two instances never uses the
        /// ID-to-type test above.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
