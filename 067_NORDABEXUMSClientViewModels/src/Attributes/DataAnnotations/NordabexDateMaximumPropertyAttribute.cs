/*
 * Checks that a DateTime property is no later than the DateTime held by another property of the
 * same object, named in the constructor. IsValid(instance, value) looks the other property up by
 * reflection on every call, accepting any visibility and both instance and static properties, then
 * compares the two values inclusively.
 */
#region Using Directives

using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    [AttributeUsage(validOn: AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexDateMaximumPropertyAttribute
        : ValidationAttribute, INordabexAnnotationAttribute, IInstanceValidationAttribute
    {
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
        /// PropertyName names the property that holds the upper bound; ClientExceptionName and
        /// ReplacementText are stored only for callers that build the error message.
        /// </summary>
        public NordabexDateMaximumPropertyAttribute(
            string PropertyName,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            this.PropertyName = PropertyName;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IInstanceValidationAttribute Members

        /// <summary>
        /// Throws InvalidOperationException when the bound property is missing or has no getter.
        /// Both the bound and value must be DateTime, because the unboxing casts throw otherwise.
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

            // Get the property value from the instance and see if the inbound value is less than or equal to it
            DateTime MaxDateTime = (DateTime)Property.GetValue(instance, null);
            // The bound itself is allowed: a value equal to the bound passes, and one tick later
            // fails.
            return ((DateTime)value <= MaxDateTime);
        }

        #endregion

        #region Fields

        private readonly string PropertyName;
        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
