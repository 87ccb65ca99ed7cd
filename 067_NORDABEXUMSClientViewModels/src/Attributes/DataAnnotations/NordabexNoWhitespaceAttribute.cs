/*
 * Validation attribute that accepts a value only when it is a string containing no whitespace.
 * Failures are reported under DataTypeNoWhiteSpacesAllowed with no replacement text.
 */
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    class NordabexNoWhitespaceAttribute : ValidationAttribute, INordabexAnnotationAttribute
    {
        public NordabexNoWhitespaceAttribute()
        {
        }

        public NordabexNoWhitespaceAttribute(string errorMessage) : base(errorMessage)
        {
        }

        public NordabexNoWhitespaceAttribute(Func<string> errorMessageAccessor) : base(errorMessageAccessor)
        {
        }

        public override bool IsValid(object value)
        {
            // Anything that is not a string fails, including null.
            if (!(value is string))
                return false;

            var text = value as string;

            // An empty string passes; "ab c" fails on its space.
            return !text.Any(char.IsWhiteSpace);
        }

        public ClientExceptionName ClientExceptionName
        {
            get { return ClientExceptionName.DataTypeNoWhiteSpacesAllowed; }
        }

        public string[] ReplacementText
        {
            get
            {
                return new string[] {  };
            }
        }
    }
}
