/*
 * Read-only view model over a MenuType model, exposing its ID, its description and whether the
 * type is a menu bar or a tool bar.
 */
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.UI
{
    public class MenuTypeViewModel : ViewModelBase<MenuType>
    {
        #region Public properties

        public int MenuTypeID
        {
            get { return Model.MenuTypeID; }
        }
        public MenuTypeType MenuTypeType
        {
            // Not stored in the model; it is converted from MenuTypeID by the ToEnum extension on
            // each read.
            get { return MenuTypeID.ToEnum<MenuTypeType>(); }
        }
        public string Description
        {
            get { return Model.Description; }
        }
        public bool IsMenuBar
        {
            get { return Model.IsMenuBar; }
        }
        public bool IsToolBar
        {
            get { return Model.IsToolBar; }
        }

        #endregion

        #region Constructor and Clone
        public MenuTypeViewModel(MenuType MenuType)
            : base(MenuType)
        { }
        #endregion
    }
}
