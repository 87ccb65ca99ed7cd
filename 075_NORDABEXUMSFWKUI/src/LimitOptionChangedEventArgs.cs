/*
 * Carries a limit-option change kind with an untyped value; the constructor sets both once, and
 * read-only properties expose them.
 */
using System;

namespace NORDABEX.UMS.FWK.UI
{
    public class LimitOptionChangedEventArgs
    {
        private LimitOptionChangeType enmLimitOptionType;
        private object objValue;

        public LimitOptionChangedEventArgs(LimitOptionChangeType type
            , object value)
        {
            objValue = value;

            enmLimitOptionType = type;
        }

        public LimitOptionChangeType Type
        {
            get { return enmLimitOptionType; }
        }

        /// <summary>
        /// Typed as object, so callers must cast it themselves.
        /// </summary>
        public object Value
        {
            get { return objValue; }
        }
    }
}
