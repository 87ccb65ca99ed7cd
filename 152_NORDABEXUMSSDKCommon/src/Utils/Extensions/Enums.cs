using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Provides some utility extensions to enums.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Converts the passed numeric value to the specified enum constant.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static T ToEnum<T>(this int Value) where T : struct, IConvertible
        {
            // The struct and IConvertible constraints still admit int and other non-enum types, so
            // the check happens at run time.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(T).FullName));
            }

            // A number with no named constant still converts; it is not checked against the
            // defined values.
            try
            {
                return (T)Enum.ToObject(typeof(T), Value);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Converts the passed numeric value to the specified enum constant.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static T ToEnum<T>(this short Value) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(T).FullName));
            }

            try
            {
                return (T)Enum.ToObject(typeof(T), Value);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Converts the passed numeric value to the specified enum constant.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static T ToEnum<T>(this byte Value) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(T).FullName));
            }

            try
            {
                return (T)Enum.ToObject(typeof(T), Value);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Converts one enum type to another.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="U"></typeparam>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static T ChangeEnum<T, U>(this U Value)
            where T : struct, IConvertible
            where U : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(T).FullName));
            }
            if (!typeof(U).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(U).FullName));
            }

            // Maps by numeric value, not by name. A U value outside the Int32 range throws
            // OverflowException.
            return Convert.ToInt32(Value).ToEnum<T>();
        }

        /// <summary>
        /// Gets all pairs of values and descriptions for the specified enum type.
        /// Uses the <see cref="DescriptionAttribute"/> attribute if present, otherwise the ToString value.
        /// <example>
        /// <code>
        /// var items = Enums.ToList&lt;ExampleEnum>();
        /// </code>
        /// </example>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IList<KeyValuePair<T, string>> ToList<T>()
            where T : struct
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(T).FullName));
            }

            // Order follows Enum.GetValues, which sorts by unsigned value, not by declaration
            // order.
            return (from object item in Enum.GetValues(typeof(T))
                    select new KeyValuePair<T, string>((T)item, ((T)item).GetDescription())).ToList();
        }

        /// <summary>
        /// Gets the Description attribute or ToString() value of the Enum.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription<T>(this T value) where T : struct
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(T).FullName));
            }

            // Only a DescriptionAttribute on the constant's own field counts; otherwise the
            // constant's name is returned.
            var field = typeof(T).GetField(value.ToString());
            return field != null && Attribute.IsDefined(field, typeof(DescriptionAttribute), false)
                       ? ((DescriptionAttribute)field.GetCustomAttributes(
                           typeof(DescriptionAttribute), false)[0]).Description
                       : value.ToString();
        }

        /// <summary>
        /// Check to see if a flags enumeration has a specific flag set.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Value"></param>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public static bool HasFlag<T>(this T Value, T Flag) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an Enum type.", typeof(T).FullName));
            }

            // Value 5 and Flag 4 give 5 & 4 = 4, so the result is true. A zero Flag always gives
            // true.
            int flag = Convert.ToInt32(Flag);

            return (Convert.ToInt32(Value) & flag) == flag;
        }
    }
}
