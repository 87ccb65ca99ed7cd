/*
 * Validation attribute that accepts a DateTime no earlier than the current local day, with today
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
    public class NordabexDateTodayMinimumAttribute : ValidationAttribute, INordabexAnnotationAttribute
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
        /// No limit is stored; DateTime.Today is read on each IsValid call, so a value that passes
        /// now can fail after the next midnight.
        /// </summary>
        public NordabexDateTodayMinimumAttribute(bool IncludeToday, ControlEnumerations.ClientExceptionName ClientExceptionName, params string[] ReplacementText)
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
            // DateTime.Today is midnight: with IncludeToday true any time today passes, and with
            // it false only the date part is compared, so any time today fails.
            if (this.IncludeToday)
            {
                return (DateTime)value >= DateTime.Today;
            }
            else
            {
                // Example: with IncludeToday false, today at 23:59 fails and tomorrow at 00:00 is
                // the earliest value that passes.
                return ((DateTime)value).Date > DateTime.Today;
            }
        }
    }
}
