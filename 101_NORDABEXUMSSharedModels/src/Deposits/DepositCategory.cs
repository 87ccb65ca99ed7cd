using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents Deposit Category entity in the model
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositCategory : DescriptionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DepositCategory"/> class.
        /// </summary>
        public DepositCategory()
            : base()
        {
            // Every new instance starts with this deposit type identifier, so a DepositCode that
            // has no category assigned still reports one.
            this.DepositTypeID = 3;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the deposit type identifier.
        /// </summary>
        /// <value>
        /// The deposit type identifier.
        /// </value>
        [DataMember]
        public virtual int DepositTypeID
        {
            get
            {
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }
        #endregion

        /// <summary>
        /// Assists with the comparing of the Deposit type Id
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator ==(DepositCategory p1, DepositType p2)
        {
            // A null model never equals any DepositType value. The cast to Object avoids recursing
            // into this operator.
            if ((Object)p1 == null)
            {
                return false;
            }
            // The enum is compared by its integer value, so the enum numbering must match the
            // stored identifiers.
            return (p1.DepositTypeID == (int)p2);
        }

        /// <summary>
        /// Assists with the comparing of the Deposit type Id
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator !=(DepositCategory p1, DepositType p2)
        {
            if ((Object)p1 == null)
            {
                return true;
            }
            return (p1.DepositTypeID != (int)p2);
        }

        /// <summary>
        /// Assists with the comparing of the Deposit type Id
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator ==(DepositType p1, DepositCategory p2)
        {
            // The reversed operand order delegates to the overload above.
            return (p2 == p1);
        }

        /// <summary>
        /// Assists with the comparing of the Deposit type Id
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator !=(DepositType p1, DepositCategory p2)
        {
            return (p2 != p1);
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Equals and GetHashCode are overridden only to go with the custom operators, and both
            // defer to the base class.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
