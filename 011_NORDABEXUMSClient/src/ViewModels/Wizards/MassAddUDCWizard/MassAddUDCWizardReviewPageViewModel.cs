/*
 * Wizard review page that, on activation, fetches the recipients matching the earlier pages'
 * choices and shows how many distinct customers, locations and inventory items they cover.
 * OnActivated marks the page busy, empties the list and queues PopulateDataGrid on a background
 * thread. PopulateDataGrid reads the limit-options page, calls the remote service, and swaps in a
 * new collection on the UI thread. Replacing the collection, or removing an item from it,
 * recomputes the counts. Leaving the page clears the flags and count texts.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.MassAddUDCWizard;
using NORDABEX.UMS.Shared.Models.UDCs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.MassAddUDCWizard
{
	public class MassAddUDCWizardReviewPageViewModel : WizardPageViewModel
	{
		#region Fields

		private ObservableCollection<MassAddUDCWizardReviewViewModel> _udcReceipients;

		private bool _hasCustomerUDC;
		private bool _hasLocationUDC;
		private bool _hasInventoryUDC;

		/// <summary>
		/// Counter rather than a flag: IsProcessing is true while it is above zero, so every true
		/// set must be paired with a false set. Two trues and one false leave it at 1, still busy.
		/// </summary>
		private int _isProcessing;

		private string _custUDCCount;
		private string _locUDCCount;
		private string _inventoryUDCCount;

		#endregion Fields

		#region Properties

		public MassAddUDCWizardLimitOptionsPageViewModel PreviousViewModel
		{
			// Null when the previous page is of any other type.
			get { return base.PreviousViewModel as MassAddUDCWizardLimitOptionsPageViewModel; }
		}

		public Boolean IsProcessing
		{
			get
			{
				return _isProcessing > 0;
			}
			set
			{
				if (value)
					Interlocked.Increment(ref _isProcessing);
				else
					Interlocked.Decrement(ref _isProcessing);

				OnPropertyChanged(() => IsProcessing);
			}
		}

		public bool HasCustomerUDC
		{
			get
			{
				return _hasCustomerUDC;
			}
			set
			{
				if (_hasCustomerUDC != value)
				{
					_hasCustomerUDC = value;
					OnPropertyChanged(() => HasCustomerUDC);
				}
			}
		}

		public bool HasLocationUDC
		{
			get
			{
				return _hasLocationUDC;
			}
			set
			{
				if (_hasLocationUDC != value)
				{
					_hasLocationUDC = value;
					OnPropertyChanged(() => HasLocationUDC);
				}
			}
		}

		public bool HasInventoryUDC
		{
			get
			{
				return _hasInventoryUDC;
			}
			set
			{
				if (_hasInventoryUDC != value)
				{
					_hasInventoryUDC = value;
					OnPropertyChanged(() => HasInventoryUDC);
				}
			}
		}

		public string CustUDCCount
		{
			get
			{
				return _custUDCCount;
			}
			private set
			{
				if (_custUDCCount != value)
				{
					_custUDCCount = value;
					OnPropertyChanged(() => CustUDCCount);
				}
			}
		}

		public string LocUDCCount
		{
			get
			{
				return _locUDCCount;
			}
			private set
			{
				if (_locUDCCount != value)
				{
					_locUDCCount = value;
					OnPropertyChanged(() => LocUDCCount);
				}
			}
		}

		public string InventoryUDCCount
		{
			get
			{
				return _inventoryUDCCount;
			}
			private set
			{
				if (_inventoryUDCCount != value)
				{
					_inventoryUDCCount = value;
					OnPropertyChanged(() => InventoryUDCCount);
				}
			}
		}

		public ObservableCollection<MassAddUDCWizardReviewViewModel> UDCRecipients
		{
			get
			{
				return _udcReceipients;
			}
			set
			{
				if (_udcReceipients != value)
				{
					_udcReceipients = value;
					OnPropertyChanged(() => UDCRecipients);
					// Counts are computed only for types whose Has flag is already set, which is
					// why PopulateDataGrid sets the flags before replacing the collection.
					UpdateCounts();
				}
			}
		}

		#endregion Properties

		#region Constructors

		public MassAddUDCWizardReviewPageViewModel()
		{
			Name = ResourceHolder.GetString("MassAddUDCWizard_Title");
			Description = ResourceHolder.GetString("MassAddUDCWizard_ReviewPage_Description");
			_udcReceipients = new ObservableCollection<MassAddUDCWizardReviewViewModel>();
		}

		#endregion Constructors

		#region Events

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only removals recompute counts; a Clear raises Reset and is ignored here.
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				UpdateCounts();
				OnPropertyChanged(() => UDCRecipients);
			}
		}

		#endregion Events

		#region Protected Wizard Methods

		protected override Boolean GetCanMoveNextCore()
		{
			// Needs at least one recipient, so an empty result keeps Next disabled.
			return !IsProcessing && UDCRecipients.Count() > 0;
		}

		protected override Boolean GetCanMoveBackCore()
		{
			return !IsProcessing;
		}

		protected override Boolean GetCanFinishCore()
		{
			// This page never finishes the wizard.
			return false;
		}

		protected override Boolean GetCanCancelCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection Direction)
		{
			IsProcessing = true;
			// The busy flag is raised first so Back and Next are disabled while the list is empty
			// and loading.
			UDCRecipients.Clear();
			RaiseCanMoveBackChanged();
			RaiseCanMoveNextChanged();
			ThreadingHelper.QueueWork(PopulateDataGrid);
		}

		protected override void OnDeactivated(MoveDirection Direction)
		{
			ClearCounts();
		}

		protected override Boolean ValidateMoveNextCore()
		{
			return true;
		}

		protected override Boolean ValidateMoveBackCore()
		{
			return true;
		}

		#endregion Protected Wizard Methods

		#region Private Methods

		private void UpdateCounts()
		{
			if (UDCRecipients != null)
			{
				if (HasCustomerUDC)
				{
					// Null IDs are skipped and duplicates counted once: IDs A, A, null, B give
					// "Distinct Customer Recipients: 2".
					var count = UDCRecipients.Where(x => x.CustomerID != null).Select(x=>x.CustomerID).Distinct().Count().ToString();
					CustUDCCount = "Distinct Customer Recipients: " + count;
				}

				if (HasLocationUDC)
				{
					var count = UDCRecipients.Where(x => x.LocationID != null).Select(x=>x.LocationID).Distinct().Count().ToString();
					LocUDCCount = "Distinct Location Recipients: " + count;
				}

				if (HasInventoryUDC)
				{
					var count = UDCRecipients.Where(x => x.InventoryItemID != null).Select(x=>x.InventoryItemID).Distinct().Count().ToString();
					InventoryUDCCount = "Distinct Inventory Recipients: " + count;
				}
			}
		}

		private void ClearCounts()
		{
			// Resetting the flags makes UpdateCounts skip every count until PopulateDataGrid sets
			// them again.
			HasCustomerUDC = false;
			HasLocationUDC = false;
			HasInventoryUDC = false;
			CustUDCCount = string.Empty;
			LocUDCCount = string.Empty;
			InventoryUDCCount = string.Empty;
		}

		#endregion Private Methods

		#region Background Thread Methods

		private void PopulateDataGrid()
		{
			try
			{
				// Runs on the worker thread, so these notifications are raised off the UI thread.
				HasCustomerUDC = PreviousViewModel.UDCs.Any(x => x.UDCType == UDCTypes.Customer);
				HasLocationUDC = PreviousViewModel.UDCs.Any(x => x.UDCType == UDCTypes.Location);
				HasInventoryUDC = PreviousViewModel.HasInventoryUDC;

				var l = PreviousViewModel.BaseLimitOptionsViewModel.GetLimitOptions<MassAddUDCWizardReviewLimitOption>();
				// Builds a comma-separated list of quoted type IDs: selected IDs 3 and 7 give
				// "'3','7'"; no selection gives an empty string.
				l.InventoryItemTypes = String.Join(",", PreviousViewModel.SelectableItemTypes.Where(x => x.IsSelected).Select(x => $"'{x.Item.InventoryItemTypeID.ToString()}'"));
				l.IsCustomerIncluded = PreviousViewModel.UDCs.Any(udc => udc.UDCType == UDCTypes.Customer);
				l.IsLocationIncluded = PreviousViewModel.UDCs.Any(udc => udc.UDCType == UDCTypes.Location);
				// Always the opposite of IsCustomerIncluded.
				l.IsOptionalCustomer = !PreviousViewModel.UDCs.Any(udc => udc.UDCType == UDCTypes.Customer);

				IEnumerable<MassAddUDCWizardReviewViewModel> models;
				// The Select is deferred, so each enumeration of models (Count below, then the
				// collection constructor) builds fresh view model wrappers.
				models = RemoteObjects.Invoke<ICommonUtils, ModelCollection<MassAddUDCWizardReviewModel>>(objCommonUtils => objCommonUtils.PopulateMassAddUDCWizard(l))
					.Select(m => new MassAddUDCWizardReviewViewModel(m));

				if(models.Count() < 1)
                {
					// An empty result still flows on and replaces the collection, leaving Next
					// disabled.
					MessageBoxEx.Show(ResourceHolder.GetMessage(ClientExceptionName.CE_NoResultsFound), ResourceHolder.GetString("MassAddUDCWizard_Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk,30000);
                }

				ThreadingHelper.SyncInvoke(() =>
				{
					// The handler is moved from the old collection to the new one so only the
					// displayed collection drives count updates.
					UDCRecipients.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnCollectionChanged);
					UDCRecipients = new ObservableCollection<MassAddUDCWizardReviewViewModel>(models);
					UDCRecipients.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChanged);
				});
			}
			catch (Exception ex)
			{
				// The finally block still runs, so the page leaves its busy state after an error.
				this.ShowMessageBox(Owner, ex.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Marshalled to the UI thread so the button states and bindings update there.
				ThreadingHelper.SyncInvoke(() =>
				{
					OnPropertyChanged(() => UDCRecipients);
					// Pairs with the increment in OnActivated. Back and Next are then re-evaluated
					// against the loaded list.
					IsProcessing = false;
					RaiseCanMoveBackChanged();
					RaiseCanMoveNextChanged();
				});
			}
		}

		#endregion Background Thread Methods
	}
}
