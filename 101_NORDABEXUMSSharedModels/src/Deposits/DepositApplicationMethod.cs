/*
 * Lets a deposit application method be compared directly with a DepositApplicationMethodType. The
 * type is cast to int and matched against DepositApplicationMethodID, the inherited ModelID. For
 * example, a method whose ID is 2 equals (DepositApplicationMethodType)2.
 */
using System;

using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class DepositApplicationMethod : DescriptionBase
    {
        #region Constructors

        public DepositApplicationMethod()
            : base()
        {

        }

        #endregion

        #region Properties

        [System.Runtime.Serialization.DataMember]
        public virtual int DepositApplicationMethodID
        {
            get
            {
                return base.ModelID;
            }

            set
            {
                this.ModelID = value;
            }
        }
        
        #endregion

        #region Member overrides / Operators

        public static bool operator ==(DepositApplicationMethod p1, DepositApplicationMethodType p2)
        {
            // A null method never equals a type, so == returns false instead of reading an ID from
            // null.
            if ((object)p1 == null)
            {
                return false;
            }

            return (p1.DepositApplicationMethodID == (int)p2);
        }

        /// <summary>
        /// A null left side gives true, since a null method never equals any type.
        /// </summary>
        public static bool operator !=(DepositApplicationMethod p1, DepositApplicationMethodType p2)
        {
            if ((object)p1 == null)
            {
                return true;
            }

            return !(p1.DepositApplicationMethodID == (int)p2);
        }

        public static bool operator ==(DepositApplicationMethodType p1, DepositApplicationMethod p2)
        {
            // The reversed operators forward to the method-first forms, so the null handling stays
            // in one place.
            return p2 == p1;
        }

        public static bool operator !=(DepositApplicationMethodType p1, DepositApplicationMethod p2)
        {
            return p2 != p1;
        }

        /// <summary>
        /// Equals and GetHashCode keep the base behavior, so the type comparison applies only
        /// through the operators, not through Equals or hashed collections.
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
