using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Reflections extension methods.
    /// </summary>
    public static class Reflections
    {
        /// <summary>
        /// Initialize the given <paramref name="o"/> with default values.
        /// </summary>
        [DebuggerStepThrough]
        public static void InitializeDefaultValues(this object o)
        {
            // Fails fast before GetType would throw a NullReferenceException.
            if (o == null) throw new ArgumentException("Object cannot be null", "o");
            Type ObjectType = o.GetType();
            // Only writable properties and fields that carry DefaultValueAttribute are touched,
            // including non-public ones; read-only properties are skipped.
            IEnumerable<PropertyInfo> Props = ObjectType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(delegate (PropertyInfo Prop) { return Prop.CanWrite && Attribute.IsDefined(Prop, typeof(DefaultValueAttribute)); });
            IEnumerable<FieldInfo> Fields = ObjectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(delegate (FieldInfo Field) { return Attribute.IsDefined(Field, typeof(DefaultValueAttribute)); });
            foreach (PropertyInfo Prop in Props)
            {
                DefaultValueAttribute DefaultValueAttr = Attribute.GetCustomAttribute(Prop, typeof(DefaultValueAttribute)) as DefaultValueAttribute;
                // The attribute value is assigned as stored with no conversion here; a value that
                // cannot be assigned to the member's type makes SetValue throw.
                Prop.SetValue(o, DefaultValueAttr.Value, null);
            }
            foreach (FieldInfo Field in Fields)
            {
                DefaultValueAttribute DefaultValueAttr = Attribute.GetCustomAttribute(Field, typeof(DefaultValueAttribute)) as DefaultValueAttribute;
                Field.SetValue(o, DefaultValueAttr.Value);
            }
        }

        /// <summary>
        /// Copy all the properties of o to the Target.
        /// </summary>
        [DebuggerStepThrough]
        public static void CopyTo(this object o, object Target)
        {
            // Target must be o's type or derived from it, so every property read from o also
            // exists on Target. A null Target fails this check.
            if (!(o.GetType().IsInstanceOfType(Target))) throw new ArgumentException("Target must be of type " + o.GetType().Name, "TARGET");
            List<PropertyInfo> Props = o.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(delegate(PropertyInfo prop)
            {
                // Only properties with a public setter qualify, although non-public properties are
                // enumerated; the getter may be non-public. A property without CopyToAttribute is
                // copied, [CopyTo(false)] excludes it, and [CopyTo] or [CopyTo(true)] keeps it.
                return prop.CanWrite && prop.GetSetMethod(false) != null && (!prop.IsDefined(typeof(CopyToAttribute)) || (prop.GetCustomAttribute(typeof(CopyToAttribute)) is CopyToAttribute && (prop.GetCustomAttribute(typeof(CopyToAttribute)) as CopyToAttribute).Copy == true));
            }).ToList();
            foreach (PropertyInfo Prop in Props)
            {
                // This is a shallow copy; reference-type values are shared between o and Target,
                // not cloned.
                Prop.SetValue(Target, Prop.GetValue(o, null), null);
            }
        }
        
        /// <summary>
        /// Parses a property expression in the form of was
        /// <code>(o=&gt;o.Data)</code> to return the equivalent property name.
        /// </summary>
        [DebuggerStepThrough]
        public static string GetPropertyName<T>(this Expression<Func<T>> PropertyExpression)
        {
            if (PropertyExpression == null) throw new ArgumentNullException("PropertyExpression");
            // Only a direct member access body is accepted, and only the last member is named: ()
            // => Data.Length returns "Length".
            MemberExpression MemberExp = PropertyExpression.Body as MemberExpression;
            if (MemberExp == null) throw new ArgumentException("Invalid Member Expression", "PropertyExpression");
            return MemberExp.Member.Name;
        }
        
        /// <summary>
        /// Names the property of <typeparamref name="T"/> that an expression in the form
        /// <code>(o=&gt;o.Data)</code> reads (a value-type property comes boxed in a Convert).
        /// </summary>
        [DebuggerStepThrough]
        public static string PropertyName<T>(Expression<Func<T, object>> PropertyExpression)
        {
            if (PropertyExpression == null) throw new ArgumentNullException("PropertyExpression");
            Expression Body = PropertyExpression.Body;
            if (Body.NodeType == ExpressionType.Convert) Body = ((UnaryExpression)Body).Operand;
            MemberExpression MemberExp = Body as MemberExpression;
            if (MemberExp == null) throw new ArgumentException("Invalid Member Expression", "PropertyExpression");
            return MemberExp.Member.Name;
        }

        /// <summary>
        /// Returns a property getter for the given <paramref name="propertyInfo"/>.
        /// </summary>
        [DebuggerStepThrough]
        public static Func<T, TResult> Getter<T, TResult>(this PropertyInfo propertyInfo)
        {
            var p = Expression.Parameter(typeof(T), "instance");
            // TypeAs yields null instead of throwing when the value is not a TResult, and boxes
            // value-type properties. TResult must be a reference or nullable type or building the
            // expression throws. Each call compiles a new delegate, so callers should cache the
            // result.
            // The instance is converted to the property's declaring type, so T may be object.
            return (Func<T, TResult>)Expression.Lambda(Expression.TypeAs(Expression.Property(Expression.Convert(p, propertyInfo.DeclaringType), propertyInfo), typeof(TResult)), p).Compile();
        }
        /// <summary>
        /// Returns a property getter for the given <paramref name="propertyInfo"/>.
        /// </summary>
        [DebuggerStepThrough]
        public static Func<T, object> Getter<T>(this PropertyInfo propertyInfo)
        {
            return propertyInfo.Getter<T, object>();
        }
        /// <summary>
        /// Returns a property getter for the given property.
        /// </summary>
        [DebuggerStepThrough]
        public static Func<object, TResult> PropertyGetter<TResult>(this object instance, string propertyName)
        {
            return instance.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance).Getter<object, TResult>();
        }
        
        /// <summary>
        /// Returns a property setter for the given <paramref name="propertyInfo"/>.
        /// </summary>
        [DebuggerStepThrough]
        public static Action<T, object> Setter<T>(this PropertyInfo propertyInfo)
        {
            return propertyInfo.Setter<T, object>();
        }
        /// <summary>
        /// Returns a property setter for the given <paramref name="propertyInfo"/>.
        /// </summary>
        [DebuggerStepThrough]
        public static Action<T, TValue> Setter<T, TValue>(this PropertyInfo propertyInfo)
        {
            // The lambda parameter is typed as the declaring type. T must be that type, or for
            // reference types a type derived from it, or the cast to Action<T, TValue> below
            // throws InvalidCastException.
            var p = Expression.Parameter(propertyInfo.DeclaringType, "instance");
            var v = Expression.Parameter(typeof(TValue), "value");
            Expression valueExpression;
            // An assignable TValue is passed straight through. Otherwise it is converted, e.g.
            // Setter<T>() on an int property unboxes the object to int. A value that cannot
            // convert throws InvalidCastException when the setter runs, not here.
            if (propertyInfo.PropertyType.IsAssignableFrom(typeof(TValue)))
                valueExpression = v;
            else
                valueExpression = Expression.Convert(v, propertyInfo.PropertyType);
            return (Action<T, TValue>)Expression.Lambda(
                Expression.Call(p, propertyInfo.GetSetMethod(), valueExpression), p, v).Compile();
        }

        /// <summary>
        /// Gets the PropertyDescriptor for the given <typeparamref name="T"/> and <paramref name="PropertyExpression"/>.
        /// </summary>
        [DebuggerStepThrough]
        public static PropertyDescriptor GetPropertyDescriptor<T>(this Type Type, Expression<Func<T>> PropertyExpression)
        {
            return Type.GetPropertyDescriptor(PropertyExpression.GetPropertyName());
        }
        /// <summary>
        /// Gets the PropertyDescriptor for the given <paramref name="PropertyName"/>.
        /// </summary>
        [DebuggerStepThrough]
        public static PropertyDescriptor GetPropertyDescriptor(this Type Type, string PropertyName)
        {
            // Case-sensitive lookup; returns null when no descriptor has that name.
            return TypeDescriptor.GetProperties(Type).Find(PropertyName, false);
        }

        /// <summary>
        /// Checks if the type is of the specified Type, or inherits it.
        /// Returns false if type is null.
        /// </summary>
        [DebuggerStepThrough]
        public static bool TypeIs(this System.Type Type, System.Type ParentType)
        {
            if (Type == null || ParentType == null) return false;
            // IsSubclassOf ignores interfaces, so an interface ParentType yields true only when it
            // equals Type.
            return Type.Equals(ParentType) || Type.IsSubclassOf(ParentType);
        }
        /// <summary>
        /// Checks if the type is of the specified Type, or inherits it.
        /// Returns false if type is null.
        /// </summary>
        [DebuggerStepThrough]
        public static bool TypeIs(this System.Type Type, System.Reflection.Assembly ParentTypeAssembly, string ParentTypeName)
        {
            if (Type == null || ParentTypeAssembly == null) return false;
            // ParentTypeName must be the namespace-qualified name; an unknown name makes GetType
            // return null and the result false.
            return TypeIs(Type, ParentTypeAssembly.GetType(ParentTypeName));
        }
        /// <summary>
        /// Checks if the given type has an interface case-sensitively.
        /// Returns false if type is null.
        /// </summary>
        [DebuggerStepThrough]
        public static bool HasInterface(this System.Type Type, string InterfaceName)
        {
            return Type.HasInterface(InterfaceName, false);
        }
        /// <summary>
        /// Checks if the given type has an interface.
        /// Returns false if type is null.
        /// </summary>
        [DebuggerStepThrough]
        public static bool HasInterface(this System.Type Type, string InterfaceName, bool IgnoreCase)
        {
            if (Type == null || string.IsNullOrEmpty(InterfaceName)) return false;
            // Generic interfaces are matched by their arity-suffixed name, e.g. "IList`1".
            return Type.GetInterface(InterfaceName, IgnoreCase) != null;
        }
        /// <summary>
        /// Initializes arguments of a generic type (where the first argument is the genric) of <paramref name="GenericType"/> with <paramref name="InnerType"/>.
        /// </summary>
        [DebuggerStepThrough]
        public static object CreateGeneric(this Type GenericType, Type InnerType, params object[] ConstructorArgs)
        {
            // Only one type argument is supplied, e.g. typeof(List<>).CreateGeneric(typeof(int))
            // creates an empty List<int>; ConstructorArgs selects the constructor.
            return Activator.CreateInstance(GenericType.MakeGenericType(new Type[] { InnerType }), ConstructorArgs);
        }

        /// <summary>
        /// Enumerates the specified <paramref name="interfaceType"/>'s events, include events of any interface it inherits.
        /// </summary>
        public static IEnumerable<EventInfo> GetInterfaceEvents(this Type interfaceType)
        {
            // Because this method uses yield, these argument checks run only when enumeration
            // starts, not at the call; GetInterfaceEvent therefore throws them from inside
            // FirstOrDefault.
            if (interfaceType == null)
            {
                throw new ArgumentNullException("interfaceType");
            }
            else if (!interfaceType.IsInterface)
            {
                throw new ArgumentException(string.Format("{0} is not an interface type.", interfaceType.FullName), "interfaceType");
            }

            foreach (EventInfo interfaceEvent in interfaceType.GetEvents())
            {
                yield return interfaceEvent;
            }

            // GetInterfaces returns every inherited interface, direct and indirect, once each, so
            // this single loop covers the whole hierarchy after the type's own events.
            foreach (Type descendantInterfaceType in interfaceType.GetInterfaces())
            {
                foreach (EventInfo descendantInterfaceEvent in descendantInterfaceType.GetEvents())
                {
                    yield return descendantInterfaceEvent;
                }
            }
        }

        /// <summary>
        /// Gets the event with the specified <paramref name="eventName"/>. Searching includes any interface it inherits.
        /// </summary>
        public static EventInfo GetInterfaceEvent(this Type interfaceType, string eventName)
        {
            // The first match wins, so an event declared on the interface itself is found before
            // an inherited one of the same name. The name comparison is ordinal and
            // case-sensitive.
            return interfaceType.GetInterfaceEvents().FirstOrDefault(o => o.Name == eventName);
        }

        /// <summary>
        /// Returns the type of the specified <paramref name="instancePropertyName"/>.
        /// </summary>
        /// <param name="instancePropertyName">Public instance property name.</param>
        public static Type GetPropertyType(this Type instanceType, string instancePropertyName)
        {
            return instanceType.GetPropertyType(instancePropertyName, true);
        }

        /// <summary>
        /// Returns the type of the specified <paramref name="instancePropertyName"/>.
        /// </summary>
        /// <param name="instancePropertyName">Instance property name (public or non public property).</param>
        /// <param name="isPublic">Flag indicating whether specified <paramref name="instancePropertyName"/> is a public or non public property.</param>
        public static Type GetPropertyType(this Type instanceType, string instancePropertyName, bool isPublic)
        {
            var info = instanceType.GetInstancePropertyInfo(instancePropertyName, isPublic);
            // GetInstancePropertyInfo throws rather than returning null, so info is never null
            // here.
            return info.PropertyType;
        }

        /// <summary>
        /// Creates a delagte for getting property value of the specified <paramref name="instanceType"/> and <paramref name="instancePropertyName"/>.
        /// </summary>
        /// <param name="instancePropertyName">Public instance property name.</param>
        public static Delegate CreateInstanceGetPropertyDelegate(this Type instanceType, string instancePropertyName)
        {
            return instanceType.CreateInstanceGetPropertyDelegate(instancePropertyName, true);
        }

        /// <summary>
        /// Creates a delegate for getting property value of the specified <paramref name="instanceType"/> and <paramref name="instancePropertyName"/>.
        /// </summary>
        /// <param name="instancePropertyName">Instance property name (public or non public property).</param>
        /// <param name="isPublic">Flag indicating whether specified <paramref name="instancePropertyName"/> is a public or non public property.</param>
        public static Delegate CreateInstanceGetPropertyDelegate(this Type instanceType, string instancePropertyName, bool isPublic)
        {
            var info = instanceType.GetInstancePropertyInfo(instancePropertyName, isPublic);
            if (!info.CanRead)
            {
                throw new ArgumentException(string.Format("Property '{0}' cannot be read.", instancePropertyName), "instancePropertyName");
            }

            // The delegate is an open-instance Func<instanceType, PropertyType>; its first
            // argument is the instance. It must be invoked with those exact types or via
            // DynamicInvoke.
            var delegateType = typeof(Func<,>).MakeGenericType(new Type[] { instanceType, info.PropertyType });
            var accessorInfo = info.GetGetMethod(!isPublic);
            return Delegate.CreateDelegate(delegateType, null, accessorInfo);
        }

        /// <summary>
        /// Creates a delagte for setting property value of the specified <paramref name="instanceType"/> and <paramref name="instancePropertyName"/>.
        /// </summary>
        /// <param name="instancePropertyName">Public instance property name.</param>
        public static Delegate CreateInstanceSetPropertyDelegate(this Type instanceType, string instancePropertyName)
        {
            return instanceType.CreateInstanceSetPropertyDelegate(instancePropertyName, true);
        }

        /// <summary>
        /// Creates a delegate for setting property value of the specified <paramref name="instanceType"/> and <paramref name="instancePropertyName"/>.
        /// </summary>
        /// <param name="instancePropertyName">Instance property name (public or non public property).</param>
        /// <param name="isPublic">Flag indicating whether specified <paramref name="instancePropertyName"/> is a public or non public property.</param>
        public static Delegate CreateInstanceSetPropertyDelegate(this Type instanceType, string instancePropertyName, bool isPublic)
        {
            var info = instanceType.GetInstancePropertyInfo(instancePropertyName, isPublic);
            if (!info.CanWrite)
            {
                throw new ArgumentException(string.Format("Property '{0}' cannot be set.", instancePropertyName), "instancePropertyName");
            }

            var delegateType = typeof(Action<,>).MakeGenericType(new Type[] { instanceType, info.PropertyType });
            var accessorInfo = info.GetSetMethod(!isPublic);
            return Delegate.CreateDelegate(delegateType, null, accessorInfo);
        }

        /// <summary>
        /// Returns the <see cref="PropertyInfo"/> for the specified <paramref name="instancePropertyName"/> and <paramref name="instanceType"/>.
        /// </summary>
        /// <param name="instancePropertyName">Instance property name (public or non public property).</param>
        /// <param name="isPublic">Flag indicating whether specified <paramref name="instancePropertyName"/> is a public or non public property.</param>
        private static PropertyInfo GetInstancePropertyInfo(this Type instanceType, string instancePropertyName, bool isPublic)
        {
            if (instanceType == null)
            {
                throw new ArgumentNullException("instanceType");
            }
            else if (string.IsNullOrEmpty(instancePropertyName))
            {
                throw new ArgumentException("No property name provided.", "instancePropertyName");
            }

            // With isPublic false only non-public properties are searched, so a public property is
            // not found by that path, and vice versa.
            var bindingFlags = isPublic ? BindingFlags.Public | BindingFlags.Instance : BindingFlags.NonPublic | BindingFlags.Instance;
            var info = instanceType.GetProperty(instancePropertyName, bindingFlags);
            if (info == null)
            {
                throw new ArgumentException(string.Format("Could not find property named '{0}'.", instancePropertyName), "instancePropertyName");
            }
            return info;
        }

        /// <summary>
        /// Determines whether instance <paramref name="type"/> is an integer type.
        /// </summary>
        public static bool IsIntegerType(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            // Covers the eight built-in integer types only; char, decimal and nullable forms such
            // as int? return false.
            return type.Equals(typeof(int)) || type.Equals(typeof(long)) || type.Equals(typeof(short))
                || type.Equals(typeof(byte)) || type.Equals(typeof(uint)) || type.Equals(typeof(ulong))
                || type.Equals(typeof(ushort)) || type.Equals(typeof(sbyte));
        }

        /// <summary>
        /// Evaluates the specified <paramref name="methodCallExpression"/>.
        /// </summary>
        public static IEnumerable<object> EvaluateMethodArguments(this MethodCallExpression methodCallExpression, params ParameterExpression[] parameters)
        {
            if (methodCallExpression == null)
            {
                throw new ArgumentNullException("methodCallExpression");
            }

            for (int i = 0; i < methodCallExpression.Arguments.Count; i++)
            {
                // Each argument is compiled into its own lambda and run as the sequence is
                // enumerated; enumerating again compiles and evaluates everything again.
                yield return Expression.Lambda(methodCallExpression.Arguments[i], parameters).Compile().DynamicInvoke();
            }
        }
    }

    /// <summary>
    /// The attribute member indicates that the property will be copied by the CopyTo method.
    /// </summary>
    public class CopyToAttribute : Attribute
    {
        /// <summary>
        /// The Copy member indicates whether or not the member will be copied or not.
        /// </summary>
        public readonly bool Copy;
        public CopyToAttribute(bool Copy)
        {
            this.Copy = Copy;
        }
        /// <summary>
        /// Equivalent to leaving the attribute off: the property is still copied.
        /// </summary>
        public CopyToAttribute()
        {
            this.Copy = true;
        }
    }
}
