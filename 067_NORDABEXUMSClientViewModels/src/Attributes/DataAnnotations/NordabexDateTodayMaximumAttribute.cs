/*
 * Validation attribute that accepts a DateTime no later than the current local day, with today
 * either allowed or excluded, and carries the message key and replacement text that
 * DataAnnotationSupport turns into its error text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexDateTodayMaximumAttribute : ValidationAttribute, INordabexAnnotationAttribute
    {
        private readonly bool IncludeToday;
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

        /// <summary>
        /// No limit is stored; DateTime.Today is read on each IsValid call, so a value that fails
        /// now can pass after the next midnight.
        /// </summary>
        public NordabexDateTodayMaximumAttribute(bool IncludeToday, ControlEnumerations.ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            this.IncludeToday = IncludeToday;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        public override bool IsValid(object value)
        {
            // Null or any non-DateTime throws rather than returning false, and the catch in
            // DataAnnotationSupport then adds no message for that property.
            if (!(value is DateTime)) throw new ArgumentException("value must be a DateTime", "value");
            // DateTime.Today is midnight, so with IncludeToday false any time later today also
            // fails; with it true, only the date part is compared, so any time today passes.
            if (this.IncludeToday)
            {
                return ((DateTime)value).Date <= DateTime.Today;
            }
            else
            {
                // Example: with IncludeToday false, yesterday at 23:59 passes and today at 00:00
                // fails.
                return (DateTime)value < DateTime.Today;
            }
        }
    }
}
