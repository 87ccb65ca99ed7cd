/*
 * Serializable description model for a true-up bill option whose ID is the inherited ModelID,
 * defaulting to 1, with operators that compare an option against a TrueUpBillType value by its
 * integer.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class TrueUpBillOption : DescriptionBase
    {

        public TrueUpBillOption()
        {
            TrueBillTypeID = 1; //Default
        }

        [DataMember]
        public int TrueBillTypeID { get { return this.ModelID; } set { this.ModelID = value; } }

        /// <summary>
        /// A null option never equals any type, so null != anything is true; Equals is not involved
        /// in this comparison.
        /// </summary>
        public static bool operator == (TrueUpBillOption tu1, TrueUpBillType tu2)
        {

            if ((object)tu1 == null)
                return false;

            return (tu1.TrueBillTypeID == (int)tu2);
        }

        public static bool operator !=(TrueUpBillOption tu1, TrueUpBillType tu2)
        {
            return !(tu1 == tu2);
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
