/*
 * Adds the ClientExceptionName and ReplacementText pair to the standard RequiredAttribute, which
 * still rejects null and, by default, empty or whitespace-only strings.
 */
#region Using Directives

using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    public class NordabexRequiredAttribute
        : RequiredAttribute, INordabexAnnotationAttribute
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
        /// Shortcut that uses FieldRequired as the error name and wraps the one text as the only
        /// replacement string.
        /// </summary>
        public NordabexRequiredAttribute(string ReplacementText)
            : this(ClientExceptionName: ClientExceptionName.FieldRequired, ReplacementText: new string[] { ReplacementText })
        {
        }

        /// <summary>
        /// The check itself is left entirely to RequiredAttribute; this constructor only stores the
        /// message parts.
        /// </summary>
        public NordabexRequiredAttribute(ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base()
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        #endregion

        #region Fields

        private readonly ClientExceptionName _ClientExceptionName;
        private readonly string[] _ReplacementText;

        #endregion
    }
}
