/*
 * Serializable description model for a true-up final bill option whose ID is the inherited
 * ModelID, defaulting to 1, with operators that compare an option against a TrueUpFinalBillType
 * value by its integer.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class TrueUpFinalBillOption : DescriptionBase
    {
        public TrueUpFinalBillOption()
        {
            TrueUpFinalBillTypeID = 1; //Default
        }

        [DataMember]
        public int TrueUpFinalBillTypeID { get { return this.ModelID; } set { this.ModelID = value; } }

        /// <summary>
        /// Compares the ID with the enum's integer value, so ID 1 against a member whose value is 1
        /// gives true; a null option gives false.
        /// </summary>
        public static bool operator == (TrueUpFinalBillOption tupf1, TrueUpFinalBillType tufType2)
        {

            if ((object)tupf1 == null)
                return false;

            return (tupf1.TrueUpFinalBillTypeID == (int)tufType2);
        }

        public static bool operator !=(TrueUpFinalBillOption tupf1, TrueUpFinalBillType tufType2)
        {
            return !(tupf1 == tufType2);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
