using System;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.SDK.Common.Utils.Extensions {
    /// <summary>
    /// Contains common reflection extension methods.
    /// </summary>
    public static class ReflectionsEx {

        /// <summary>
        /// Copies all properties on a target type that also exist on the source type.  Only MATCHING properties are copied - any other properties
        /// are ignored.
        /// </summary>
        /// <param name="o">Source object to copy properties from.</param>
        /// <param name="Target">Target object to copy properties to.</param>
        /// <exception cref="ArgumentException">Target isn't of type "o's type"</exception>
        [System.Diagnostics.DebuggerStepThrough()]
        public static void CopyToEx(this Object o, Object Target) {
            // Target must be the source's exact type or derived from it. A null Target fails this
            // test and throws.
            if (!o.GetType().IsInstanceOfType(Target)) {
                // The parameter name passed is "TARGET", in upper case, not "Target".
                throw new ArgumentException("Target must be of type " + o.GetType().Name, "TARGET");
            }
            foreach (PropertyInfo Property in o.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(prop => (prop.CanRead && prop.CanWrite && prop.GetSetMethod(false) != null
                                && (!Attribute.IsDefined(prop, typeof(CopyToAttribute))
                                    || (Attribute.GetCustomAttribute(prop, typeof(CopyToAttribute)) as CopyToAttribute).Copy)))) {
                // if this is a ModelBase, we need to make a new copy of it (deep copy)
                if (Reflections.TypeIs(Property.PropertyType, typeof(ModelBase))) {
                    Object newValue = Property.GetValue(o, null);
                    if (newValue != null) {
                        // The new instance is created from the value's runtime type, so that
                        // type needs a public parameterless constructor.
                        Object cloned = Activator.CreateInstance(newValue.GetType());
                        CopyToEx(newValue, cloned);
                        Property.SetValue(Target, cloned, null);
                    } else {
                        Property.SetValue(Target, null, null);
                    }
                } else {
                    Property.SetValue(Target, Property.GetValue(o, null), null);
                }
            }
        }

        /// <summary>
        /// Returns a clone of the object.
        /// </summary>
        /// <typeparam name="T">Any type with a default constructor.</typeparam>
        /// <param name="o">Object to clone.</param>
        /// <returns>New instance of a type, with all equally-named properties set to their "o's" values.  No STATIC properties are cloned,
        /// nor are any READ-ONLY properties.  Only those properties that exist in both instances will be written to, and utilizes the CopyToAttribute
        /// to control what properties should or shouldn't be copied.</returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static T CloneEx<T>(this T o) where T : class, new() {
            T newValue = new T();
            // The copy uses the runtime type of o. If o is a subtype of T, the new T fails the
            // type check and CopyToEx throws ArgumentException.
            o.CopyToEx(newValue);
            return newValue;
        }
    }
}
