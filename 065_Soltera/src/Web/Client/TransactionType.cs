/*
 * Defines the transaction types as shared instances of an internal closed enumeration. Each is
 * written under the literal key transaction_type when turned into a query fragment. Lookup turns a
 * received string back into one of these instances, or null.
 */
using System;

using Soltera.Data;
using System.Net;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Defines values for Transaction Type.
    /// </summary>
    internal class TransactionType : SolteraEnumeration
    {
        /// <summary>
        /// Authorization.
        /// </summary>
        public static TransactionType AUTHORIZATION = new TransactionType("AUTHORIZATION");
        /// <summary>
        /// Capture.
        /// </summary>
        public static TransactionType CAPTURE = new TransactionType("CAPTURE");
        /// <summary>
        /// Credit.
        /// </summary>
        public static TransactionType CREDIT = new TransactionType("CREDIT");
        /// <summary>
        /// Force.
        /// </summary>
        public static TransactionType FORCE = new TransactionType("FORCE");
        /// <summary>
        /// Sale
        /// </summary>
        public static TransactionType SALE = new TransactionType("SALE");
        /// <summary>
        /// Settle
        /// </summary>
        public static TransactionType SETTLE = new TransactionType("SETTLE-BATCH");
        /// <summary>
        /// Store.
        /// </summary>
        public static TransactionType STORE = new TransactionType("STORE");
        /// <summary>
        /// Refund.
        /// </summary>
        public static TransactionType REFUND = new TransactionType("REFUND");


        /// <summary>
        /// Private, so the eight static fields are the only instances and Lookup can hand back a
        /// shared reference.
        /// </summary>
        private TransactionType(string value)
            : base(value)
        {
        }

        #region SolteraEnumeration implementation

        protected override string Key
        {
            get
            {
                // Unlike the other enumerations here, which take their key from Request constants,
                // this key is a string literal.
                return "transaction_type";
            }
        }

        /// <summary>
        /// Exact, case-sensitive match. Null or empty input returns at once, and an unknown value
        /// falls through every branch and also returns null. The test order differs from the field
        /// order, but since all values are distinct, order does not change the result.
        /// </summary>
        public static TransactionType Lookup(string value)
        {
            TransactionType type = null;
            if (string.IsNullOrEmpty(value))
            {
                return type;
            }

            if (TransactionType.AUTHORIZATION.Value.Equals(value))
            {
                type = TransactionType.AUTHORIZATION;
            }
            else if (TransactionType.CAPTURE.Value.Equals(value))
            {
                type = TransactionType.CAPTURE;
            }
            else if (TransactionType.CREDIT.Value.Equals(value))
            {
                type = TransactionType.CREDIT;
            }
            else if (TransactionType.FORCE.Value.Equals(value))
            {
                type = TransactionType.FORCE;
            }
            else if (TransactionType.REFUND.Value.Equals(value))
            {
                type = TransactionType.REFUND;
            }
            else if (TransactionType.SALE.Value.Equals(value))
            {
                type = TransactionType.SALE;
            }
            else if (TransactionType.SETTLE.Value.Equals(value))
            {
                // SETTLE's value is "SETTLE-BATCH", so the string "SETTLE" alone matches nothing
                // and yields null.
                type = TransactionType.SETTLE;
            }
            else if (TransactionType.STORE.Value.Equals(value))
            {
                type = TransactionType.STORE;
            }

            return type;
        }
        #endregion
    }
}
