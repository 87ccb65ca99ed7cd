using System;

namespace Soltera.Data
{
    /// <summary>
    /// A value class for amounts.
    /// </summary>
    public class SolteraAmount : SolteraValue<double>
    {
        /// <summary>
        /// Amount if the data was not set.
        /// </summary>
        private const double AMOUNT_NOT_SET = double.MinValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="d"></param>
        public SolteraAmount(double d) : base(d)
        {
        }

        #region SolteraValue Implementation
        
        /// <summary>
        /// double.MinValue marks "not set", so that exact amount can never count as a set value.
        /// </summary>
        public override bool IsNull()
        {
            return t.Equals(AMOUNT_NOT_SET);
        }

        /// <summary>
        /// The amount goes to the gateway as it reads it back, with '.' as the decimal separator
        /// whatever the user's regional settings.
        /// </summary>
        public override string ToString()
        {
            return IsNull() ? base.ToString() : t.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
