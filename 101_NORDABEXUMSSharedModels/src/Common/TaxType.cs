/*
 * Lets a TaxType be compared with a TaxKind enum value by TaxTypeID, in either operand order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;
using System;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class TaxType : DescriptionBase
    {
        [DataMember]
        public virtual int TaxTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        #region Operators
        /// <summary>
        /// Equal when TaxTypeID matches the kind's integer value; for example, TaxTypeID 3 equals a
        /// kind valued 3. A null TaxType is never equal. The (object) cast makes the null test a
        /// reference check.
        /// </summary>
        public static bool operator ==(TaxType p1, TaxKind p2)
        {
            if ((object)p1 == null)
            {
                return false;
            }

            return (p1.TaxTypeID == (int)p2);
        }

        /// <summary>
        /// For null, == returns false and != returns true.
        /// </summary>
        public static bool operator !=(TaxType p1, TaxKind p2)
        {
            if ((object)p1 == null)
            {
                return true;
            }

            return !(p1.TaxTypeID == (int)p2);
        }

        /// <summary>
        /// These reversed forms call the operators above, so a null TaxType gives the same answer
        /// on either side.
        /// </summary>
        public static bool operator ==(TaxKind p1, TaxType p2)
        {
            return (p2 == p1);
        }

        public static bool operator !=(TaxKind p1, TaxType p2)
        {
            return (p2 != p1);
        }

        /// <summary>
        /// Equals and GetHashCode only defer to the base, so comparing two TaxType objects is
        /// unchanged by the TaxKind operators.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        #endregion
    }
}
