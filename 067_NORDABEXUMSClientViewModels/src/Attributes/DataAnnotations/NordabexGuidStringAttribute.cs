/*
 * Requires a property to hold text that parses as a Guid. The value is converted with
 * Convert.ToString and parsed with the Guid constructor. Guid.Empty is rejected unless the
 * attribute was built with AllowEmpty set.
 */
#region using

using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    using NORDABEX.UMS.FWK.UI;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
    /// <summary>
    /// Specifies that the data field value is a string field that has a Guid viable value
    /// </summary>
    public class NordabexGuidStringAttribute
        : ValidationAttribute, INordabexAnnotationAttribute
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
        /// Shortcut that forbids Guid.Empty.
        /// </summary>
        public NordabexGuidStringAttribute(ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : this(AllowEmpty: false, ClientExceptionName: ClientExceptionName, ReplacementText: ReplacementText)
        {
        }
        /// <summary>
        /// AllowEmpty only lets Guid.Empty through; a null or empty string still fails before any
        /// parsing.
        /// </summary>
        public NordabexGuidStringAttribute(bool AllowEmpty, ClientExceptionName ClientExceptionName, params string[] ReplacementText)
        {
            this.AllowEmpty = AllowEmpty;
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region IsValid Implementation

        [DebuggerStepThrough]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This is inheriting from a base method that does not return")]
        public override bool IsValid(object value)
        {
            // Null converts to an empty string, so null input also returns false here.
            string GuidString = Convert.ToString(value);
            if (string.IsNullOrEmpty(GuidString))
            {
                return false;
            }
            Guid guid;
            // Any parse failure counts as invalid, whatever the exception type, and does not reach
            // the caller.
            try
            {
                guid = new Guid(GuidString);
            }
            catch
            {
                return false;
            }

            // There is always a chance someone unwittingly specifies an empty
            // guid (all zeros).
            return AllowEmpty ? true : (false == guid.Equals(Guid.Empty));
        }

        #endregion

        #region Fields

        private readonly bool AllowEmpty;
        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
