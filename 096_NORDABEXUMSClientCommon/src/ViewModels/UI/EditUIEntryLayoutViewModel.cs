/*
 * Backs the dialog that edits one menu or toolbar entry layout, including the image it shows.
 * Assigning ResourceTypes rebuilds the image list from the public static Bitmap properties of
 * those types whose width and height both fall between 8 and 128 pixels. Assigning
 * ActiveUIEntryLayout selects the image that layout already names, and choosing an image afterward
 * writes its resource name and type back into the layout. OK turns on validation and closes with
 * true only when the layout is valid; Close closes with false.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using Reflections = NORDABEX.UMS.SDK.Common.Utils.Extensions.Reflections;
using UMSResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
    public class EditUIEntryLayoutViewModel : FormViewModelBase
    {
        #region Consts

        /// <summary>
        /// Inclusive bounds applied to both width and height in AttachResourceTypes: a 16x16 or
        /// 128x8 bitmap is listed, while a 4x16 or 256x32 one is skipped.
        /// </summary>
        const int MIN_IMAGESIZE = 8;
        const int MAX_IMAGESIZE = 128;

        #endregion

        #region Variables

        /// <summary>
        ///  ResourceTypes variable.
        /// </summary>
        IEnumerable<Type> _ResourceTypes;

        /// <summary>
        /// Active layout.
        /// </summary>
        UIEntryLayoutViewModel _ActiveMenuItemLayout;

        /// <summary>
        /// True only while AttachLayout sets the selected image, so the selection-changed handler
        /// neither writes that image back into the layout nor clears the layout's image fields when
        /// no match is found.
        /// </summary>
        bool IsAttachingLayout;

        /// <summary>
        /// RestoreOriginalNameCommand variable.
        /// </summary>
        readonly DelegateCommand _RestoreOriginalNameCommand;

        readonly DelegateCommand _OKCommand;

        readonly DelegateCommand _CloseCommand;

        readonly DelegateCommand _DeleteShortcutKeyCommand;

        /// <summary>
        /// Images offered for selection; AttachResourceTypes fills it, and it is cleared whenever
        /// ResourceTypes changes or the view model is disposed.
        /// </summary>
        readonly ObservableCollectionFilterConditionsViewModel<MenuItemImage> _MenuItemImageFilterConditions;

        #endregion

        #region Properties

        public IEnumerable<Type> ResourceTypes
        {
            get { return _ResourceTypes; }
            // Assigning the same reference does nothing. Otherwise the old types' images are
            // cleared before the new types' images are loaded, and a null value just leaves the
            // list empty.
            set
            {
                if (ReferenceEquals(_ResourceTypes, value))
                    return;

                if (_ResourceTypes != null)
                    DetachResourceTypes(_ResourceTypes);

                _ResourceTypes = value;

                if (_ResourceTypes != null)
                    AttachResourceTypes(_ResourceTypes);

                OnPropertyChanged(() => ResourceTypes);
            }
        }

        public UIEntryLayoutViewModel ActiveUIEntryLayout
        {
            get { return _ActiveMenuItemLayout; }
            // Switching layouts reselects the image matching the new layout; a null value leaves
            // the previous image selection in place, because DetachLayout only checks its
            // argument.
            set
            {
                if (ReferenceEquals(_ActiveMenuItemLayout, value))
                    return;

                if (_ActiveMenuItemLayout != null)
                    DetachLayout(_ActiveMenuItemLayout);

                _ActiveMenuItemLayout = value;

                if (_ActiveMenuItemLayout != null)
                    AttachLayout(_ActiveMenuItemLayout);

                OnPropertyChanged(() => ActiveUIEntryLayout);
            }
        }

        public ObservableCollectionFilterConditionsViewModel<MenuItemImage> MenuItemImageFilterConditions { get { return _MenuItemImageFilterConditions; } }

        #endregion

        #region Commands

        public ICommand RestoreOriginalNameCommand { get { return _RestoreOriginalNameCommand; } }

        public ICommand DeleteShortcutKeyCommand { get { return _DeleteShortcutKeyCommand; } }

        public ICommand OKCommand { get { return _OKCommand; } }
        public ICommand CloseCommand { get { return _CloseCommand; } }

        #endregion

        #region Constructors

        public EditUIEntryLayoutViewModel()
        {
            _MenuItemImageFilterConditions = new ObservableCollectionFilterConditionsViewModel<MenuItemImage>();
            // Images are listed by width, smallest first.
            _MenuItemImageFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription(Reflections.PropertyName<MenuItemImage>(o => o.Width), ListSortDirection.Ascending));
            _MenuItemImageFilterConditions.SelectedItemChanged += MenuItemImageFilterConditions_SelectedItemChanged;

            _RestoreOriginalNameCommand = new DelegateCommand(DoRestoreOriginalNameCommand, CanDoRestoreOriginalNameCommand);
            _DeleteShortcutKeyCommand = new DelegateCommand(DoDeleteShortcutKeyCommand, CanDoDeleteShortcutKeyCommand);
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Copies the chosen image into the active layout. Picking an image while ShowImage is None
        /// switches it to AlwaysShow so the choice is visible, and other ShowImage values are kept.
        /// Clearing the selection empties both resource fields.
        /// </summary>
        void MenuItemImageFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            if (IsAttachingLayout)
                return;

            UIEntryLayoutViewModel layout = ActiveUIEntryLayout;
            if (layout == null)
                return;

            MenuItemImage SelectedItem = MenuItemImageFilterConditions.SelectedItem;
            if (SelectedItem != null)
            {
                if (layout.ShowImage == ShowImageType.None)
                    layout.ShowImage = ShowImageType.AlwaysShow;

                layout.ImageResourceName = SelectedItem.ResourceName;
                layout.ImageResourceType = SelectedItem.ResourceType;
            }
            else
            {
                layout.ImageResourceType = string.Empty;
                layout.ImageResourceName = string.Empty;
            }
        }

        void DoDeleteShortcutKeyCommand()
        {
            if (CanDoDeleteShortcutKeyCommand() == false)
                return;

            UIEntryLayoutViewModel layout = ActiveUIEntryLayout;
            if (layout == null)
                return;

            // Setting an empty string is how the shortcut is removed; the command is enabled only
            // when the layout reports CanSetShortcutKey.
            layout.ShortcutKeys = string.Empty;
        }

        bool CanDoDeleteShortcutKeyCommand()
        {
            UIEntryLayoutViewModel Layout = ActiveUIEntryLayout;
            if (Layout == null)
                return false;

            return Layout.CanSetShortcutKey;
        }

        void DoRestoreOriginalNameCommand()
        {
            if (CanDoRestoreOriginalNameCommand() == false)
                return;

            UIEntryLayoutViewModel layout = ActiveUIEntryLayout;
            if (layout == null)
                return;

            // Puts back OriginalName, discarding any edited display name.
            layout.DisplayName = layout.OriginalName;
        }

        bool CanDoRestoreOriginalNameCommand()
        {
            return ActiveUIEntryLayout != null;
        }

        void DoOKCommand()
        {
            if (CanDoOKCommand() == false)
                return;

            UIEntryLayoutViewModel Layout = ActiveUIEntryLayout;
            if (Layout == null)
                return;

            // Validation is switched on at the first OK if it is off, and
            // NotifyAllPropertiesChanged then makes bindings re-read every property so errors
            // appear. An invalid layout keeps the dialog open.
            if (Layout.IsDataAnnotationValidationEnabled == false)
            {
                Layout.IsDataAnnotationValidationEnabled = true;
                Layout.NotifyAllPropertiesChanged();
            }

            if (Layout.IsValid == false)
                return;

            // true tells the listener the edit was accepted; DoCloseCommand passes false instead.
            RaiseRequestClose(true);
        }

        bool CanDoOKCommand()
        {
            return ActiveUIEntryLayout != null;
        }

        void DoCloseCommand()
        {
            if (CanDoCloseCommand() == false)
                return;

            RaiseRequestClose(false);
        }

        bool CanDoCloseCommand() { return true; }

        /// <summary>
        /// Rebuilds the image list from scratch; a null argument throws ArgumentNullException,
        /// though the ResourceTypes setter only calls this with a non-null value.
        /// </summary>
        void AttachResourceTypes(IEnumerable<Type> Types)
        {
            if (Types == null)
                throw new ArgumentNullException(nameof(Types));

            MenuItemImageFilterConditions.ClearItems();
            // DeferUpdate batches the additions, and ApplyFilter runs after the using block so the
            // filter sees the full list.
            using (MenuItemImageFilterConditions.DeferUpdate())
            {
                // Only public static properties typed as Bitmap are read, using GetValue(null,
                // null) because they are static; a property whose value is null is skipped.
                foreach (Type type in Types)
                    foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(o => Reflections.TypeIs(o.PropertyType, typeof(System.Drawing.Bitmap))))
                    {
                        System.Drawing.Bitmap bitmap = property.GetValue(null, null) as System.Drawing.Bitmap;
                        if (bitmap == null)
                            continue;

                        // The type string is the type's full name, a comma, a space and its
                        // assembly's short name; for example, type Res.Icons in assembly Res gives
                        // "Res.Icons, Res". FindImage compares against this exact text.
                        if (bitmap.Width >= MIN_IMAGESIZE && bitmap.Height >= MIN_IMAGESIZE && bitmap.Height <= MAX_IMAGESIZE && bitmap.Width <= MAX_IMAGESIZE)
                            MenuItemImageFilterConditions.AllItems.Add(new MenuItemImage(bitmap, property.Name, type.FullName + ", " + type.Assembly.GetName().Name));
                    }
            }
            MenuItemImageFilterConditions.ApplyFilter();
        }

        void DetachResourceTypes(IEnumerable<Type> Types)
        {
            if (Types == null)
                throw new ArgumentNullException(nameof(Types));

            // Clears the whole list regardless of which types are passed; the argument is only
            // null-checked.
            MenuItemImageFilterConditions.ClearItems();
        }

        void AttachLayout(UIEntryLayoutViewModel LayoutViewModel)
        {
            if (LayoutViewModel == null)
                throw new ArgumentNullException(nameof(LayoutViewModel));

            // Set around the selection so the changed handler returns at once, and reset in
            // finally even if the lookup throws.
            IsAttachingLayout = true;
            try
            {
                MenuItemImageFilterConditions.SelectedItem = FindImage(LayoutViewModel);
            }
            finally { IsAttachingLayout = false; }
        }

        void DetachLayout(UIEntryLayoutViewModel LayoutViewModel)
        {
            if (LayoutViewModel == null)
                throw new ArgumentNullException(nameof(LayoutViewModel));
        }

        /// <summary>
        /// Returns null when the layout names no image, or when no listed image matches both its
        /// resource name and its type, for instance because ResourceTypes is unset or the bitmap
        /// fell outside the size bounds.
        /// </summary>
        MenuItemImage FindImage(UIEntryLayoutViewModel LayoutViewModel)
        {
            if (LayoutViewModel == null)
                throw new ArgumentNullException(nameof(LayoutViewModel));

            if (String.IsNullOrEmpty(LayoutViewModel.ImageResourceName) || String.IsNullOrEmpty(LayoutViewModel.ImageResourceType))
                return null;

            return MenuItemImageFilterConditions.AllItems.Where(o => (o.ResourceName == LayoutViewModel.ImageResourceName) && (o.ResourceType == LayoutViewModel.ImageResourceType)).FirstOrDefault();
        }

        #endregion

        #region ViewModelBase - Overrides

        /// <summary>
        /// Called when [dispose].
        /// </summary>
        protected override void OnDispose()
        {
            if (IsDisposed == false)
            {
                // Life-time of resourceTypes is beyond the context of this class, therefore it will not be disposed here.
                ResourceTypes = null;
            }

            base.OnDispose();
        }

        /// <summary>
        /// The title is the localized EditMenuItem text for menu bar items, or EditToolBarItem for
        /// toolbar items; it is empty when there is no layout or the layout is neither kind.
        /// </summary>
        protected override string GetFormText()
        {
            UIEntryLayoutViewModel Layout = ActiveUIEntryLayout;
            if (Layout == null)
                return string.Empty;

            if (Layout.IsMenuBarItem)
                return UMSResourceHolder.GetString("EditMenuItem");

            if (Layout.IsToolBarItem)
                return UMSResourceHolder.GetString("EditToolBarItem");

            return string.Empty;
        }

        #endregion
    }
}
