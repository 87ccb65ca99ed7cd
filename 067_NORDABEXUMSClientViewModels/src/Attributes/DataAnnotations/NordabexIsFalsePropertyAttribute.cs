/*
 * Makes a property's validity depend on another boolean property of the same object being false.
 * IsValid(instance, value) finds that property by reflection, reads it, and returns true only when
 * it is false. The single-argument IsValid throws, so the check always needs the owning object.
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
    /// <summary>
    /// Constrains the boolean value to be false as defined by another property
    /// </summary>
    [AttributeUsage(validOn: AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexIsFalsePropertyAttribute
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
        /// PropertyName must be non-empty; null or empty throws ArgumentNullException.
        /// </summary>
        public NordabexIsFalsePropertyAttribute(
            string PropertyName,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            if (string.IsNullOrEmpty(value: PropertyName))
            {
                throw new ArgumentNullException(paramName: "PropertyName");
            }

            _PropertyName = PropertyName;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IInstanceValidationAttribute Members

        /// <summary>
        /// value is never read, and the result depends only on the named property. Throws
        /// InvalidOperationException when that property is missing or has no getter.
        /// </summary>
        public bool IsValid(object instance, object value)
        {
            // Get the property from which to check for false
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

            // Get the property value from the instance and see if the it is false
            bool EqualsMe = (bool)Property.GetValue(instance, null);

            // The unboxing cast above throws unless the property yields a bool, so a null from a
            // nullable property throws. Otherwise false gives true and true gives false.
            return EqualsMe == false;
        }
        #endregion

        #region IsValid Implementation

        /// <summary>
        /// Always throws NotSupportedException; use the two-argument overload.
        /// </summary>
        public override bool IsValid(object value)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Fields

        private readonly string _PropertyName;
        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
