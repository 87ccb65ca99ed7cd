/*
 * Validates a string property against a regular expression chosen by a ValidationPatterns value
 * and resolved through ResourceHolder.GetValidationPatterns. Matching is left to
 * RegularExpressionAttribute, which requires the whole string to match and accepts null or empty
 * values.
 */
#region Using Directives

using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    ///<summary>
    /// Specifies a regular expression to use to validate the string value
    ///</summary>
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class NordabexStringValidationAttribute
        : RegularExpressionAttribute, INordabexAnnotationAttribute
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
        /// The pattern is looked up once, in the constructor, and stays fixed for the life of the
        /// attribute; only the message parts are stored here.
        /// </summary>
        public NordabexStringValidationAttribute(
            ValidationPatterns ValidationPatterns, ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(ResourceHolder.GetValidationPatterns(ValidationPatterns))
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion Constructors

        #region Fields

        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
