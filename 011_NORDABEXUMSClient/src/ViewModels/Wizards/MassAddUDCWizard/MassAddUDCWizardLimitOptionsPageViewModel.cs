/*
 * Lets the user build a list of UDCs through an edit dialog, pick inventory item types and set
 * base limit options before going on in the wizard. Add, Edit and Delete change the UDCs
 * collection, re-sort it by caption after Add and Edit, and recompute HasInventoryUDC; each path
 * ends with a can-move-next notification. Moving next needs at least one UDC, and, if any UDC has
 * inventory type, at least one selected item type; validation then defers to the base limit
 * options and may ask the user to confirm. OnActivated must run before item-type selection changes
 * are tracked and before UDCs is read, since it creates the list when none exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.UDC;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.UDCs;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory;
using NORDABEX.UMS.Client.Common.Windows.UDC;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard
{
	public class MassAddUDCWizardLimitOptionsPageViewModel : WizardPageViewModel
	{
		private UDCViewModel selectedUDC;

		private readonly BaseLimitOptionsViewModel _baseLimitOptionsViewModel;

		/// <summary>
		/// Starts true; nothing in this class sets it to another value.
		/// </summary>
		private bool _IsBaseLimitEnabled = true;

		/// <summary>
		/// Cached flag, recomputed after each Add, Edit and Delete rather than read live from UDCs.
		/// </summary>
		private bool hasInventoryUDC;

		private DelegateCommand _AddCommand;

		private DelegateCommand _EditCommand;

		private DelegateCommand _DeleteCommand;

		private DeepObservableCollection<UDCViewModel> _udcs;

		private DeepObservableCollection<SelectableViewModel<InventoryItemType>> _selectableItemTypes;

		public DeepObservableCollection<UDCViewModel> UDCs
		{
			get
			{
				return _udcs;
			}
			set
			{
				if (_udcs != value)
				{
					OnPropertyChanging(() => UDCs);
					_udcs = value;
					OnPropertyChanged(() => UDCs);
					// Replacing the collection can change the move-next condition, so the wizard
					// is told to query GetCanMoveNextCore again.
					RaiseCanMoveNextChanged();
				}
			}
		}

		public UDCViewModel SelectedUDC
		{
			get
			{
				return selectedUDC;
			}
			set
			{
				if (selectedUDC != value)
				{
					OnPropertyChanging(() => SelectedUDC);
					selectedUDC = value;
					OnPropertyChanged(() => SelectedUDC);
				}
			}
		}

		public bool IsBaseLimitEnabled
		{
			get
			{
				return _IsBaseLimitEnabled;
			}
			set
			{
				if (_IsBaseLimitEnabled != value)
				{
					_IsBaseLimitEnabled = value;
					OnPropertyChanged(() => IsBaseLimitEnabled);
				}
			}
		}

		public bool HasInventoryUDC
		{
			get
			{
				return hasInventoryUDC;
			}
			set
			{
				if (hasInventoryUDC == value)
				{
					return;
				}
				hasInventoryUDC = value;
				RaiseCanMoveNextChanged();
				OnPropertyChanged(() => HasInventoryUDC);
			}
		}

		public ICommand AddCommand => _AddCommand;

		public ICommand EditCommand => _EditCommand;

		public ICommand DeleteCommand => _DeleteCommand;

		public ICommand SelectionChanged
		{
			get;
			private set;
		}

		public BaseLimitOptionsViewModel BaseLimitOptionsViewModel => _baseLimitOptionsViewModel;

		public override IWin32Window Owner
		{
			get
			{
				return base.Owner;
			}
			set
			{
				base.Owner = value;
				// Passes the owner window on to the nested limit options view model as well, so
				// its dialogs share this parent.
				BaseLimitOptionsViewModel.Owner = value;
			}
		}

		public DeepObservableCollection<SelectableViewModel<InventoryItemType>> SelectableItemTypes
		{
			get
			{
				return _selectableItemTypes;
			}
			set
			{
				if (_selectableItemTypes != value)
				{
					OnPropertyChanging("SelectableItemTypes");
					_selectableItemTypes = value;
					OnPropertyChanged("SelectableItemTypes");
					RaiseCanMoveNextChanged();
				}
			}
		}

		public IEnumerable<InventoryItemType> ItemTypes
		{
			get;
			private set;
		}

		public MassAddUDCWizardLimitOptionsPageViewModel()
		{
			base.Name = ResourceHolder.GetString("MassAddUDCWizard_Title");
			base.Description = ResourceHolder.GetString("MassAddUDCWizard_LimitOptions_Description");
			// CanAdd always returns true; Edit and Delete are enabled only while a UDC is
			// selected.
			_AddCommand = new DelegateCommand(Add, CanAdd);
			_EditCommand = new DelegateCommand(Edit, CanEdit);
			_DeleteCommand = new DelegateCommand(Delete, CanDelete);
			_baseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create();
			_baseLimitOptionsViewModel.IsExcludeEnabled = false;
			// Item types are loaded once, at construction, from the remote inventory service for
			// the current company.
			ItemTypes = RemoteObjects.Invoke((IInventory objInventory) => objInventory.ListInventoryItemTypes(AccessManager.CompanyID));
			// No IDs are passed, so every item type starts unselected.
			SelectableItemTypes = GetSelectableInventoryItemTypes(ItemTypes);
		}

		private void SelectableItemTypes_ItemChanged(object sender, CollectionItemChangedEventArgs e)
		{
			// Only IsSelected changes affect the move-next rule; other item property changes and
			// null arguments are ignored.
			if (e?.ChangedPropertyName == "IsSelected")
			{
				OnPropertyChanged("SelectableItemTypes");
				RaiseCanMoveNextChanged();
			}
		}

		private static DeepObservableCollection<SelectableViewModel<InventoryItemType>> GetSelectableInventoryItemTypes(IEnumerable<InventoryItemType> itemtypes, params int[] itemTypeIDs)
		{
			IEnumerable<SelectableViewModel<InventoryItemType>> source = itemtypes?.Select(delegate(InventoryItemType uscf)
			{
				SelectableViewModel<InventoryItemType> selectableViewModel = new SelectableViewModel<InventoryItemType>(uscf, "", null)
				{
					IsSelected = itemTypeIDs.Any((int id) => id == uscf?.InventoryItemTypeID)
				};
				// Clears change tracking so the initial selection is not counted as a user edit.
				selectableViewModel.ResetHasChanges();
				return selectableViewModel;
			});
			// A null item type list gives an empty collection instead of null.
			return new DeepObservableCollection<SelectableViewModel<InventoryItemType>>(source ?? Enumerable.Empty<SelectableViewModel<InventoryItemType>>());
		}

		protected override bool GetCanMoveNextCore()
		{
			// Example: one inventory UDC and no selected item type gives false; only non-inventory
			// UDCs need just one entry.
			if (UDCs.Any((UDCViewModel x) => x.UDCType == UDCTypes.Inventory))
			{
				return SelectableItemTypes.Any((SelectableViewModel<InventoryItemType> y) => y.IsSelected);
			}
			return UDCs.Any();
		}

		protected override bool GetCanMoveBackCore()
		{
			return false;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection Direction)
		{
			// Removing before adding keeps the handler attached exactly once over repeated
			// activations.
			_selectableItemTypes.ItemChanged -= SelectableItemTypes_ItemChanged;
			_selectableItemTypes.ItemChanged += SelectableItemTypes_ItemChanged;
			// Keeps an existing list on return visits and creates an empty one the first time.
			UDCs = UDCs ?? new DeepObservableCollection<UDCViewModel>();
		}

		protected override void OnDeactivated(MoveDirection Direction)
		{
			if (Direction == MoveDirection.Next)
			{
				// Item-type selections left from a deleted or edited inventory UDC are cleared so
				// they are not carried forward.
				if (!UDCs.Any((UDCViewModel x) => x.UDCType == UDCTypes.Inventory) && SelectableItemTypes.Any((SelectableViewModel<InventoryItemType> y) => y.IsSelected))
				{
					SelectableItemTypes.ForEach(delegate(SelectableViewModel<InventoryItemType> type)
					{
						type.IsSelected = false;
					});
				}
				BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
			}
		}

		protected override bool ValidateMoveNextCore()
		{
			// Switches on validation so IsValid reflects the current option values.
			if (!BaseLimitOptionsViewModel.IsValidating)
			{
				BaseLimitOptionsViewModel.IsValidating = true;
			}
			if (!BaseLimitOptionsViewModel.IsValid)
			{
				return false;
			}
			// Choosing no limit reset needs explicit confirmation; any answer other than Yes keeps
			// the user on this page.
			if (BaseLimitOptionsViewModel.SelectedLimitOption == ControlEnumerations.LimitOptions.NoLimitReset)
			{
				string message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UDC_LimitResetConfirmation);
				if (MessageBox.Show(Owner, message, base.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
				{
					return false;
				}
			}
			return true;
		}

		protected override bool ValidateMoveBackCore()
		{
			return false;
		}

		private List<UDCViewModel> UsedUDCs()
		{
			List<UDCViewModel> list = new List<UDCViewModel>();
			// Copies the current UDCs into a new list that the edit dialog receives as the UDCs
			// already in use.
			foreach (UDCViewModel udc in UDCs)
			{
				list.Add(udc);
			}
			return list;
		}

		public bool CanAdd()
		{
			return true;
		}

		public void Add()
		{
			bool? dialogResult;
			// The edit dialog starts from a new empty UDC; the company ID is set only after the
			// dialog is confirmed.
			EditUDCViewModel vm = new EditUDCViewModel(new UDCViewModel(new NORDABEX.UMS.Shared.Models.UDC()), UsedUDCs(), AccessManager.CompanyID);
			using (EditUDCWindow editUDCWindow = new EditUDCWindow())
			{
				editUDCWindow.OwnerForm = base.FormModel.Owner;
				vm.OwnerForm = base.FormModel.Owner;
				editUDCWindow.DataContext = vm;
				dialogResult = editUDCWindow.ShowDialog();
			}
			if (dialogResult == true)
			{
				vm.ViewModel.Model.CompanyID = AccessManager.CompanyID;
				UDCs.Add(vm.ViewModel);
				// Sorting builds a new collection, which goes through the UDCs setter and raises
				// its notifications.
				UDCs = UDCs.OrderBy((UDCViewModel o) => o.Caption).ToDeepObservableCollection();
				OnPropertyChanged(() => UDCs);
				HasInventoryUDC = UDCs.Any((UDCViewModel x) => x.UDCType == UDCTypes.Inventory);
			}
		}

		public bool CanEdit()
		{
			return SelectedUDC != null;
		}

		public void Edit()
		{
			bool? dialogResult;
			// Edits a deep clone, so cancelling the dialog leaves the selected UDC unchanged.
			EditUDCViewModel vm = new EditUDCViewModel(new UDCViewModel(SelectedUDC.Model.DeepCloneEx()), UsedUDCs(), AccessManager.CompanyID);
			using (EditUDCWindow editUDCWindow = new EditUDCWindow())
			{
				editUDCWindow.OwnerForm = base.FormModel.Owner;
				vm.OwnerForm = base.FormModel.Owner;
				editUDCWindow.DataContext = vm;
				dialogResult = editUDCWindow.ShowDialog();
			}
			if (dialogResult == true)
			{
				// The edited copy replaces the original at its position before the list is
				// re-sorted by caption.
				int index = UDCs.IndexOf(SelectedUDC);
				UDCs[index] = vm.ViewModel;
				SelectedUDC = UDCs[index];
				UDCs = UDCs.OrderBy((UDCViewModel o) => o.Caption).ToDeepObservableCollection();
				OnPropertyChanged(() => UDCs);
				HasInventoryUDC = UDCs.Any((UDCViewModel x) => x.UDCType == UDCTypes.Inventory);
			}
		}

		public bool CanDelete()
		{
			return SelectedUDC != null;
		}

		public void Delete()
		{
			if (SelectedUDC != null)
			{
				// Removal changes the existing collection without passing through the setter, so
				// the notifications are raised here by hand.
				UDCs.Remove(SelectedUDC);
				OnPropertyChanged(() => UDCs);
				HasInventoryUDC = UDCs.Any((UDCViewModel x) => x.UDCType == UDCTypes.Inventory);
				RaiseCanMoveNextChanged();
			}
		}
	}
}
