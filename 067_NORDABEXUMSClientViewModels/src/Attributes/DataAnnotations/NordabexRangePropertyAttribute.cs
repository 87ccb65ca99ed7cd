/*
 * Checks that another property of the same object, named in the constructor, lies within the
 * inclusive minimum and maximum given to the RangeAttribute base. IsValid(instance, value) ignores
 * value, reads the named property by reflection, and passes that value to the base range check.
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
    /// Determines if the value of another property lies within the minimum and maximum of this range
    /// </summary>
    [AttributeUsage(validOn: AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexRangePropertyAttribute
        : RangeAttribute, INordabexAnnotationAttribute, IInstanceValidationAttribute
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
        /// Integer bounds; the named property's value is converted to Int32 by the base before
        /// comparing. An empty PropertyName throws ArgumentNullException.
        /// </summary>
        public NordabexRangePropertyAttribute(
            string PropertyName,
            int minimum,
            int maximum,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(minimum, maximum)
        {
            if (string.IsNullOrEmpty(value: PropertyName))
            {
                throw new ArgumentNullException(paramName: "PropertyName");
            }

            _PropertyName = PropertyName;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        /// <summary>
        /// Double bounds, with the same empty-name rule as the integer constructor.
        /// </summary>
        public NordabexRangePropertyAttribute(
            string PropertyName,
            double minimum,
            double maximum,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(minimum, maximum)
        {
            if (string.IsNullOrEmpty(value: PropertyName))
            {
                throw new ArgumentNullException("PropertyName");
            }

            _PropertyName = PropertyName;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IInstanceValidationAttribute Members

        /// <summary>
        /// Throws InvalidOperationException when the named property is missing or has no getter;
        /// any visibility, instance or static, is accepted.
        /// </summary>
        public bool IsValid(object instance, object value)
        {
            // Get the property from which to test for this range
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

            // Get the property value from the instance and see if that value
            // is within the range
            object RangeValue = Property.GetValue(instance, null);
            // The base returns true for null, so a null in the named property passes. With bounds
            // 1 and 10, a value of 0 fails and 10 passes.
            return base.IsValid(RangeValue);
        }

        #endregion

        #region Fields

        private readonly string _PropertyName;
        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
