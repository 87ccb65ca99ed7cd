/*
 * Extends StringLengthAttribute with its own minimum length and the ClientExceptionName and
 * ReplacementText pair. The base enforces the maximum. The minimum is kept in a separate field
 * that hides the base property, so the base never sees it, and IsValid tests it first.
 */
#region Using Directives

using System;
using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    ///<summary>
    /// Specifies the maximum length of a string.
    ///</summary>
    public class NordabexStringLengthAttribute
        : StringLengthAttribute, INordabexAnnotationAttribute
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
        /// <summary>
        /// Hides the base MinimumLength, which stays 0, so the base check never applies a minimum.
        /// </summary>
        public new int MinimumLength
        {
            get { return _MinimumLength; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the minimum at 0, so only the maximum applies.
        /// </summary>
        public NordabexStringLengthAttribute(
            int MaximumLength, ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(MaximumLength)
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        public NordabexStringLengthAttribute(
            int MinimumLength, int MaximumLength, ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(MaximumLength)
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
            _MinimumLength = MinimumLength;
        }

        #endregion

        #region IsValid Implementation

        public override bool IsValid(object value)
        {
            // Null, and any value when no positive minimum is set, go straight to the base check,
            // which accepts null.
            if ((value == null) || (MinimumLength <= 0))
            {
                return base.IsValid(value);
            }

            string stringValue = Convert.ToString(value); 
            // With minimum 3 and maximum 10, "ab" fails here and "abcd" goes on to the maximum
            // check.
            if (stringValue.Length < MinimumLength)
            {
                return false;
            }

            return base.IsValid(value);
        }

        #endregion

        #region Fields

        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;
        private readonly int _MinimumLength;

        #endregion
    }
}
