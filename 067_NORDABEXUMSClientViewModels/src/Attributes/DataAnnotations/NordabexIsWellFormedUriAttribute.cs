using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.ComponentModel.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    /// <summary>
    /// Validator to look for valid URL's / URI's / IP addresses
    /// </summary>
    public class NordabexIsWellFormedUriAttribute : ValidationAttribute, INordabexAnnotationAttribute
    {
        /// <summary>
        /// Gets or sets the client exception name.
        /// </summary>
        public ClientExceptionName ClientExceptionName { get; set; }

        /// <summary>
        /// Gets or sets the replacement text.
        /// </summary>
        public string[] ReplacementText { get; set; }


        private UriKind _uriKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="NordabexIsWellFormedUriAttribute"/> class.
        /// </summary>
        /// <param name="replacementText">The replacement text.</param>
        public NordabexIsWellFormedUriAttribute(string replacementText)
            : this(ClientExceptionName.ContactServer_BadURL, UriKind.Absolute, replacementText)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NordabexIsWellFormedUriAttribute"/> class.
        /// </summary>
        /// <param name="clientExceptionName">Name of the client exception.</param>
        /// <param name="uriKind">Kind of the URI.</param>
        /// <param name="replacementText">The replacement text.</param>
        public NordabexIsWellFormedUriAttribute(ClientExceptionName clientExceptionName, UriKind uriKind, params string[] replacementText)
        {
            _uriKind = uriKind;
            this.ClientExceptionName = clientExceptionName;
            this.ReplacementText = replacementText;
        }

        #region Overrides of ValidationAttribute

        /// <summary>
        /// Determines whether the specified value is valid.
        /// </summary>
        /// <param name="value">The value of the object to validate.</param>
        /// <returns>
        /// true if the specified value is valid; otherwise, false.
        /// </returns>
        public override bool IsValid(object value)
        {
            // A value that is not a string reaches UriUtils as null, so how null and empty are
            // handled depends on UriUtils.
            return UriUtils.IsValidUri(value as string, _uriKind);
        }

        #endregion
    }
}
