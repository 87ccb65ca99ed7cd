/*
 * Lets the user choose which of the given item types to add, and stores the choice on the form
 * model when the user moves next. Each available type is wrapped in a selectable view model
 * labelled with its DescriptiveEnum text. These are held in a deep observable collection whose
 * item-changed event is subscribed only while the page is active. Validation goes through the
 * string indexer, which reports an error only after a continue attempt and only when nothing is
 * selected. From this page the user can cancel or go next; back and finish are disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
	/// <summary>
	/// This is a ViewModel class for the welcome page for the <see cref="MassAddConfigForm"/>.
	/// </summary>
	internal class MassAddWelcomePageViewModel : WizardPageViewModel<MassAddFormViewModel>
	{
		/// <summary>
		/// Stays false until the first next attempt, so no error is shown before the user tries to
		/// continue; once set it is never cleared here.
		/// </summary>
		private bool _continueAttempted;
		private readonly DeepObservableCollection<SelectableViewModel<Enum>> _selectableItemTypes;

		/// <summary>
		/// Mass Add Item Types resource string.
		/// </summary>
		public string MassAddItemTypesString => MassAddDocumentsNotesContactsResources.MassAddItemTypes;

		/// <summary>
		/// Select Mass Add Item Types resource string.
		/// </summary>
		public string SelectMassAddItemTypesString => MassAddDocumentsNotesContactsResources.SelectMassAddItemTypes;

		/// <summary>
		/// Collection of selectable <see cref="MassAddDocumentsNotesContactsType"/>.
		/// </summary>
		public DeepObservableCollection<SelectableViewModel<Enum>> SelectableItemTypes => _selectableItemTypes;

		public MassAddWelcomePageViewModel(List<MassAddDocumentsNotesContactsType> availableTypes)
		{
			Name = MassAddDocumentsNotesContactsResources.WelcomePageTitle;
			Description = MassAddDocumentsNotesContactsResources.WelcomePageDescription;
			// Keeps the order of availableTypes and stores each value boxed as Enum, which is cast
			// back in ValidateMoveNextCore.
			_selectableItemTypes = availableTypes.Select(enumValue => new SelectableViewModel<Enum>(enumValue, DescriptiveEnum<MassAddDocumentsNotesContactsType>.Entries[enumValue])).ToDeepObservableCollection();
		}

		/// <summary>
		/// Gets the error message for the property with the given name.
		/// </summary>
		public override string this[string columnName]
		{
			get
			{
				if (_continueAttempted)
				{
					// A blank name asks for the whole-page error, which ValidateMoveNextCore reads
					// with this[string.Empty]; any other property name gets an empty string.
					if (string.IsNullOrWhiteSpace(columnName) || columnName == nameof(SelectableItemTypes))
					{
						if (_selectableItemTypes == null || !_selectableItemTypes.Any(item => item.IsSelected))
						{
							return MassAddDocumentsNotesContactsResources.AtLeastOneSelectionRequired;
						}
					}
				}

				return string.Empty;
			}
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanMoveBackCore()
		{
			return false;
		}

		protected override bool GetCanMoveNextCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection direction)
		{
			// Removing before adding keeps a single subscription even if the page is activated
			// twice without being deactivated.
			_selectableItemTypes.ItemChanged -= SelectableItemTypes_ItemChanged;
			_selectableItemTypes.ItemChanged += SelectableItemTypes_ItemChanged;
		}

		protected override void OnDeactivated(MoveDirection direction)
		{
			_selectableItemTypes.ItemChanged -= SelectableItemTypes_ItemChanged;
		}

		protected override bool ValidateMoveBackCore()
		{
			return false;
		}

		protected override bool ValidateMoveNextCore()
		{
			_continueAttempted = true;

			// The flag must be set first, or the indexer would return an empty string and
			// validation would always pass.
			string errorMessage = this[string.Empty];
			bool isValid = string.IsNullOrWhiteSpace(errorMessage);

			if (isValid)
			{
				// The selected types keep the order of availableTypes.
				FormModel.TypeSelections = _selectableItemTypes.Where(item => item.IsSelected).Select(item => (MassAddDocumentsNotesContactsType)item.Item).ToList();
			}
			else
			{
				// Makes the view re-read the error for SelectableItemTypes now that it is active.
				OnPropertyChanged(nameof(SelectableItemTypes));
				FormModel.ShowErrorMessage(errorMessage);
			}

			return isValid;
		}

		private void SelectableItemTypes_ItemChanged(object sender, CollectionItemChangedEventArgs e)
		{
			// Only IsSelected changes refresh the collection's error, so after a failed attempt
			// the message clears as soon as a type is selected; null arguments are ignored through
			// ?..
			if (e?.ChangedPropertyName == nameof(SelectableViewModel<Enum>.IsSelected))
			{
				OnPropertyChanged(nameof(SelectableItemTypes));
			}
		}
	}
}
