using System;
using System.ComponentModel;

namespace Soltera.Utilities
{
    /// <summary>
    /// Utilities that deal primarily with objects; that is, instantiating classes, 
    /// loading and verifying application configurations, and other object-related
    /// utilities.
    /// </summary>
    /// <created>2/11/2010</created>
    public static class ObjectHelper
    {
        #region Check Methods

        /// <summary>
        /// Checks the specificed object for null values.  A variety of frameworks are
        /// based on the use of null values for argument exceptions.  Rather than write
        /// these checks by hand throughout the code, they are centralized here, and they
        /// provide backward compatibility with different frameworks.
        /// </summary>
        /// <param name="parm"></param>
        public static void CheckNull(object parm)
        {
            CheckNull(parm, null);
        }

        /// <summary>
        /// Checks to see if the given argument is null, raising an exception of
        /// the specified type if it is.
        /// </summary>
        /// <param name="parm"></param>
        /// <param name="parmName"></param>
        public static void CheckNull(object parm, string parmName)
        {
            if (parm == null)
            {
                throw new ArgumentNullException(parmName);
            }
        }

        /// <summary>
        /// Checks to see if the given argument is null, raising an exception of
        /// the specified type if it is.
        /// </summary>
        /// <param name="parm"></param>
        /// <param name="parmName"></param>
        public static void CheckNull(object parm, string parmName, string errorMessage)
        {
            if (parm == null)
            {
                throw new ArgumentNullException(parmName, errorMessage);
            }
        }

        /// <summary>
        /// Attempt to convert the given string into an object of the given type.
        /// This method will raise an exception should the conversion fail, so it should
        /// be used after other application data validation has completed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T ConvertFromString<T>(string value)
        {
            // A failed conversion returns default(T); the conversion exception is swallowed in
            // TryConvertFromString.
            return (T)ConvertFromString(typeof(T), value, default(T));
        }

        /// <summary>
        /// Attempt to convert the given string into an object of the given type.  Should
        /// conversion fail, the given value will be returned instead.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static T ConvertFromString<T>(string value, T defaultValue)
        {
            return (T)ConvertFromString(typeof(T), value, defaultValue);
        }

        /// <summary>
        /// Attempts to convert the specified value to the given type.  Should conversion
        /// fail, the specified default value is returned instead.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static object ConvertFromString(Type type, string value, object defaultValue)
        {
            object newValue;
            // Any failure, including null input for a value type, falls back to defaultValue.
            if (!TryConvertFromString(type, value, out newValue))
            {
                newValue = defaultValue;
            }
            return newValue;
        }

        /// <summary>
        /// Attempts to convert the given string to object of the given type.  Should
        /// conversion fail, false is returned, else true.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static bool TryConvertFromString<T>(string value, out T returnValue)
        {
            object returnValueObj;
            if (TryConvertFromString(typeof(T), value, out returnValueObj))
            {
                returnValue = (T)returnValueObj;
                return true;
            }
            returnValue = default(T);
            return false;
        }

        public static bool TryConvertFromString(Type type, string value, out object returnValue)
        {
            // Only a null type throws; every other problem makes the method return false.
            CheckNull(type, "type");
            bool returnResult = true;
            object tempReturnValue = null;
            try
            {
                // Null converts only to reference types. Nullable<T> is a value type, so null to
                // int? returns false.
                if (value == null)
                {
                    if (type.IsValueType)
                    {
                        returnResult = false;
                    }
                }
                else if (type.IsAssignableFrom(value.GetType()))
                {
                    tempReturnValue = value;
                }
                else
                {
                    // The type converter is tried first; Enum.Parse runs only when that converter
                    // cannot read strings. If neither branch applies, a value type reports failure
                    // and a reference type reports success with a null value.
                    TypeConverter converter = TypeDescriptor.GetConverter(type);
                    if (converter.CanConvertFrom(typeof(string)))
                    {
                        tempReturnValue = converter.ConvertFromString(value);
                    }
                    else if (type.IsEnum)
                    {
                        // because lack of symmetry between the string and enum conversions.
                        tempReturnValue = Enum.Parse(type, value);
                    }
                    else if (type.IsValueType)
                    {
                        returnResult = false;
                    }
                }
            }      
            catch
            {
                // Any exception from a converter or from Enum.Parse becomes false.
                returnResult = false;
            }

            // On failure the out value is always null, whatever was produced before the error.
            returnValue = returnResult ? tempReturnValue : null;
            return returnResult;
        }

        /// <summary>
        /// Determines whether the specified value is nullable and raises an
        /// exception if not.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parm"></param>
        public static void CheckNullable<T>(T? parm) where T : struct
        {
            CheckNullable(parm, null);
        }

        /// <summary>
        /// Checks the specified parameter and raises the specific exception 
        /// with the given data if it is null.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parm"></param>
        /// <param name="parmName"></param>
        public static void CheckNullable<T>(T? parm, string parmName) where T : struct
        {
            // Raises ArgumentNullException only for an empty nullable; parmName may be null.
            if (!parm.HasValue)
            {
                throw new ArgumentNullException(parmName);
            }
        }
        #endregion

        /// <summary>
        /// Removes all event subscribers from the specified event handler.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="eventHandler"></param>
        public static void RemoveEventSubscribers<T>(ref EventHandler<T> eventHandler) where T : EventArgs
        {
            // A null handler returns at once, since it has no invocation list.
            if (eventHandler == null) return;
            Delegate[] delegates = eventHandler.GetInvocationList();
            EventHandler<T>[] handlers = new EventHandler<T>[delegates.Length];
            Array.Copy(delegates, handlers, handlers.Length);
            if (handlers.Length > 0)
            {
                foreach (EventHandler<T> handler in handlers)
                {
                    eventHandler -= handler;
                }
            }
        }
        #region New converter methods

        /// <summary>
        /// Throws NotSupportedException when conversion fails, unlike the overload that takes a
        /// default.
        /// </summary>
        public static T ConvertTo<T>(object value)
        {
            return (T)ConvertTo(typeof(T), value);
        }

        public static bool TryConvertTo<T>(object value, out T returnValue)
        {
            object returnValueObj;
            if (TryConvertTo(typeof(T), value, out returnValueObj))
            {
                returnValue = (T)returnValueObj;
                return true;
            }
            returnValue = default(T);
            return false;
        }

        public static T ConvertTo<T>(object value, T defaultValue)
        {
            // Any failure, including null input for a value type, returns defaultValue.
            return (T)ConvertTo(typeof(T), value, defaultValue);
        }

        public static object ConvertTo(Type targetType, object value, object defaultValue)
        {
            object returnValue;
            if (!TryConvertTo(targetType, value, out returnValue))
            {
                returnValue = defaultValue;
            }
            return returnValue;
        }

        public static object ConvertTo(Type targetType, object value)
        {
            // Strategies are tried in order, and the first that applies wins: direct assignment,
            // then the source type's converter, then the target's converter, then the Nullable
            // underlying type, then Convert.ChangeType for IConvertible values.
            CheckNull(targetType, "targetType");
            object instance = null;
            try
            {
                if (value == null)
                {
                    if (targetType.IsValueType)
                    {
                        // Null to any value type, Nullable<T> included, throws.
                        throw new NotSupportedException(
                            string.Format("Cannot convert from null to {0}", targetType.FullName));
                    }
                }
                else
                {
                    if (targetType.IsAssignableFrom(value.GetType()))
                    {
                        instance = value;
                    }
                    else
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
                        if (converter.CanConvertTo(targetType))
                        {
                            instance = converter.ConvertTo(null, null, value, targetType);
                        }
                        else
                        {
                            converter = TypeDescriptor.GetConverter(targetType);
                            if (converter.CanConvertFrom(value.GetType()))
                            {
                                instance = converter.ConvertFrom(value);
                            }
                            else if (Nullable.GetUnderlyingType(targetType) != null)
                            {
                                // Retries against the underlying type; the result is boxed and so
                                // fits the nullable target.
                                instance = ConvertTo(Nullable.GetUnderlyingType(targetType), value);
                            }
                            else if (value is IConvertible)
                            {
                                instance = Convert.ChangeType(value, targetType);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as NotSupportedException that keeps the original as
                // its inner exception.
                throw new NotSupportedException(
                    string.Format("Cannot convert from {0} to {1}",
                                  (value == null) ? "null" : value.GetType().FullName, 
                                  targetType.FullName),
                    ex);
            }
            // If no strategy applies, null is returned without an error.
            return instance;
        }

        public static bool TryConvertTo(Type targetType, object value, out object returnValue)
        {
            // Same strategy order as ConvertTo, but failure returns false instead of throwing.
            CheckNull(targetType, "targetType");
            bool returnResult = true;
            object tempReturnValue = null;
            try
            {
                if (value == null)
                {
                    if (targetType.IsValueType)
                    {
                        returnResult = false;
                    }
                }
                else
                {
                    if (targetType.IsAssignableFrom(value.GetType()))
                    {
                        tempReturnValue = value;
                    }
                    else
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
                        if (converter.CanConvertTo(targetType))
                        {
                            tempReturnValue = converter.ConvertTo(null, null, value, targetType);
                        }
                        else
                        {
                            converter = TypeDescriptor.GetConverter(targetType);
                            if (converter.CanConvertFrom(value.GetType()))
                            {
                                tempReturnValue = converter.ConvertFrom(value);
                            }
                            else if (Nullable.GetUnderlyingType(targetType) != null)
                            {
                                // The recursive call's result replaces returnResult, so a failed
                                // inner conversion reports false.
                                returnResult = TryConvertTo(Nullable.GetUnderlyingType(targetType), value, out tempReturnValue);
                            }
                            else if (value is IConvertible)
                            {
                                tempReturnValue = Convert.ChangeType(value, targetType);
                            }
                            else if (targetType.IsValueType)
                            {
                                returnResult = false;
                            }
                        }
                    }
                }
            }
            catch
            {
                returnResult = false;
            }
            // On failure the out value is always null.
            returnValue = returnResult ? tempReturnValue : null;
            return returnResult;
        }
        #endregion
    }
}
