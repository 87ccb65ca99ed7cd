using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents Deposit entity in the model
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositInterestApplication : DescriptionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DepositInterestApplication"/> class.
        /// </summary>
        public DepositInterestApplication()
            : base()
        {
            // Every new instance starts with this interest application identifier, so a
            // DepositCode with no assigned application still reports a value.
            this.InterestApplicationID = 1;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the Interest Application identifier.
        /// </summary>
        /// <value>
        /// The Interest Application identifier.
        /// </value>
        [DataMember]
        public virtual int InterestApplicationID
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
        /// Assists with the comparing of the Deposit Interest Application type model.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator ==(DepositInterestApplication p1, InterestApplication p2)
        {
            // A null model never equals any InterestApplication value. The cast to Object keeps
            // this check from calling the overloaded operator again.
            if ((Object)p1 == null)
            {
                return false;
            }
            // The enum is compared by its integer value against the identifier, so enum members
            // must keep the same numbers as the stored identifiers.
            return (p1.InterestApplicationID == (int)p2);
        }

        /// <summary>
        /// Assists with the comparing of the Deposit Interest Application type model.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator !=(DepositInterestApplication p1, InterestApplication p2)
        {
            if ((Object)p1 == null)
            {
                return true;
            }
            return (p1.InterestApplicationID != (int)p2);
        }

        /// <summary>
        /// Assists with the comparing of the Deposit Interest Application type model.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator ==(InterestApplication p1, DepositInterestApplication p2)
        {
            // The reversed operand order delegates to the overload above, so both orders compare
            // the same way.
            return (p2 == p1);
        }

        /// <summary>
        /// Assists with the comparing of the Deposit Interest Application type model.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        public static Boolean operator !=(InterestApplication p1, DepositInterestApplication p2)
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
            // Equals and GetHashCode are overridden only to go with the custom operators. Both
            // defer to the base class, which is unaffected by the enum comparisons.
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
