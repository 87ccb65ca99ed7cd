/*
 * Narrows the equality check of NordabexEqualsPropertyAttribute to a string comparison under a
 * chosen StringComparison. The base still finds and reads the other property, then calls this
 * IsValidCore.
 */
#region using

using System;
using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    [AttributeUsage(validOn: AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexStringEqualsPropertyAttribute
        : NordabexEqualsPropertyAttribute
    {
        #region Properties

        public StringComparison StringComparison
        {
            get { return _StringComparison; }
        }

        #endregion

        #region Constructors

        public NordabexStringEqualsPropertyAttribute(
            string PropertyName,
            StringComparison StringComparison,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(PropertyName, ClientExceptionName, ReplacementText)
        {
            _StringComparison = StringComparison;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Null handling matches the base, plus one extra case: a null validated value against a
        /// non-null property value fails here before any conversion.
        /// </summary>
        protected override bool IsValidCore(object PropertyValue, object ValidationValue)
        {
            // Are both null?
            if (PropertyValue == null && ValidationValue == null)
            {
                return true;
            }

            // Is only one non-null?
            if ((PropertyValue == null && ValidationValue != null)
             || (PropertyValue != null && ValidationValue == null))
            {
                return false;
            }

            // Convert them to a string
            string s1 = Convert.ToString(value: PropertyValue);
            string s2 = Convert.ToString(value: ValidationValue);

            // With OrdinalIgnoreCase, "abc" and "ABC" match; with Ordinal they do not.
            return s1.Equals(value: s2, comparisonType: StringComparison);
        }

        #endregion

        #region Fields

        private StringComparison _StringComparison;

        #endregion
    }
}
