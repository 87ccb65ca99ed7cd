/*
 * Validation attribute that accepts a DateTime no earlier than a fixed limit given as a string,
 * and carries the message key and replacement text that DataAnnotationSupport turns into its error
 * text.
 */
using System;
using System.Globalization;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexDateMinimumAttribute : ValidationAttribute, INordabexAnnotationAttribute
    {
        public readonly DateTime MinDate;
        private readonly ControlEnumerations.ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        public ControlEnumerations.ClientExceptionName ClientExceptionName
        {
            get { return _ClientExceptionName; }
        }

        public string[] ReplacementText
        {
            get { return _ReplacementText; }
        }

        public NordabexDateMinimumAttribute(string MinDate, ControlEnumerations.ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : this(ClientExceptionName, ReplacementText)
        {
            // Parsed with the invariant culture when the attribute is instantiated, so slash forms
            // read month first, and text that does not parse throws at that point.
            this.MinDate = Convert.ToDateTime(MinDate, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Leaves MinDate at default(DateTime), DateTime.MinValue, which every DateTime meets;
        /// being readonly, it cannot be set from a derived class.
        /// </summary>
        protected NordabexDateMinimumAttribute(ControlEnumerations.ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        public override bool IsValid(object value)
        {
            // Null or any non-DateTime throws instead of failing; DataAnnotationSupport catches it
            // and adds no message for the property.
            if (!(value is DateTime)) throw new ArgumentException("value must be a DateTime", "value");
            // The time counts: with MinDate at midnight, midnight itself passes and the second
            // before it fails.
            return (DateTime)value >= this.MinDate;
        }
    }
}
