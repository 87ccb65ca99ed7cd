/*
 * Read-only view model over a GLCodeType: the ID and description pass through to the model, and
 * the type enum is derived from the ID.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class GLCodeTypeViewModel : ViewModelBase<GLCodeType>
    {
        #region Properties

        public int GLCodeTypeID => Model.GLCodeTypeID;
        /// <summary>
        /// Converted again on every read from GLCodeTypeID by the ToEnum extension.
        /// </summary>
        public GLCodeTypeType GLCodeTypeType => GLCodeTypeID.ToEnum<GLCodeTypeType>();
        public string Description => Model.Description;

        #endregion Properties

        #region Constructors

        public GLCodeTypeViewModel(GLCodeType GLCodeType)
            : base(GLCodeType) { }

        #endregion Constructors
    }
}
