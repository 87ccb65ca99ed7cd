/*
 * Shows a summary before the job starts: the customer locations and, for each selected item type,
 * a header with its item count plus a list of item descriptions. When the page is entered moving
 * forward, it sets IsLoading and builds the summary through the form model's DoBackgroundWork. The
 * completion callback stores the summary in AddedItems and clears IsLoading. While loading,
 * cancel, back and next are disabled. Moving next requires the user to confirm in a Yes/No box
 * that names the location count and the selected types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Input;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
	/// <summary>
	/// This is a ViewModel class for the review page for the <see cref="MassAddConfigForm"/>.
	/// </summary>
	internal class MassAddReviewPageViewModel : WizardPageViewModel<MassAddFormViewModel>
	{
		private bool _isLoading;
		/// <summary>
		/// Each pair is a header of the form "&lt;type description&gt;: &lt;count&gt;" and the
		/// newline-separated descriptions of that type's items.
		/// </summary>
		private ObservableCollection<KeyValuePair<string, string>> _addedItems;

		/// <summary>
		/// The full list of <see cref="MassAddCustLocViewModel"/> to be updated.
		/// </summary>
		public ObservableCollection<MassAddCustLocViewModel> CustomerLocations => FormModel.CustomerLocations;

		/// <summary>
		/// Title of the customer location list.
		/// </summary>
		public string CustomerLocationCountLabel => MassAddDocumentsNotesContactsResources.CustomerLocationCount + CustomerLocations.Count.ToString();

		/// <summary>
		/// LOADING string resource.
		/// </summary>
		public string LoadingString => MassAddDocumentsNotesContactsResources.Loading;

		/// <summary>
		/// List of <see cref="MassAddDocumentsNotesContactsType"/> and their corresponding list of <see cref="ModelBase"/>
		/// to be updated.
		/// </summary>
		public ObservableCollection<KeyValuePair<string, string>> AddedItems
		{
			get => _addedItems;
			set
			{
				_addedItems = value;
				OnPropertyChanged(nameof(AddedItems));
			}
		}

		/// <summary>
		/// Whether the ViewModel is currently loading data. Setting the value fires
		/// PropertyChanged.
		/// </summary>
		public bool IsLoading
		{
			get => _isLoading;

			set
			{
				// Assigning the current value raises no notifications. A real change also
				// refreshes CanCancel, CanMoveNext and CanMoveBack, which all depend on it.
				if (_isLoading == value)
				{
					return;
				}

				_isLoading = value;

				OnPropertyChanged(nameof(IsLoading));
				OnPropertyChanged(nameof(CanCancel));
				OnPropertyChanged(nameof(CanMoveNext));
				OnPropertyChanged(nameof(CanMoveBack));
			}
		}

		public MassAddReviewPageViewModel()
		{
			Name = MassAddDocumentsNotesContactsResources.ReviewPageTitle;
			Description = MassAddDocumentsNotesContactsResources.ReviewPageDescription;
		}

		protected override string GetNextButtonText()
		{
			// The next button is labelled with a fixed literal rather than a resource.
			return "Process";
		}

		protected override bool GetCanCancelCore()
		{
			return !IsLoading;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanMoveBackCore()
		{
			return !_isLoading;
		}

		protected override bool GetCanMoveNextCore()
		{
			return !_isLoading;
		}

		protected override void OnActivated(MoveDirection direction)
		{
			// Arriving by Back keeps the last built AddedItems; only forward arrival rebuilds it.
			if(direction != MoveDirection.Next)
			{
				return;
			}

			IsLoading = true;
			FormModel.DoBackgroundWork(LoadAddedItems, OnAddedItemsLoaded);

			// Both properties are computed from the form model, so the page raises their
			// notifications itself to make the view re-read the current values.
			OnPropertyChanged(nameof(CustomerLocationCountLabel));
			OnPropertyChanged(nameof(CustomerLocations));
		}

		protected override void OnDeactivated(MoveDirection direction)
		{

		}

		protected override bool ValidateMoveBackCore()
		{
			return !_isLoading;
		}

		protected override bool ValidateMoveNextCore()
		{
			// Returns true only on Yes. ReviewConfirmation is filled with the location count and
			// the selected types joined by ", ".
			return FormModel.ShowMessageBox(FormModel.OwnerForm, string.Format(MassAddDocumentsNotesContactsResources.ReviewConfirmation,
				FormModel.CustomerLocations.Count, string.Join(", ", FormModel.TypeSelections)), MassAddDocumentsNotesContactsResources.Title, MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) == DialogResult.Yes;
		}

		private void LoadAddedItems(DoWorkEventArgs e)
		{
			// Runs as the work step; the collection placed in e.Result is read by
			// OnAddedItemsLoaded. Headers use the type's DescriptiveEnum text and the list's
			// count.
			e.Result = FormModel.GetAddedItemsDictionary().Select(keyValuePair =>
			new KeyValuePair<string, string>(GetHeaderString(DescriptiveEnum<MassAddDocumentsNotesContactsType>.Entries[keyValuePair.Key], keyValuePair.Value.Count), GetItemsString(keyValuePair.Value, keyValuePair.Key))).ToObservableCollection();
		}

		private void OnAddedItemsLoaded(RunWorkerCompletedEventArgs e)
		{
			// A result of any other type leaves AddedItems null; IsLoading is cleared either way.
			AddedItems = e.Result as ObservableCollection<KeyValuePair<string, string>>;
			IsLoading = false;
		}

		private string GetItemsString(IList<ModelBase> items, MassAddDocumentsNotesContactsType itemType)
		{
			StringBuilder sb = new StringBuilder();

			// Each description is added with AppendLine, so the text ends with a line break when
			// there are items and is empty when there are none.
			foreach (ModelBase item in items)
			{
				sb.AppendLine(MassAddDocumentsNotesContactsUtils.GetItemDescription(item, itemType));
			}

			return sb.ToString();
		}

		private string GetHeaderString(string key, int count)
		{
			// Example: key "X" with count 2 gives "X: 2".
			StringBuilder sb = new StringBuilder();

			sb.Append(key);
			sb.Append(": ");
			sb.Append(count);

			return sb.ToString();
		}
	}
}
