/*
 * Represents one custom field attached to an entity, together with the view models for its stored
 * values. The constructor fills a missing master and subscribes to the values collection. Any
 * collection or item change then re-raises HasChanges and the Changed event, so an owner such as
 * EditCustomFieldsViewModel can react. HasChanges comes only from the master view model and the
 * values, not from the link model itself. The Export extension flattens the link into a one-row
 * DataTable of link and master IDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class CustomFieldLinkViewModel : ViewModelBase<CustomFieldLink>
    {

        #region Fields

        /// <summary>
        /// Backing field for the values; the change handler has to move with the collection
        /// whenever it is replaced.
        /// </summary>
        private DeepObservableCollection<CustomFieldValuesViewModel> _Values;

        #endregion

        #region Properties

        public Int64 CustomFieldLinkID
        {
            get { return Model.CustomFieldLinkID; }
        }

		public CustomFieldMasterViewModel CustomFieldMasterViewModel { get; set; }

        public DeepObservableCollection<CustomFieldValuesViewModel> CustomFieldValuesViewModelCollection
        {
            get { return _Values; }
            // Unsubscribing the old collection first stops it from raising Changed on a link that
            // no longer holds it; the notice is raised even when the same collection is assigned
            // again.
            set
            {
                if (_Values != null)
                {
                    _Values.CollectionOrItemChanged -= _Values_CollectionOrItemChanged;
                }

                _Values = value;

                if (_Values != null)
                {
                    _Values.CollectionOrItemChanged += _Values_CollectionOrItemChanged;
                }

                OnPropertyChanged(() => CustomFieldValuesViewModelCollection);
            }
        }

        public override bool HasChanges
        {
            get
            {
                // base.HasChanges is not consulted, so edits to the link model's own fields are
                // not counted as changes.
                var valuesResult = false;
				var listResult = false;

				if (this.CustomFieldMasterViewModel != null)
				{
					valuesResult = this.CustomFieldMasterViewModel.HasChanges;
				}

				if (CustomFieldValuesViewModelCollection != null)
                {
                    // For example, three values where only the second was edited gives true.
                    listResult = CustomFieldValuesViewModelCollection.ToList().Exists(o => o.HasChanges);
                }

				return valuesResult || listResult;
            }
        }
        
        #endregion

        #region Constructors

        public CustomFieldLinkViewModel(CustomFieldLink CustomFieldLink)
            : base(CustomFieldLink)
        {
            if (Model.CustomFieldMaster == null)
            {
                Model.CustomFieldMaster = new CustomFieldMaster();
            }
                       
            // _Values has no initializer, so this branch runs on every construction.
            if (_Values == null)
            {
                IEnumerable<CustomFieldValuesViewModel> list;

                if (CustomFieldLink.CustomFieldValues != null)
                {
                    // Each value is given this link view model as its owner, so the values refer
                    // back to this instance rather than building a new link.
                    list = CustomFieldLink.CustomFieldValues.Select(o => new CustomFieldValuesViewModel(o, this));
                }
                else
                {
                    list = new List<CustomFieldValuesViewModel>();
                }

                _Values = new DeepObservableCollection<CustomFieldValuesViewModel>(list);
            } 
            
            // The subscription comes after the collection is built, so filling it here raises no
            // Changed.
            _Values.CollectionOrItemChanged += _Values_CollectionOrItemChanged;
        }

        /// <summary>
        /// Any add, remove or item change in the values makes bindings re-read HasChanges and tells
        /// subscribers through Changed.
        /// </summary>
        private void _Values_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            this.OnPropertyChanged(() => this.HasChanges);
            this.RaiseEvent(Changed);
        }
        #endregion

        #region Events
        public event EventHandler Changed;
        #endregion
    }

    public static class CustomFieldLinkViewModelExtensions
    {
        public static DataTable Export(this CustomFieldLinkViewModel CustomFieldLinkViewModel)
		{
			// A null view model still yields the table with both columns but no rows.
			var table = new DataTable("CustomFieldLink");
            table.Columns.Add("CustomFieldLinkID", typeof(Int64));
			table.Columns.Add("CustomFieldMasterID", typeof(Int32));

			if(CustomFieldLinkViewModel != null)
			{
				// The constructor never sets CustomFieldMasterViewModel; without it the master ID is
				// read from the model's master, which the constructor always fills.
				table.Rows.Add(CustomFieldLinkViewModel.CustomFieldLinkID, CustomFieldLinkViewModel.CustomFieldMasterViewModel != null ? CustomFieldLinkViewModel.CustomFieldMasterViewModel.CustomFieldMasterID : CustomFieldLinkViewModel.Model.CustomFieldMaster.CustomFieldMasterID);
			}
			return table;
		}
    }
}
