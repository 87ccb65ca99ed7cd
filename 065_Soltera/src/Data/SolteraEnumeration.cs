using System;

namespace Soltera.Data
{
    /// <summary>
    /// An enumerated type for data elements that have a observed bounded
    /// set of values.
    /// </summary>
    public abstract class SolteraEnumeration
    {
        /// <summary>
        /// The key for this data element.
        /// </summary>
        protected abstract string Key { get; }
        /// <summary>
        /// The value for this element.
        /// </summary>
        private string value;
        /// <summary>
        /// The value
        /// </summary>
        public string Value
        {
            get { return value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">the value</param>
        protected SolteraEnumeration(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// Provide the string representation of this instance.
        /// </summary>
        /// <returns>the string</returns>
        /// <see cref="System.String"/>
        public override string ToString()
        {
            return value;
        }

        /// <summary>
        /// Convert this value into a query string usable in a Transaction request.
        /// </summary>
        /// <returns>the query string fragment</returns>
        public virtual string ToQueryString()
        {
            // Key and value are joined as they are: key "transaction_type" with value "SALE" gives
            // "transaction_type=SALE".
            return Key + "=" + value;
        }
    }
}
