/*
 * Models an average CCM option whose ID is compared directly against AverageCCMType values through
 * == and !=, in either operand order; the reversed forms just swap the operands.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates {
    [Serializable, DataContract]
    public class AverageCCM : DescriptionBase{
        [DataMember]
        public virtual int AverageCCMID {
            get { return base.ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// A null option equals no type; otherwise the ID is compared with the enum's integer, so
        /// an option with ID 2 equals whichever AverageCCMType member has value 2.
        /// </summary>
        public static bool operator ==(AverageCCM p1, AverageCCMType p2) {
            if (ReferenceEquals(p1, null))
                return false;
            return p1.AverageCCMID == (int)p2;
        }

        public static bool operator !=(AverageCCM p1, AverageCCMType p2) {
            // A null option is always unequal, since it never equals any type.
            if (ReferenceEquals(p1, null))
                return true;
            return p1.AverageCCMID != (int)p2;
        }

        public static bool operator ==(AverageCCMType p1, AverageCCM p2) {
            return p2 == p1;
        }

        public static bool operator !=(AverageCCMType p1, AverageCCM p2) {
            return p2 != p1;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override bool Equals(object obj) {
            return base.Equals(obj);
        }
    }
}
