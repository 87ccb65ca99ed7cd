/*
 * Adds the ClientExceptionName and ReplacementText pair to the standard RangeAttribute, which
 * still performs the range check itself, with inclusive bounds and null treated as valid.
 */
#region using

using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    public class NordabexRangeAttribute
        : RangeAttribute, INordabexAnnotationAttribute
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
        /// Integer bounds; the base compares values as Int32, so with 1 and 10 both 1 and 10 pass
        /// and 11 fails.
        /// </summary>
        public NordabexRangeAttribute(
            int minimum, int maximum,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(minimum: minimum, maximum: maximum)
        {
            _ClientExceptionName = ClientExceptionName;
            _ReplacementText = ReplacementText;
        }

        /// <summary>
        /// Double bounds, compared as Double by the base and also inclusive.
        /// </summary>
        public NordabexRangeAttribute(
            double minimum, double maximum,
            ClientExceptionName ClientExceptionName, params string[] ReplacementText)
            : base(minimum: minimum, maximum: maximum)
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
