using System;

namespace Soltera.Data
{
    /// <summary>
    /// A date value class.
    /// </summary>
    public class SolteraDate : SolteraValue<DateTime>
    {
        /// <summary>
        /// Date value if value was not set
        /// </summary>
        private static DateTime NOT_SET = DateTime.MinValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dt"></param>
        public SolteraDate(DateTime dt) : base(dt)
        {
        }

        #region SolteraValue Implementation

        public override bool IsNull()
        {
            // DateTime.MinValue marks "not set". DateTime.Equals compares ticks only, so
            // DateTimeKind does not matter here.
            return t.Equals(NOT_SET);
        }

        #endregion
    }
}
