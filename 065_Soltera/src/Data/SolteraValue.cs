namespace Soltera.Data
{
    /// <summary>
    /// Abstract class for Soltera data values.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class SolteraValue<T>
    {
        /// <summary>
        /// Subclasses compare this field against their own sentinel to decide IsNull.
        /// </summary>
        protected T t;

        /// <summary>
        /// Determines if this value is null.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsNull();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="t"></param>
        public SolteraValue(T t)
        {
            this.t = t;
        }

        /// <summary>
        /// Provides the string reoresentation of this value.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An unset value prints "null" rather than its sentinel; an unset amount gives "null",
            // not the text of double.MinValue.
            if (!IsNull())
            {
                return t.ToString();
            }
            else
            {
                return "null";
            }
        }

        /// <summary>
        /// The value of this string.
        /// </summary>
        public T Value
        {
            get { return t; }
        }

        /// <summary>
        /// Determines if the given instance is null.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNull(SolteraValue<T> value)
        {
            // A null reference and an unset sentinel are treated alike.
            if (value == null || value.IsNull())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
