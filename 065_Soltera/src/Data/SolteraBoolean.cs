using System;

namespace Soltera.Data
{
    /// <summary>
    /// A boolean value class.
    /// </summary>
    public class SolteraBoolean : SolteraValue<bool>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value"></param>
        public SolteraBoolean(bool value) : base(value)
        {
        }

        #region SolteraValue Implementation

        /// <summary>
        /// Boolean values are always non-null.
        /// </summary>
        /// <returns>false always</returns>
        public override bool IsNull()
        {
            // There is no sentinel for booleans; false counts as a set value just as true does.
            return false;
        }
        #endregion
    }
}
