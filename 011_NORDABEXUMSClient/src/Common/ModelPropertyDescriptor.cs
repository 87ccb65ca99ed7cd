using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Common
{
    // The Model property descriptor is defined
    #region Type Model Property Descriptor

    /// <summary>
    /// A property descriptor that represents an property to the caller
    /// which is defined in a contained type, for example a collection type
    /// that is present in the properties type.
    /// </summary>
    public class ModelPropertyDescriptor<T> : PropertyDescriptor
    {
        /// <summary>
        /// Descriptor of the outer member on the component type; reads and writes first go through
        /// this hop.
        /// </summary>
        private PropertyDescriptor info;
        /// <summary>
        /// Descriptor of the inner property, looked up on the outer member's declared type, not on
        /// its runtime type.
        /// </summary>
        private PropertyDescriptor _property;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="componentType">the type of the component
        /// on which the property belongs.</param>
        /// <param name="memberName">the member that you need to access</param>
        /// <param name="attrs">attributes</param>
        /// <param name="propertyName">the property of the memberName.</param>
        public ModelPropertyDescriptor(Type componentType, string memberName,
            Attribute[] attrs, string propertyName)
            : base(memberName, attrs)
        {
            // An unknown memberName leaves info null, and the next line then throws
            // NullReferenceException.
            info = TypeDescriptor.GetProperties(componentType)[memberName];
            _property = TypeDescriptor.
                GetProperties(info.PropertyType)[propertyName];
        }

        /// <summary>
        /// Asks the inner property about the member value, like GetValue and SetValue.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            component = info.GetValue(component);
            return _property.CanResetValue(component);
        }

        /// <summary>
        /// Reports the outer type, so binding treats this descriptor as belonging to the component
        /// passed in.
        /// </summary>
        public override Type ComponentType
        {
            get { return info.ComponentType; }
        }

        /// <summary>
        /// Two-step read: outer component to member value, then member value to inner property. A
        /// null member value reaches the inner descriptor as its component.
        /// </summary>
        public override object GetValue(object component)
        {
            component = info.GetValue(component);
            return _property.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get { return _property.IsReadOnly; }
        }

        /// <summary>
        /// Reports the inner property's type, matching the inner value that GetValue
        /// returns.
        /// </summary>
        public override Type PropertyType
        {
            get { return _property.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            component = info.GetValue(component);
            _property.ResetValue(component);
        }

        /// <summary>
        /// Writes through the member instance. If the member is a value type, the boxed copy is
        /// changed and the owner keeps the old value.
        /// </summary>
        public override void SetValue(object component,
            object value)
        {
            component = info.GetValue(component);
            _property.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return info.ShouldSerializeValue(component);
        }
    }
    #endregion Type Model Property Descriptor
}
