/*
 * Models a true-up rate option that starts at TrueUpRateType.None and compares against
 * TrueUpRateType with == and !=, option first; equality and hashing defer to the base class.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates {
    [Serializable]
    [DataContract]
    public class TrueUpRateOption : DescriptionBase {
        public TrueUpRateOption() {
            TrueUpRateTypeID = (int) TrueUpRateType.None;
        }

        [DataMember]
        public int TrueUpRateTypeID {
            get => ModelID;
            set => ModelID = value;
        }

        public static bool operator ==(TrueUpRateOption tupf1, TrueUpRateType tufType2) {
            if (ReferenceEquals(tupf1, null))
                return false;
            return tupf1.TrueUpRateTypeID == (int) tufType2;
        }

        public static bool operator !=(TrueUpRateOption tupf1, TrueUpRateType tufType2) {
            // Built as the negation of ==, so a null option gives true here because == gives false
            // for it.
            return !(tupf1 == tufType2);
        }

        public override bool Equals(object obj) {
            return base.Equals(obj);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
