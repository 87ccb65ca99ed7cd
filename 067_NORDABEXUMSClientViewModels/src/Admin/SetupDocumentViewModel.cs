/*
 * Exposes a setup document's association ID and menu item ID as read-only properties, leaving all
 * other document behaviour to DocumentViewModel, which receives the model through the constructor.
 */
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class SetupDocumentViewModel : DocumentViewModel<SetupDocument>
    {
        #region Constructors
        public SetupDocumentViewModel(SetupDocument SetupDocument)
                        : base(SetupDocument)
        {
        }
        #endregion

        #region SetupDocument Properties
        public int SetupDocAssocID
        {
            get { return this.Model.SetupDocAssocID; }
        }

        public int MenuItemID
        {
            get { return this.Model.MenuItemID; }
        }
        #endregion
    }
}
