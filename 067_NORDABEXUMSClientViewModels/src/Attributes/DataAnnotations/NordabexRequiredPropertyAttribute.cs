/*
 * Requires another property of the same object, named in the constructor, to have a value under
 * the RequiredAttribute rules. The error name is always FieldRequired, and the one replacement
 * text comes from the constructor.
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
    public class NordabexRequiredPropertyAttribute
        : RequiredAttribute, INordabexAnnotationAttribute, IInstanceValidationAttribute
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
            get { return ClientExceptionName.FieldRequired; }
        }
        public string[] ReplacementText
        {
            get { return _ReplacementText; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// An empty PropertyName throws ArgumentNullException, and the single text is wrapped into
        /// a one-element array.
        /// </summary>
        public NordabexRequiredPropertyAttribute(
            string PropertyName, string ReplacementText)
        {
            if (string.IsNullOrEmpty(value: PropertyName))
            {
                throw new ArgumentNullException(paramName: "PropertyName");
            }

            _PropertyName = PropertyName;
            _ReplacementText = new string[] { ReplacementText };
        }

        #endregion

        #region IInstanceValidationAttribute Members

        /// <summary>
        /// value is not used. The named property is found by reflection in any visibility and read
        /// from instance, and InvalidOperationException is thrown when it is missing or has no
        /// getter.
        /// </summary>
        public bool IsValid(object instance, object value)
        {
            // Get the property which to check for null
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

            // Get the property value from the instance and see if it has a value
            object RequiredPropertyValue = Property.GetValue(instance, null);
            // The base rejects null and, unless AllowEmptyStrings is set, strings that are empty
            // or only whitespace; any other value, including 0 or false, passes.
            return base.IsValid(RequiredPropertyValue);
        }
        #endregion

        #region Fields

        private readonly string _PropertyName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
