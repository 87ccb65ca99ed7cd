/*
 * Validation attribute that accepts a DateTime no later than a fixed limit given as a string, and
 * carries the message key and replacement text that DataAnnotationSupport turns into its error
 * text.
 */
using System;
using System.Globalization;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    /// <summary>
    /// AllowMultiple lets one property carry several of these limits, and DataAnnotationSupport
    /// checks each one separately.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexDateMaximumAttribute : ValidationAttribute, INordabexAnnotationAttribute
    {
        public readonly DateTime MaxDate;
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

        public NordabexDateMaximumAttribute(string MaxDate, ControlEnumerations.ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : this(ClientExceptionName, ReplacementText)
        {
            // The string is parsed with the invariant culture when the attribute is instantiated,
            // so slash forms read month first, and text that does not parse throws at that point.
            this.MaxDate = Convert.ToDateTime(MaxDate, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Leaves MaxDate at default(DateTime), which is DateTime.MinValue; being readonly, it
        /// cannot be set from a derived class.
        /// </summary>
        protected NordabexDateMaximumAttribute(ControlEnumerations.ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        public override bool IsValid(object value)
        {
            // Null or any non-DateTime throws rather than returning false; the catch in
            // DataAnnotationSupport then ends that property's checks with no message added.
            if (!(value is DateTime)) throw new ArgumentException("value must be a DateTime", "value");
            // The time of day counts: with MaxDate parsed to midnight, one second past midnight
            // that day fails.
            return (DateTime)value <= this.MaxDate;
        }
    }
}
