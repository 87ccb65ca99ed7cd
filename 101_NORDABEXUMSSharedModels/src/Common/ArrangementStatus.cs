/*
 * Model for an arrangement status. Its ID is stored in ModelID and exposed as ArrangementStatusID.
 * The operators compare an instance with an ArrangementStatusType by casting the type value to int
 * and checking it against that ID. The reversed-operand pair swaps its arguments and calls the
 * first pair, so both operand orders agree.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public class ArrangementStatus : DescriptionBase
    {
        public ArrangementStatus()
        {

        }

        [DataMember]
        public virtual int ArrangementStatusID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        public static bool operator ==(ArrangementStatus p1, ArrangementStatusType p2)
        {
            // A null instance never equals any status type.
            if (p1 == null)
            {
                return false;
            }

            // Example: ID 2 equals a status type whose integer value is 2.
            return p1.ArrangementStatusID == (int)p2;
        }

        /// <summary>
        /// A null instance returns true here, since it never equals any status type.
        /// </summary>
        public static bool operator !=(ArrangementStatus p1, ArrangementStatusType p2)
        {
            if (p1 == null)
            {
                return true;
            }

            return p1.ArrangementStatusID != (int)p2;
        }

        public static bool operator ==(ArrangementStatusType p1, ArrangementStatus p2)
        {
            return p2 == p1;
        }

        public static bool operator !=(ArrangementStatusType p1, ArrangementStatus p2)
        {
            return p2 != p1;
        }

        /// <summary>
        /// These override Equals and GetHashCode only to defer to the base class. Comparing two
        /// instances does not go through the ID-to-type operators.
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
