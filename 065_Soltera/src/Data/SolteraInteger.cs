using System;

namespace Soltera.Data
{
    /// <summary>
    /// An integer value.
    /// </summary>
    public class SolteraInteger : SolteraValue<int>
    {
        private const int NOT_SET = int.MinValue;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="i">the integer value</param>
        public SolteraInteger(int i) : base(i)
        {
        }

        #region SolteraValue Implementation

        /// <summary>
        /// int.MinValue marks "not set", so that exact number can never count as a set value.
        /// </summary>
        public override bool IsNull()
        {
            return t.Equals(NOT_SET);
        }

        #endregion
    }
}
