/*
 * Holds a collection of custom field table view models and tracks which one is selected. Editing
 * is admin-only: HasChanges and HasErrors report false for anyone else. Change and error state
 * comes from this object plus the selected table. Validation switching and property notifications
 * are pushed down to every table. The indexer adds a single summary message whenever any table has
 * errors.
 */
namespace NORDABEX.UMS.Client.ViewModels.Admin
{
	#region

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Xml.Serialization;
	using Attributes.DataAnnotations;
	using FWK.UI;
	using SDK.Common.Utils.Extensions;

	#endregion

	/// <summary>
	/// View model for setup custom fields
	/// </summary>
	/// <seealso cref="Client.ViewModels.ViewModelBase"/>
	[Serializable]
	public class SetupCustomFieldsViewModel : ViewModelBase
	{
		#region Declaration Section

		#region Private Fields

		/// <summary>
		/// The custom field tables
		/// </summary>
		private CustomFieldTableViewModelCollection _customFieldTables;

		/// <summary>
		/// The selected custom field table
		/// </summary>
		private CustomFieldTableViewModel _selectedCustomFieldTable;
		#endregion
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SetupCustomFieldsViewModel"/> class.
		/// </summary>
		/// <param name="list">The list.</param>
		public SetupCustomFieldsViewModel(CustomFieldTableViewModelCollection list)
		{
			// A null list is allowed here; CustomFieldTables then creates an empty collection on
			// first access.
			_customFieldTables = list;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SetupCustomFieldsViewModel"/> class.
		/// </summary>
		/// <param name="list">The list.</param>
		public SetupCustomFieldsViewModel(IEnumerable<CustomFieldTableViewModel> list) : this(new CustomFieldTableViewModelCollection(list))
		{
		}
		#endregion

		#region Public Proeprties
		/// <summary>
		/// Gets the custom field tables.
		/// </summary>
		public CustomFieldTableViewModelCollection CustomFieldTables => _customFieldTables ?? (_customFieldTables = new CustomFieldTableViewModelCollection(new CustomFieldTableViewModel[0]));

		/// <summary>
		/// Gets or sets the selected custom field table.
		/// </summary>
		public CustomFieldTableViewModel SelectedCustomFieldTable
		{
			get { return _selectedCustomFieldTable; }
			set
			{
				if (_selectedCustomFieldTable != value)
				{
					_selectedCustomFieldTable = value;
					this.OnPropertyChanged(() => SelectedCustomFieldTable, true);
				}
			}
		}

		/// <summary>
		/// Replaces the selected custom field table.
		/// </summary>
		/// <param name="customFieldTable">The custom field table.</param>
		public void ReplaceSelectedCustomFieldTable(CustomFieldTableViewModel customFieldTable)
		{
			if (customFieldTable == null)
			{
				return;
			}

			// The current selection must be a member of CustomFieldTables, because its position is
			// where the replacement is stored.
			var index = CustomFieldTables.IndexOf(SelectedCustomFieldTable);
			CustomFieldTables[index] = customFieldTable;
			// Selecting the new instance keeps SelectedCustomFieldTable pointing at the object now
			// in the collection, not at the replaced one.
			SelectedCustomFieldTable = customFieldTable;
			this.OnPropertyChanged(() => CustomFieldTables);
		}

		/// <summary>
		/// Gets a value indicating whether this instance can edit.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit; otherwise, <c>false</c>.
		/// </value>
		public bool CanEdit => AccessManager.IsAdmin;

		/// <inheritdoc />
		public override string this[string columnName]
		{
			get { return ValidateData(columnName); }
		}

		/// <inheritdoc />
		public override bool HasChanges
		{
			// Only the selected table's pending changes are counted; edits in other tables do not
			// make this report true.
			get { return CanEdit && (base.HasChanges || SelectedCustomFieldTable?.HasChanges == true); }
		}

		/// <inheritdoc />
		public override bool HasErrors
		{
			get { return CanEdit && (base.HasErrors || SelectedCustomFieldTable?.HasErrors == true); }
		}

		/// <inheritdoc />
		public override bool IsDataAnnotationValidationEnabled
		{
			get
			{
				return base.IsDataAnnotationValidationEnabled;
			}

			set
			{
				base.IsDataAnnotationValidationEnabled = value;
				// Applied to every table, not just the selected one, so switching tables does not
				// bring back a table with a stale validation setting.
				CustomFieldTables.ForEach(t => t.IsDataAnnotationValidationEnabled = value);
			}
		}

		/// <inheritdoc />
		public override void ResetHasChanges()
		{
			base.ResetHasChanges();
			SelectedCustomFieldTable?.ResetHasChanges();
		}

		/// <inheritdoc />
		public override void NotifyAllPropertiesChanged()
		{
			base.NotifyAllPropertiesChanged();
			CustomFieldTables.ForEach(t => t.NotifyAllPropertiesChanged());
		}

		private string ValidateData(string columnName)
		{
			// Returning null while validation is off keeps every property free of errors.
			if (!IsDataAnnotationValidationEnabled)
			{
				return null;
			}

			// An empty or null name means the whole object is being validated. Because of this
			// flag, the Equals call that follows is never reached with a null name.
			var isValidatingAllProperties = string.IsNullOrEmpty(columnName);
			var errorText = base[columnName];
			var sb = new StringBuilder();
			if (!string.IsNullOrEmpty(errorText))
			{
				sb.AppendInNewLine(errorText);
			}

			// Any table with errors, selected or not, adds one general message, either for the
			// whole-object check or for the CustomFieldTables property.
			if ((isValidatingAllProperties || columnName.Equals(nameof(CustomFieldTables))) && CustomFieldTables.Where(t => t.HasErrors).FirstOrDefault() != null)
			{
				sb.AppendInNewLine("Please specify valid values for all custom field masters and details.");
			}

			return sb.ToString();
		}

		#endregion
	}
}
