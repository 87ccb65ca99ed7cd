/*
 * Drives a dialog that edits one allocation detail and its allocation factors. Initialize loads
 * the lookup lists, demographic types and items, and factors from the water conservation service
 * on a background thread, and points the detail at the matching entries by ID. The factor commands
 * open a child dialog per factor and keep the local factor list in step. The OK command validates
 * only the section that fits the calculation type and sends the detail to the server.
 * InitializeLock keeps loading and factor reloads from overlapping, and the two busy counters
 * disable every command except Close while either runs.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.WaterConservation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using SysForms = global::System.Windows.Forms;
using SysComponentModel = global::System.ComponentModel;

namespace NORDABEX.UMS.Client.Common.ViewModels.WaterConservation
{
	public class EditAllocationDetailViewModel : FormViewModelBase
	{

		#region Public properties

		/// <summary>
		/// A counter rather than a flag, so overlapping true/false pairs nest: two sets to true
		/// give 2, one set to false leaves 1, and the getter still reports true.
		/// </summary>
		private int _IsInitializing;
		public bool IsInitializing
		{
			get { return _IsInitializing > 0; }
			private set
			{
				if (value)
				{
					Interlocked.Increment(ref _IsInitializing);
				}
				else
				{
					Interlocked.Decrement(ref _IsInitializing);
				}

				// Notification is raised on every set, even when the count does not cross zero, so
				// command states are re-queried each time.
				OnPropertyChanged(() => IsInitializing);
			}
		}

		/// <summary>
		/// Counts factor reloads the same way: RefreshFactors raises it before its thread starts
		/// and TryRefreshFactors lowers it in its finally block.
		/// </summary>
		private int _IsRefreshingFactors;
		public bool IsRefreshingFactors
		{
			get { return _IsRefreshingFactors > 0; }
			private set
			{
				if (value)
				{
					Interlocked.Increment(ref _IsRefreshingFactors);
				}
				else
				{
					Interlocked.Decrement(ref _IsRefreshingFactors);
				}

				OnPropertyChanged(() => IsRefreshingFactors);
			}
		}

		private AllocationDetailViewModel _ActiveAllocationDetail;
		public AllocationDetailViewModel ActiveAllocationDetail
		{
			get { return _ActiveAllocationDetail; }
			set
			{
				// The same instance is ignored, so rebinding it raises no change notifications.
				if (ReferenceEquals(_ActiveAllocationDetail, value))
				{
					return;
				}

				_ActiveAllocationDetail = value;

				OnPropertyChanged(() => ActiveAllocationDetail);
				// FormText is derived from the detail's ID in GetFormText, so it is re-announced
				// whenever the detail is swapped.
				OnPropertyChanged(() => FormText);
			}
		}

		private readonly ObservableCollectionFilterConditionsViewModel<RoundDirectionViewModel> _RoundDirections;
		public ObservableCollectionFilterConditionsViewModel<RoundDirectionViewModel> RoundDirections
		{
			get { return _RoundDirections; }
		}

		private readonly ObservableCollectionFilterConditionsViewModel<RoundIncrementViewModel> _RoundIncrements;
		public ObservableCollectionFilterConditionsViewModel<RoundIncrementViewModel> RoundIncrements
		{
			get { return _RoundIncrements; }
		}

		private readonly ObservableCollectionFilterConditionsViewModel<CalculationTypeViewModel> _CalculationTypes;
		public ObservableCollectionFilterConditionsViewModel<CalculationTypeViewModel> CalculationTypes
		{
			get { return _CalculationTypes; }
		}

		private readonly ObservableCollectionFilterConditionsViewModel<DemographicItemViewModel> _DemographicItems;
		public ObservableCollectionFilterConditionsViewModel<DemographicItemViewModel> DemographicItems
		{
			get { return _DemographicItems; }
		}

		private readonly ObservableCollectionFilterConditionsViewModel<DemographicTypeViewModel> _DemographicTypes;
		public ObservableCollectionFilterConditionsViewModel<DemographicTypeViewModel> DemographicTypes
		{
			get { return _DemographicTypes; }
		}

		private readonly BindingListFilterConditionsViewModel<AllocationFactorViewModel> _AllocationFactors;
		public BindingListFilterConditionsViewModel<AllocationFactorViewModel> AllocationFactors
		{
			get { return _AllocationFactors; }
		}

		private readonly DelegateCommand _AddFactorCommand;
		public ICommand AddFactorCommand
		{
			get { return _AddFactorCommand; }
		}

		private readonly DelegateCommand _EditFactorCommand;
		public ICommand EditFactorCommand
		{
			get { return _EditFactorCommand; }
		}

		private readonly DelegateCommand _DeleteFactorCommand;
		public ICommand DeleteFactorCommand
		{
			get { return _DeleteFactorCommand; }
		}

		private readonly DelegateCommand _OKCommand;
		public ICommand OKCommand
		{
			get { return _OKCommand; }
		}

		private readonly DelegateCommand _CloseCommand;
		public ICommand CloseCommand
		{
			get { return _CloseCommand; }
		}

		#endregion

		public EditAllocationDetailViewModel()
		{
			// Commands
			this._AddFactorCommand = new DelegateCommand(this.DoAddFactorCommand, this.CanDoAddFactorCommand);
			this._EditFactorCommand = new DelegateCommand(this.DoEditFactorCommand, this.CanDoEditFactorCommand);
			this._DeleteFactorCommand = new DelegateCommand(this.DoDeleteFactorCommand, this.CanDoDeleteFactorCommand);
			this._OKCommand = new DelegateCommand(this.DoOKCommand, this.CanDoOKCommand);
			this._CloseCommand = new DelegateCommand(this.DoCloseCommand, this.CanDoCloseCommand);

			// Filter conditions
			this._RoundDirections = new ObservableCollectionFilterConditionsViewModel<RoundDirectionViewModel>();
			this._RoundIncrements = new ObservableCollectionFilterConditionsViewModel<RoundIncrementViewModel>();
			this._CalculationTypes = new ObservableCollectionFilterConditionsViewModel<CalculationTypeViewModel>();

			this._DemographicTypes = new ObservableCollectionFilterConditionsViewModel<DemographicTypeViewModel>();
			// Choosing a demographic type re-runs the item filter, so the item list follows the
			// type selection.
			this._DemographicTypes.SelectedItemChanged += this.DemographicTypes_SelectedItemChanged;
			this._DemographicItems = new ObservableCollectionFilterConditionsViewModel<DemographicItemViewModel>();
			// Items pass only when DemographicItems_AdditionalFilter accepts them, which ties them
			// to the selected demographic type.
			this._DemographicItems.AdditionalFilter = this.DemographicItems_AdditionalFilter;

			this._AllocationFactors = new BindingListFilterConditionsViewModel<AllocationFactorViewModel>();
		}

		#region Public methods

		/// <summary>
		/// Returns at once and does the loading on a background thread. ActiveAllocationDetail must
		/// already be set, or InitializeCore throws and the error is shown in a message box. No
		/// error reaches the caller.
		/// </summary>
		public void Initialize()
		{
			Thread initializeThread = new Thread(this.TryInitialize);
			initializeThread.IsBackground = true;
			initializeThread.Start();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Shared by InitializeCore and RefreshFactorsCore, so a factor reload cannot clear or fill
		/// the factor list while initialization is filling it.
		/// </summary>
		private readonly object InitializeLock = new object();

		/// <summary>
		/// Runs on a background thread, so every exception is caught here and shown. An uncaught
		/// exception on that thread would end the process.
		/// </summary>
		private void TryInitialize()
		{
			try
			{
				this.InitializeCore();
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private void InitializeCore()
		{
			lock (InitializeLock)
			{
				// Raised inside the lock, so the commands stay disabled for the whole reload.
				this.IsInitializing = true;
				this.UseWaitCursor = true;

				try
				{
					// Remove all items
					this.RoundDirections.ClearItems();
					this.RoundIncrements.ClearItems();
					this.CalculationTypes.ClearItems();

					this.DemographicItems.ClearItems();
					this.DemographicTypes.ClearItems();

					this.AllocationFactors.ClearItems();

					var ActiveDetail = this.ActiveAllocationDetail;

					if (ActiveDetail == null)
					{
						throw new InvalidOperationException("Allocation detail must be provided before initialization.");
					}

					// Obtain edit prepopulate collections
					EditAllocationDetailPrepopulate EditPrepopulate = RemoteObjects.Invoke<IWaterConservation, EditAllocationDetailPrepopulate>(r => r.EditAllocationDetailPrepopulate(AccessManager.CompanyID, ActiveDetail.AllocationDetailID));

					// The detail's round direction, round increment and calculation type are
					// assigned inside one deferred-update scope of the detail. The scope ends when
					// the using block disposes it.
					using (ActiveDetail.DeferUpdate())
					{
						#region Filters

						using (this.RoundDirections.DeferUpdate())
						{
							foreach (RoundDirection rd in EditPrepopulate.RoundDirections)
							{
								var vm = new RoundDirectionViewModel(rd);

								// The detail is pointed at the entry whose ID matches its own. If
								// none matches, the property keeps its earlier value. If two
								// entries share the ID, the last one wins.
								if (ActiveDetail.RoundDirectionID == vm.RoundDirectionID)
								{
									ActiveDetail.RoundDirection = vm;
								}

								this.RoundDirections.AllItems.Add(vm);
							}
						}
						// ApplyFilter runs after the deferred block has ended, so the filtered
						// list is rebuilt once, after all entries have been added.
						this.RoundDirections.ApplyFilter();

						using (this.RoundIncrements.DeferUpdate())
						{
							foreach (RoundIncrement ri in EditPrepopulate.RoundIncrements)
							{
								var vm = new RoundIncrementViewModel(ri);

								if (ActiveDetail.RoundIncrementID == vm.RoundIncrementID)
								{
									ActiveDetail.RoundIncrement = vm;
								}

								this.RoundIncrements.AllItems.Add(vm);
							}
						}
						this.RoundIncrements.ApplyFilter();

						using (this.CalculationTypes.DeferUpdate())
						{
							foreach (CalculationType ct in EditPrepopulate.CalculationTypes)
							{
								var vm = new CalculationTypeViewModel(ct);

								if (ActiveDetail.CalculationTypeID == vm.CalculationTypeID)
								{
									ActiveDetail.CalculationType = vm;
								}

								this.CalculationTypes.AllItems.Add(vm);
							}
						}
						this.CalculationTypes.ApplyFilter();

						#endregion
					}

					#region Collections

					using (ActiveDetail.AllocationDemographic.DeferUpdate())
					{
						// Types
						DemographicTypeViewModel SelectedType = null;

						using (this.DemographicTypes.DeferUpdate())
						{
							foreach (DemographicType dt in EditPrepopulate.DemographicTypes)
							{
								var vm = new DemographicTypeViewModel(dt);

								// The matching type is remembered rather than assigned here. It is
								// selected after ApplyFilter so that the selection takes place on
								// the filtered list.
								if (vm.DemographicTypeID == ActiveDetail.AllocationDemographic.DemographicTypeID)
								{
									SelectedType = vm;
								}

								this.DemographicTypes.AllItems.Add(vm);
							}
						}
						this.DemographicTypes.ApplyFilter();

						if (SelectedType != null)
						{
							this.DemographicTypes.SelectedItem = SelectedType;
						}
						else if (!this.DemographicTypes.AllItemsView.IsEmpty)
						{
							// With no matching type, the view's current position moves to the
							// first type. When there are no types, nothing is selected.
							this.DemographicTypes.AllItemsView.MoveCurrentToFirst();
						}

						// Items
						using (this.DemographicItems.DeferUpdate())
						{
							foreach (DemographicItem di in EditPrepopulate.DemographicItems)
							{
								var vm = new DemographicItemViewModel(di);

								// Same ID matching as the lookups above, applied to the
								// demographic item inside the demographic's deferred scope.
								if (ActiveDetail.AllocationDemographic.DemographicItemID == vm.DemographicItemID)
								{
									ActiveDetail.AllocationDemographic.DemographicItem = vm;
								}

								this.DemographicItems.AllItems.Add(vm);
							}
						}
						this.DemographicItems.ApplyFilter();
					}

					#endregion

					#region Factors

					using (this.AllocationFactors.DeferUpdate())
					{
						// Factors are wrapped one to one in the order the server sent them. Unlike
						// RefreshFactorsCore, no sorting is done here.
						this.AllocationFactors.AllItems.AddRange(
							from o in EditPrepopulate.AllocationFactors
							select new AllocationFactorViewModel(o));
					}
					this.AllocationFactors.ApplyFilter();

					#endregion
				}
				finally
				{
					// Runs even when the null check or the remote call throws, so the wait cursor
					// clears and the commands re-enable.
					this.UseWaitCursor = false;
					this.IsInitializing = false;
				}
			}
		}

		/// <summary>
		/// Until a detail is set the filter is not re-run. The filter reads
		/// DemographicTypes.SelectedItem.
		/// </summary>
		private void DemographicTypes_SelectedItemChanged(object sender, EventArgs e)
		{
			if (this.ActiveAllocationDetail == null)
			{
				return;
			}

			this.DemographicItems.ApplyFilter();
		}

		/// <summary>
		/// Rejects an entry that is not a demographic item, any item when no type is selected, and
		/// an item with no category. For example, with type ID 3 selected, only items whose
		/// category has DemographicTypeID 3 remain visible.
		/// </summary>
		private bool DemographicItems_AdditionalFilter(object item)
		{
			var vm = item as DemographicItemViewModel;

			if (vm == null)
			{
				return false;
			}

			var SelectedType = this.DemographicTypes.SelectedItem;

			if (SelectedType == null)
			{
				return false;
			}

			return vm.DemographicCategory != null && vm.DemographicCategory.DemographicTypeID == SelectedType.DemographicTypeID;
		}

		private void RefreshFactors()
		{
			Thread refreshFactorThread = new Thread(this.TryRefreshFactors);
			refreshFactorThread.IsBackground = true;
			// Raised before the thread starts, so the commands disable as soon as a reload is
			// requested rather than when the thread gets to run.
			this.IsRefreshingFactors = true;
			refreshFactorThread.Start();
		}

		private void TryRefreshFactors()
		{
			try
			{
				this.RefreshFactorsCore();
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
			finally
			{
				this.IsRefreshingFactors = false;
			}
		}

		private void RefreshFactorsCore()
		{
			lock (InitializeLock)
			{
				// Unsaved factors (ID 0) are captured before the list is cleared, so they survive
				// the reload from the server.
				var NewFactors = (from o in this.AllocationFactors.AllItems
								  where o.AllocationFactorID == 0
								  select o.Model).ToArray();

				this.AllocationFactors.ClearItems();

				var ActiveDetail = this.ActiveAllocationDetail;
				if (ActiveDetail == null)
				{
					throw new InvalidOperationException("Cannot refresh factors without an active allocation detail.");
				}

				// Reload the factors from server
				IEnumerable<AllocationFactor> ExistingFactors;
				// A detail with ID 0 is not yet on the server, so only the captured local factors
				// come back.
				if (ActiveDetail.AllocationDetailID > 0)
				{
					ExistingFactors = RemoteObjects.Invoke<IWaterConservation, IEnumerable<AllocationFactor>>(r => r.ListAllocationFactorModels(ActiveDetail.AllocationDetailID));
				}
				else
				{
					ExistingFactors = new AllocationFactor[0];
				}

				using (this.AllocationFactors.DeferUpdate())
				{
					// Duplicates are dropped by Union's default comparer. Sorting by ID first
					// places unsaved factors ahead of saved ones. For example, (0,"B"), (5,"A")
					// and (0,"A") sort to (0,"A"), (0,"B"), (5,"A").
					var items = from o in ExistingFactors.Union(NewFactors)
								orderby o.AllocationFactorID, o.FactorName
								select o;

					this.AllocationFactors.AllItems.AddRange(
						from o in items
						select new AllocationFactorViewModel(o));
				}
				this.AllocationFactors.ApplyFilter();
			}
		}

		/// <summary>
		/// Seeds a factor that is effective today and expires one calendar month later. AddMonths
		/// clamps to the end of the month, so Jan 31 expires on the last day of February. The
		/// factor joins the local list only when the dialog returns true.
		/// </summary>
		private void DoAddFactorCommand()
		{
			if (!this.CanDoAddFactorCommand())
			{
				return;
			}

			var ActiveDetail = this.ActiveAllocationDetail;

			if (ActiveDetail == null)
			{
				return;
			}

			// Send off the edit factor window
			var vm = new AllocationFactorViewModel(new AllocationFactor
			{
				// Defaults
				AllocationDetail = ActiveDetail.Model,
				EffectiveDate = DateTime.Today,
				ExpiryDate = DateTime.Today.AddMonths(1),
				Operation = new Operation { OperationID = 1 },
			});

			bool OKed = this.EditFactorCore(vm);

			// Add to collection
			if (OKed)
			{
				this.AllocationFactors.AllItems.Add(vm);
			}
		}

		/// <summary>
		/// The same busy and detail checks are repeated by the other commands. Edit and Delete also
		/// require a selected factor.
		/// </summary>
		private bool CanDoAddFactorCommand()
		{
			if (this.IsInitializing || this.IsRefreshingFactors)
			{
				return false;
			}

			if (this.ActiveAllocationDetail == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The dialog works on a new view model wrapping the model returned by CloneEx, not on the
		/// selected row's view model.
		/// </summary>
		private void DoEditFactorCommand()
		{
			if (!this.CanDoEditFactorCommand())
			{
				return;
			}

			var SelectedItem = this.AllocationFactors.SelectedItem;

			if (SelectedItem == null)
			{
				return;
			}

			// Send off the edit factor window
			var vm = new AllocationFactorViewModel(SelectedItem.Model.CloneEx());

			bool OKed = this.EditFactorCore(vm);

			// Refresh collection
			if (OKed)
			{
				// IsNewAllocationDetail was set in EditFactorCore from the detail's ID. For a
				// saved detail the list is reloaded from the server. For an unsaved one the edited
				// copy takes the old row's place.
				if (!vm.IsNewAllocationDetail)
				{
					this.RefreshFactors();
				}
				else
				{
					int index = this.AllocationFactors.AllItems.IndexOf(SelectedItem);
					if (index >= 0)
					{
						// Removed and inserted rather than replaced, so the item handlers and the
						// displayed list follow the edited factor.
						this.AllocationFactors.AllItems.RemoveAt(index);
						this.AllocationFactors.AllItems.Insert(index, vm);
					}
				}
			}
		}

		private bool CanDoEditFactorCommand()
		{
			if (this.IsInitializing || this.IsRefreshingFactors)
			{
				return false;
			}

			if (this.ActiveAllocationDetail == null)
			{
				return false;
			}

			if (this.AllocationFactors.SelectedItem == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true only when the dialog's ShowDialog returns true. Any exception is shown and
		/// yields false. The child view model and the window are disposed by their using blocks,
		/// and the owner is cleared in finally even if showing the dialog fails.
		/// </summary>
		private bool EditFactorCore(AllocationFactorViewModel viewModel)
		{
			if (viewModel == null)
			{
				throw new ArgumentNullException("viewModel");
			}

			var ActiveDetail = this.ActiveAllocationDetail;

			if (ActiveDetail == null)
			{
				return false;
			}

			bool DialogResult = false;

			// A detail with ID 0 marks the factor as belonging to an unsaved detail. Validation
			// stays off until the child dialog turns it on.
			viewModel.IsNewAllocationDetail = (ActiveDetail.AllocationDetailID == 0);
			viewModel.IsDataAnnotationValidationEnabled = false;

			try
			{
				// Show the edit factor window
				using (var childViewModel = new EditAllocationFactorViewModel())
				{
					childViewModel.ActiveAllocationFactor = viewModel;
					childViewModel.Initialize();

					using (EditAllocationFactorWindow window = new EditAllocationFactorWindow())
					{
						window.ViewModel = childViewModel;
						this.SetWindowOwner(window);

						try
						{
							window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
							DialogResult = (window.ShowDialog() == true);
						}
						finally
						{
							this.ClearWindowOwner(window);
						}
					}
				}
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}

			return DialogResult;
		}

		/// <summary>
		/// Asks for confirmation and names the factor when it has a display name. Only factors with
		/// a server ID are deleted remotely. If that call throws, Remove is skipped, so the row
		/// stays.
		/// </summary>
		private void DoDeleteFactorCommand()
		{
			if (!this.CanDoDeleteFactorCommand())
			{
				return;
			}

			var SelectedItem = this.AllocationFactors.SelectedItem;

			if (SelectedItem == null)
			{
				return;
			}

			string Message;

			if (!string.IsNullOrEmpty(SelectedItem.DisplayName))
			{
				Message = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteItemConfirmationMsg), new string[] { SelectedItem.DisplayName });
			}
			else
			{
				Message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DeleteConfirmationMsg);
			}

			MessageBoxResult result = this.ShowMessageBox(Message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

			if (result != MessageBoxResult.Yes)
			{
				return;
			}

			try
			{
				// Do not delete from server if ID not assigned
				if (SelectedItem.AllocationFactorID > 0)
				{
					// Delete it from server
					RemoteObjects.Invoke<IWaterConservation>(r => r.DeleteAllocationFactor(SelectedItem.Model));
				}

				// Delete from UI
				this.AllocationFactors.AllItems.Remove(SelectedItem);
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoDeleteFactorCommand()
		{
			if (this.IsInitializing || this.IsRefreshingFactors)
			{
				return false;
			}

			if (this.ActiveAllocationDetail == null)
			{
				return false;
			}

			if (this.AllocationFactors.SelectedItem == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Turns on validation for the detail, then for whichever of Average or Demographic matches
		/// the calculation type, and turns it off for the other one. Properties are re-announced
		/// only when a flag flips, so the bindings re-evaluate their errors. Any other calculation
		/// type returns without saving.
		/// </summary>
		private void DoOKCommand()
		{
			if (!this.CanDoOKCommand())
			{
				return;
			}

			var ActiveDetail = this.ActiveAllocationDetail;

			if (ActiveDetail == null)
			{
				return;
			}

			// Validate only the selected calculation type
			if (!ActiveDetail.IsDataAnnotationValidationEnabled)
			{
				ActiveDetail.IsDataAnnotationValidationEnabled = true;
				ActiveDetail.NotifyAllPropertiesChanged();
			}

			switch (ActiveDetail.CalculationTypeEnum)
			{
				case CalculationTypeEnum.Average:
					if (!ActiveDetail.AllocationAverage.IsDataAnnotationValidationEnabled)
					{
						ActiveDetail.AllocationAverage.IsDataAnnotationValidationEnabled = true;
						ActiveDetail.AllocationAverage.NotifyAllPropertiesChanged();
					}

					if (ActiveDetail.AllocationDemographic.IsDataAnnotationValidationEnabled)
					{
						ActiveDetail.AllocationDemographic.IsDataAnnotationValidationEnabled = false;
						ActiveDetail.AllocationDemographic.NotifyAllPropertiesChanged();
					}
					break;

				case CalculationTypeEnum.Demographic:
					if (ActiveDetail.AllocationAverage.IsDataAnnotationValidationEnabled)
					{
						ActiveDetail.AllocationAverage.IsDataAnnotationValidationEnabled = false;
						ActiveDetail.AllocationAverage.NotifyAllPropertiesChanged();
					}

					if (!ActiveDetail.AllocationDemographic.IsDataAnnotationValidationEnabled)
					{
						ActiveDetail.AllocationDemographic.IsDataAnnotationValidationEnabled = true;
						ActiveDetail.AllocationDemographic.NotifyAllPropertiesChanged();
					}
					break;

				default:
					return;
			}

			// Should be valid first
			if (!ActiveDetail.IsValid || !ActiveDetail.AllocationAverage.IsValid || !ActiveDetail.AllocationDemographic.IsValid)
			{
				return;
			}

			// Do work here
			try
			{
				// A new detail (ID 0) sends all local factors with the user stamped on them. An
				// existing detail sends null, because its factors are already stored. The server
				// returns the ID, which is written back to the model.
				var isNewAllocationDetail = (ActiveDetail.AllocationDetailID == 0);

				AllocationFactor[] newFactors = null;

				var User = new User { UserIDNo = AccessManager.UserIDNo };

				// Validation done, update UserAltered audit columns
				ActiveDetail.Model.UserAltered = User;

				if (isNewAllocationDetail)
				{
					newFactors = (from o in this.AllocationFactors.AllItems
						select o.Model).ToArray();

					// Update UserAltered audit column
					foreach (var af in newFactors)
					{
						af.UserAltered = User;
					}
				}

				// Update active detail
				ActiveDetail.Model.AllocationDetailID = RemoteObjects.Invoke<
					IWaterConservation, int>(r => r.PersistAllocationDetail(
						ActiveDetail.Model,
						newFactors));

				// Mark unmodified
				this.ActiveAllocationDetail.ResetHasChanges();
				// The change flags are cleared on all three parts, so OnFormClosed finds nothing
				// to prompt about after a save.
				this.ActiveAllocationDetail.AllocationAverage.ResetHasChanges();
				this.ActiveAllocationDetail.AllocationDemographic.ResetHasChanges();

				// The dialog closes with true only after the save succeeds. On an exception the
				// message is shown and the dialog stays open.
				this.RaiseRequestClose(DialogResult: true);
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		private bool CanDoOKCommand()
		{
			if (this.IsInitializing || this.IsRefreshingFactors)
			{
				return false;
			}

			if (this.ActiveAllocationDetail == null)
			{
				return false;
			}

			return true;
		}

		private void DoCloseCommand()
		{
			if (!this.CanDoCloseCommand())
			{
				return;
			}

			// Requests a close with false. Any prompt about unsaved changes is left to
			// OnFormClosed.
			this.RaiseRequestClose(DialogResult: false);
		}

		private bool CanDoCloseCommand()
		{
			return true;
		}

		/// <summary>
		/// Prompts only when the close reason is UserClosing and the detail, its average or its
		/// demographic has changes. Answering No cancels the close. Other close reasons return
		/// before the base handler runs.
		/// </summary>
		protected override void OnFormClosed(object sender, SysForms.FormClosingEventArgs e)
		{
			// Do not prompt when close command is OK'ed
			if (e.CloseReason != SysForms.CloseReason.UserClosing)
			{
				return;
			}

			var ActiveDetail = this.ActiveAllocationDetail;
			if (ActiveDetail != null)
			{
				// Check if there are any changes
				if (ActiveDetail.HasChanges || ActiveDetail.AllocationAverage.HasChanges || ActiveDetail.AllocationDemographic.HasChanges)
				{
					e.Cancel = (this.ShowFormClosingMessageBox() == MessageBoxResult.No);
				}
			}

			base.OnFormClosed(sender, e);
		}

		/// <summary>
		/// The title uses Edit mode when the detail has a server ID above zero, and Add mode for an
		/// unsaved or missing detail. For example, ID 0 gives Add and ID 12 gives Edit.
		/// </summary>
		protected override string GetFormText()
		{
			FormMode CurrentFormMode;
			var ActiveDetail = ActiveAllocationDetail;

			if (ActiveDetail != null && ActiveDetail.AllocationDetailID > 0)
			{
				CurrentFormMode = FormMode.Edit;
			}
			else
			{
				CurrentFormMode = FormMode.Add;
			}

			return AccessManager.GetFormText("EditAllocationDetail", CurrentFormMode);
		}

		#endregion

	}
}
