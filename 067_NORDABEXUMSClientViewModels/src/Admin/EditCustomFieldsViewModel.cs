/*
 * Drives a form that edits the custom field values linked to one entity. Load fetches the links
 * for a table type, an entity and an optional inventory item type from the administration service,
 * wraps them in view models and listens to the collection so that any change raises Changed. Save
 * stamps the entity ID on every link, sends only the links that have changes, then reloads using
 * the table type passed to Save. The OK command is always enabled and only asks the form to close
 * with true.
 */
using System;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class EditCustomFieldsViewModel : FormViewModelBase
    {
        public event EventHandler Changed;

        #region Fields

        /// <summary>
        /// Replaced on each Load; the handler moves from the old collection to the new one, so only
        /// the current links raise Changed.
        /// </summary>
        private DeepObservableCollection<CustomFieldLinkViewModel> _Links;

        private DelegateCommand _OkCommand;

        /// <summary>
        /// Remembered from the last Load so the reload after Save asks for the same inventory item
        /// type.
        /// </summary>
        private int? _InventoryItemTypeID;

        #endregion

        #region Properties

        public ICommand OkCommand
        {
            get { return _OkCommand; }
        }

        public DeepObservableCollection<CustomFieldLinkViewModel> Links
        {
            get { return _Links; }
            set
            {
                if (_Links != value)
                {
                    if (_Links != null)
                    {
                        _Links.CollectionOrItemChanged -= _Links_CollectionOrItemChanged;
                    }

                    _Links = value;

                    if (_Links != null)
                    {
                        _Links.CollectionOrItemChanged += _Links_CollectionOrItemChanged;
                    }

                    OnPropertyChanged(() => Links);
                }
            }
        }

        /// <summary>
        /// Checks every value of every link with no early exit, so one invalid value makes the form
        /// invalid; an empty or null link list counts as valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                var isValid = true;
                if (_Links != null)
                {
                    foreach (var link in _Links)
                    {
                        foreach (var cfValueVM in link.CustomFieldValuesViewModelCollection)
                        {
                            if (!cfValueVM.IsValid)
                            {
                                isValid = false;
                            }
                        }
                    }
                }
                return isValid;
            }
        }

        public override bool HasChanges
        {
            get
            {
                // True when any link reports changes; an empty list gives false.
                return _Links.ToList().Exists(o => o.HasChanges);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// With load set to false the links start empty, and Load must be called before the form
        /// shows any data.
        /// </summary>
        public EditCustomFieldsViewModel(CustomFieldTableType tableType, long? entityID = null, bool load = true, int? inventoryItemTypeID = null)
        {
            // CanDoOk always returns true, so the command is never disabled.
            _OkCommand = new DelegateCommand(() => DoOk(), () => CanDoOk());

            _Links = new DeepObservableCollection<CustomFieldLinkViewModel>();
            if (load)
            {
                this.Load(tableType, entityID, inventoryItemTypeID);    
            }    
        }

        #endregion

        #region Methods

        public void Save(CustomFieldTableType tableType, long entityID)
        {
            if (_Links != null)
            {
                foreach (var link in _Links)
                {
                    // Assigned on every link, changed or not, so links loaded without an entity ID
                    // take the saved entity's ID. This alone does not mark a link as changed,
                    // because a link's HasChanges looks only at its master view model and values.
                    link.Model.EntityCustom.EntityID = entityID;

                    if (link.HasChanges)
                    {
                        // Each changed link is saved in its own service call together with the
                        // current user's ID.
                        RemoteObjects.Invoke<IAdministration>(r => r.SaveCustomFieldLink(link.Model, AccessManager.UserIDNo));
                    }
                }
                // Reloads from the server so IDs assigned on save are picked up and change
                // tracking starts over; the item type of the last load is passed again.
                this.Load(tableType, entityID, _InventoryItemTypeID);
            }
        }

        public void Load(CustomFieldTableType tableType, long? entityID, int? inventoryItemTypeID = null)
        {
            // Unsubscribing first keeps the discarded collection from raising Changed after it is
            // replaced.
            if (_Links != null) { _Links.CollectionOrItemChanged -= _Links_CollectionOrItemChanged; }
            _InventoryItemTypeID = inventoryItemTypeID;
            var list = RemoteObjects.Invoke<IAdministration, ModelCollection<CustomFieldLink>>(r => r.ListCustomFieldLinks(entityID, tableType, inventoryItemTypeID));
            
            var links = list.Select(o => new CustomFieldLinkViewModel(o));

            // The field is set directly instead of through Links, so the notice and the
            // subscription are done by hand on the next two lines.
            _Links = new DeepObservableCollection<CustomFieldLinkViewModel>(links);
            this.OnPropertyChanged(() => Links);
            _Links.CollectionOrItemChanged += _Links_CollectionOrItemChanged;
        }

        public void Clear()
        {
            // Unsubscribing before clearing means the clear itself raises no Changed; the same
            // collection stays in place but stays silent until Load runs again.
            if (_Links != null)
            {
                _Links.CollectionOrItemChanged -= _Links_CollectionOrItemChanged;
                _Links.Clear();
            }
        }

        private void _Links_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            this.RaiseEvent(Changed);
        }

        #endregion

        #region Commands

        public Boolean CanDoOk()
        {
            return true;
        }

        public void DoOk()
        {
            // Only asks the owning view to close with a true result; it does not call Save.
            RaiseRequestClose(true);
        }

        #endregion
    }
}
