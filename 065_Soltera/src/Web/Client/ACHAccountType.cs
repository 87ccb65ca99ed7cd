/*
 * Defines the two ACH account types as shared instances of a closed enumeration. When turned into
 * a query fragment, each writes its value under the Request.ACH_ACCOUNT_TYPE key.
 */
using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
    public class ACHAccountType : SolteraEnumeration
    {
        public static ACHAccountType CHECKING = new ACHAccountType("CHECKING");
        public static ACHAccountType SAVINGS = new ACHAccountType("SAVINGS");

        private ACHAccountType(string value) : base(value)
        {
        }

        #region SolteraEnumeration implementation

        protected override string Key
        {
            get
            {
                return Request.ACH_ACCOUNT_TYPE;
            }
        }

        /// <summary>
        /// Matches by exact, case-sensitive comparison, so "checking" gives null. Null, empty or
        /// unknown input also gives null. A match returns the shared static instance, not a new
        /// object.
        /// </summary>
        public static ACHAccountType Lookup(string value)
        {
            ACHAccountType type = null;
            if (!string.IsNullOrEmpty(value))
            {
                if (ACHAccountType.CHECKING.Value.Equals(value))
                {
                    type = ACHAccountType.CHECKING;
                }
                else if (ACHAccountType.SAVINGS.Value.Equals(value))
                {
                    type = ACHAccountType.SAVINGS;
                }
            }
            return type;
        }
        #endregion
    }
}
