/*
 * Requires a property's value to equal the value of another property on the same object.
 * IsValid(instance, value) reads the other property by reflection and passes both values to the
 * virtual IsValidCore, which subclasses override to change how equality is judged. The
 * single-argument IsValid is not supported, because the check needs the owning object.
 */
#region using

using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    [AttributeUsage(validOn: AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexEqualsPropertyAttribute
        : ValidationAttribute, INordabexAnnotationAttribute, IInstanceValidationAttribute
    {
        #region Properties

        public string PropertyName
        {
            get { return _PropertyName; }
        }

        #endregion

        #region INordabexAnnotationAttribute Members

        public ClientExceptionName ClientExceptionName
        {
            get { return _ClientExceptionName; }
        }
        public string[] ReplacementText
        {
            get { return _ReplacementText; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The other property is named by PropertyName; the error name and replacement text are
        /// stored for the caller's message.
        /// </summary>
        public NordabexEqualsPropertyAttribute(
            string PropertyName,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            // An empty name is rejected the same way as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(value: PropertyName))
            {
                throw new ArgumentNullException(paramName: "PropertyName");
            }

            _PropertyName = PropertyName;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IsValid Implementation

        /// <summary>
        /// Always throws, so this attribute can be checked only through the two-argument overload.
        /// </summary>
        public override bool IsValid(object value)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IInstanceValidationAttribute Members

        /// <summary>
        /// Throws InvalidOperationException when the named property is missing or has no getter;
        /// any visibility, instance or static, is accepted.
        /// </summary>
        public bool IsValid(object instance, object value)
        {
            // Get the property from which to test value equals to
            PropertyInfo Property = instance.GetType().GetProperty(
                  name: PropertyName
                , bindingAttr: BindingFlags.Instance
                              | BindingFlags.Static
                              | BindingFlags.Public
                              | BindingFlags.NonPublic);
            if (Property == null)
            {
                throw new InvalidOperationException(
                    message: "Cannot find property " + PropertyName);
            }
            if (!Property.CanRead)
            {
                throw new InvalidOperationException(
                    message: "Cannot read property + " + PropertyName);
            }

            // Get the property value from the instance and see if the inbound value matches
            object propertyValue = Property.GetValue(instance, null);
           
            // The other property's value is passed first, so its Equals method decides the result.
            return IsValidCore(propertyValue, value);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Two nulls are equal, and a null property value against a non-null value is unequal.
        /// Otherwise object.Equals of the property value is used, so a boxed int 5 and a boxed long
        /// 5 compare unequal because their types differ.
        /// </summary>
        protected virtual bool IsValidCore(object PropertyValue, object ValidationValue)
        {
            // Are both null?
            if (PropertyValue == null && ValidationValue == null)
            {
                return true;
            }

            // Is only one non-null?
            if (PropertyValue == null && ValidationValue != null)
            {
                return false;
            }

            // ValidationValue may still be null here; in that case the result comes from the
            // property type's Equals.
            return PropertyValue.Equals(ValidationValue);
        }

        #endregion

        #region Fields

        private readonly string _PropertyName;
        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
