/*
 * Read-only wrappers over menu item entry models. The abstract generic class exposes the entry's
 * ID, description and type values from its model, and the non-generic class fixes the model type
 * to MenuItemEntry.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using System.Diagnostics;

namespace NORDABEX.UMS.Client.ViewModels.UI
{
    [DebuggerDisplay("{Description}")]
    public class MenuItemEntryViewModel : MenuItemEntryViewModel<MenuItemEntry>
    {
        public MenuItemEntryViewModel(MenuItemEntry MenuItemEntry) : base(MenuItemEntry)
        { }
    }

    [DebuggerDisplay("{Description}")]
    public abstract class MenuItemEntryViewModel<T> : ViewModelBase<T>, IDisplayName
        where T : MenuItemEntry, new()
    {
        #region Public properties

        public int MenuItemID
        {
            get { return Model.MenuItemID; }
        }
        public string Description
        {
            get { return Model.Description; }
        }
        public MenuItemEntryType MenuItemEntryType
        {
            get { return Model.MenuItemEntryType; }
        }
        public MenuItemType MenuItemType
        {
            get { return Model.MenuItemType; }
        }
        #endregion

        #region Constructor and Clone
        public MenuItemEntryViewModel(T MenuItemEntry)
            : base(MenuItemEntry)
        { }
        #endregion
        
        /// <summary>
        /// Virtual so a subclass can show something other than the description, which is the
        /// default display name.
        /// </summary>
        public virtual string DisplayName => Description;
    }
}
