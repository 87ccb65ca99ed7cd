/*
 * Wraps a UIEntryLayout model, which links a menu item entry to a menu type and a menu group with
 * its own display settings, for editing. The constructor makes sure the three nested models exist
 * and wraps each one in a view model. Their setters keep the wrapper field and the nested model in
 * step, and put in an empty model when the wrapper is set to null. Flags such as IsMainMenu and
 * CanSetShortcutKey are worked out on each read, so every setter raises the properties that depend
 * on it. Layouts are identified and compared by ItemLayoutID.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Diagnostics;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.UI
{
    [DebuggerDisplay("{DisplayName}")]
    public class UIEntryLayoutViewModel : ViewModelBase<UIEntryLayout>, IModelIdentifier<int>, IDisplayName
    {
        #region Members

        /// <summary>
        /// Name as it was when this view model was built; the DisplayName setter never updates it.
        /// </summary>
        string _OriginalName;
        /// <summary>
        /// Wrappers over the nested models. The constructor sets them, but a setter can later make
        /// one null while the model keeps an empty object.
        /// </summary>
        MenuTypeViewModel _MenuType = null;
        MenuItemEntryViewModel _MenuItemEntry = null;
        MenuGroupViewModel _MenuGroup = null;

        #endregion

        #region Public Properties

        public int ItemLayoutID
        {
            get { return Model.ItemLayoutID; }
        }

        public MenuTypeViewModel MenuType
        {
            get { return _MenuType; }
            set
            {
                if (_MenuType == value)
                    return;
                _MenuType = value;
                // A null wrapper leaves the model holding a new empty MenuType instead of null.
                if (value != null)
                    Model.MenuType = value.Model;
                else
                    Model.MenuType = new MenuType();
                OnPropertyChanged(() => MenuType);
                // These flags all read MenuType, so their bindings are refreshed here.
                OnPropertyChanged(() => IsMenuBarItem);
                OnPropertyChanged(() => IsToolBarItem);
                OnPropertyChanged(() => IsMainMenu);
                OnPropertyChanged(() => CanSetShortcutKey);
            }
        }
        /// <summary>
        /// These fall back to 0, false and false when the MenuType wrapper has been set to null.
        /// </summary>
        public MenuTypeType MenuTypeType => MenuType?.MenuTypeType ?? 0;
        public bool IsMenuBarItem => MenuType?.IsMenuBar ?? false;
        public bool IsToolBarItem => MenuType?.IsToolBar ?? false;
        public MenuItemEntryViewModel MenuItemEntry
        {
            get { return _MenuItemEntry; }
            set
            {
                if (_MenuItemEntry == value)
                    return;
                _MenuItemEntry = value;
                if (value != null)
                    Model.MenuItemEntry = value.Model;
                else
                    Model.MenuItemEntry = new MenuItemEntry();
                // Notifications for the entry and for everything derived from it are grouped in
                // the overridable OnMenuItemEntryChanged.
                OnMenuItemEntryChanged();
            }
        }

        public int MenuItemID => MenuItemEntry?.MenuItemID ?? 0;
        public MenuItemEntryType MenuItemEntryType => MenuItemEntry?.MenuItemEntryType ?? 0;
        public MenuItemType MenuItemType => MenuItemEntry?.MenuItemType ?? 0;
        /// <summary>
        /// Sidebar items count as popup items too; this flag feeds IsMainMenu and
        /// CanSetShortcutKey.
        /// </summary>
        public bool IsPopupMenuItemType => MenuItemType == MenuItemType.PopupMenu || MenuItemType == MenuItemType.Sidebar;

        public MenuGroupViewModel MenuGroup
        {
            get { return _MenuGroup; }
            set
            {
                if (_MenuGroup == value)
                    return;
                _MenuGroup = value;
                if (value != null)
                    Model.MenuGroup = value.Model;
                else
                    Model.MenuGroup = new MenuGroup();
                OnPropertyChanged(() => MenuGroup);
            }
        }
        public int SortOrder
        {
            get { return Model.SortOrder; }
            set
            {
                if (Model.SortOrder == value) return;
                Model.SortOrder = value;
                OnPropertyChanged(() => SortOrder);
            }
        }

        /// <summary>
        /// ShowImage and ShowText carry the same rule: the layout fails validation when ShowImage
        /// is None and ShowText is false.
        /// </summary>
        [NordabexIsTrueProperty(nameof(IsShowingImageOrText), ClientExceptionName.MenuItemLayoutMustShowImageOrText, new string[] { })]
        public ShowImageType ShowImage
        {
            get { return Model.ShowImage; }
            set
            {
                if (Model.ShowImage == value) return;
                Model.ShowImage = value;
                OnPropertyChanged(() => ShowImage);
                // ShowText is raised as well, so its copy of the shared rule is checked again when
                // only the image setting changes; the ShowText setter does the same the other way
                // round.
                OnPropertyChanged(() => ShowText);
                OnPropertyChanged(() => IsShowingImageOrText);
            }
        }

        [NordabexIsTrueProperty(nameof(IsShowingImageOrText), ClientExceptionName.MenuItemLayoutMustShowImageOrText, new string[] { })]
        public bool ShowText
        {
            get { return Model.ShowText; }
            set
            {
                if (Model.ShowText == value) return;
                Model.ShowText = value;
                OnPropertyChanged(() => ShowText);
                OnPropertyChanged(() => ShowImage);
                OnPropertyChanged(() => IsShowingImageOrText);
            }
        }
        /// <summary>
        /// Example: ShowImage None with ShowText true gives true, while ShowImage None with
        /// ShowText false gives false.
        /// </summary>
        public bool IsShowingImageOrText => ShowImage != ShowImageType.None || ShowText;
        public bool InsertSeparator
        {
            get { return Model.InsertSeparator; }
            set
            {
                if (Model.InsertSeparator == value) return;
                Model.InsertSeparator = value;
                OnPropertyChanged(() => InsertSeparator);
            }
        }

        [NordabexRequired("name")]
        [NordabexStringLength(50, ClientExceptionName.ValidationAttributeLengthPropertyTooLarge, new string[] { "Name", "50" })]
        public string DisplayName
        {
            get { return Model.DisplayName; }
            set
            {
                if (Model.DisplayName == value) return;
                Model.DisplayName = value;
                // Goes through OnDisplayNameChanged so that the two popup names built from
                // DisplayName are refreshed too.
                OnDisplayNameChanged();
            }
        }

        public string ImageResourceName
        {
            get { return Model.ImageResourceName; }
            set
            {
                if (Model.ImageResourceName == value) return;
                Model.ImageResourceName = value;
                OnPropertyChanged(() => ImageResourceName);
            }
        }

        public string ImageResourceType
        {
            get { return Model.ImageResourceType; }
            set
            {
                if (Model.ImageResourceType == value) return;
                Model.ImageResourceType = value;
                OnPropertyChanged(() => ImageResourceType);
            }
        }

        public string ShortcutKeys
        {
            get { return Model.ShortcutKeys; }
            set
            {
                if (Model.ShortcutKeys == value) return;
                Model.ShortcutKeys = value;
                OnPropertyChanged(() => ShortcutKeys);
            }
        }

        /// <summary>
        /// Exposed as OpenOnLogin but stored in the model's OpenAtLogin field.
        /// </summary>
        public bool OpenOnLogin
        {
            get => Model.OpenAtLogin;
            set
            {
                if (Model.OpenAtLogin == value)
                { return; }
                Model.OpenAtLogin = value;
                OnPropertyChanged(() => OpenOnLogin);
            }
        }
        public int ParentID
        {
            get { return Model.ParentID; }
            set
            {
                if (Model.ParentID == value) return;
                Model.ParentID = value;
                OnPropertyChanged(() => ParentID);
            }
        }


        #endregion

        /// <summary>
        /// The pseudo-root menu item, which is ID=0
        /// </summary>
        public bool IsMainMenu => IsMenuBarItem && MenuItemID == 0 && IsPopupMenuItemType;


        /// <summary>
        /// Shortcut keys are allowed only on menu bar items whose item type is set and is neither
        /// PopupMenu nor Sidebar.
        /// </summary>
        public bool CanSetShortcutKey => IsMenuBarItem && MenuItemType != MenuItemType.None &&
            !IsPopupMenuItemType; 

        /// <summary>
        /// Display name for sorting for popup menu items
        /// </summary>
        public string PopupSortDisplayName
        {
            get
            {
                // The item with ID 0 sorts as '~'. That character comes above letters and digits
                // in ordinal order, so the item lands after named items under such a comparison.
                if (MenuItemID == 0)
                    return "~";
                var text = DisplayName;
                if (string.IsNullOrEmpty(text))
                    return string.Empty;
                // Removes every '&', so '&File', for example, sorts as 'File'.
                return text.Replace("&", string.Empty);
            }
        }

        public string PopupSearchDisplayName
        {
            get
            {
                // Cleans the name the same way as the sort name but has no special case for ID 0,
                // so the root item can be found by its name.
                var text = DisplayName;
                if (string.IsNullOrEmpty(text))
                    return string.Empty;
                return text.Replace("&", string.Empty);
            }
        }

        public string OriginalName => _OriginalName;

        #region Constructor and Clone
        public UIEntryLayoutViewModel(UIEntryLayout UIEntryLayout)
            : base(UIEntryLayout)
        {
            // Null nested models are replaced with empty ones first, so the wrappers created below
            // never wrap null.
            if (Model.MenuItemEntry == null)
                Model.MenuItemEntry = new MenuItemEntry();
            if (Model.MenuGroup == null)
                Model.MenuGroup = new MenuGroup();
            if (Model.MenuType == null)
                Model.MenuType = new MenuType();
            // Taken before any setter can run, so OriginalName holds the name as it was loaded.
            _OriginalName = Model.DisplayName;

            _MenuItemEntry = new MenuItemEntryViewModel(Model.MenuItemEntry);
            _MenuGroup = new MenuGroupViewModel(Model.MenuGroup);
            _MenuType = new MenuTypeViewModel(Model.MenuType);
        }

        /// <summary>
        /// Virtual so derived view models can add notifications; an override that skips the base
        /// call drops the ones raised here.
        /// </summary>
        protected virtual void OnMenuItemEntryChanged()
        {
            OnPropertyChanged(() => MenuItemEntry);
            OnPropertyChanged(() => MenuItemID);
            OnPropertyChanged(() => MenuItemType);
            OnPropertyChanged(() => MenuItemEntryType);
            OnPropertyChanged(() => IsMainMenu);
            OnPropertyChanged(() => CanSetShortcutKey);
        }

        /// <summary>
        /// Raises DisplayName together with the two popup names built from it, and can be
        /// overridden like OnMenuItemEntryChanged.
        /// </summary>
        protected virtual void OnDisplayNameChanged()
        {
            OnPropertyChanged(() => DisplayName);
            OnPropertyChanged(() => PopupSearchDisplayName);
            OnPropertyChanged(() => PopupSortDisplayName);
        }
        #endregion

        /// <summary>
        /// Explicit implementation: the model ID reported through IModelIdentifier is the
        /// ItemLayoutID.
        /// </summary>
        int IModelIdentifier<int>.ModelID => ItemLayoutID;

        /// <summary>
        /// Two layouts are equal when their ItemLayoutID values match, whatever their other fields
        /// hold; null is never equal.
        /// </summary>
        public bool Equals(IModelIdentifier<int> other) => other != null && ItemLayoutID == other.ModelID;
    }
}
