using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
	/// <summary>
	/// View model for window that used to manage Setup for DeferredCharges
	/// </summary>
	public class SetupDeferredChargeViewModel : FormViewModelBase
	{
		#region Fields

		private DelegateCommand _MoveUpCommand;
		private DelegateCommand _MoveDownCommand;
		private DelegateCommand _SaveCommand;
		private DelegateCommand _AddCommand;
		private DelegateCommand _EditCommand;
		private DelegateCommand _DeleteCommand;
		private DelegateCommand _OKCommand;
		private DelegateCommand _CancelCommand;


		private int _SelectedIndex = 0;
		private DeferredChargeViewModel _SelectedDeferredCharge = null;

		private Boolean _IsSaving = false;
		private Boolean _IsLoading = false;
		private AccessPermission _PermissionLevel = AccessPermission.None;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a collection of deferred charges
		/// </summary>
		public NORDABEX.UMS.Client.ViewModels.Collections.SyncObservableCollection<DeferredChargeViewModel> DeferredCharges { get; set; }

		#region Commands

		/// <summary>
		/// Gets command that move the selected deferred charge up
		/// </summary>
		public ICommand MoveUpCommand { get { return _MoveUpCommand; } }

		/// <summary>
		/// Gets command that move the selected deferred charge down
		/// </summary>
		public ICommand MoveDownCommand { get { return _MoveDownCommand; } }


		/// <summary>
		/// Gets command that save the data and leave the window open
		/// </summary>
		public ICommand SaveCommand { get { return _SaveCommand; } }

		/// <summary>
		/// Gets command that add a new deferred charge
		/// </summary>
		public ICommand AddCommand { get { return _AddCommand; } }

		/// <summary>
		/// Gets command that edit the selected deferred charge
		/// </summary>
		public ICommand EditCommand { get { return _EditCommand; } }

		/// <summary>
		/// Gets command that ask if the selected deferred charge to be deleted
		/// </summary>
		public ICommand DeleteCommand { get { return _DeleteCommand; } }

		/// <summary>
		/// Gets command that save the data(if needed) and closes the window
		/// </summary>
		public ICommand OKCommand { get { return _OKCommand; } }

		/// <summary>
		/// Gets command that ignore any changes and close the window
		/// </summary>
		public ICommand CancelCommand { get { return _CancelCommand; } }

		#endregion

		/// <summary>
		/// Gets or sets the selected index of an item in the deferred charges collection
		/// </summary>
		public Int32 SelectedIndex
		{
			get { return _SelectedIndex; }
			set
			{
				_SelectedIndex = value;
				OnPropertyChanged(() => SelectedIndex);
			}
		}

		/// <summary>
		/// Gets or sets the selected deferred charge
		/// </summary>
		public DeferredChargeViewModel SelectedDeferredCharge
		{
			get { return _SelectedDeferredCharge; }
			set
			{
				_SelectedDeferredCharge = value;
				OnPropertyChanged(() => SelectedIndex);
			}
		}

		/// <summary>
		/// Gets or sets Flag whether the window currently saving data
		/// </summary>
		public Boolean IsSaving
		{
			get { return _IsSaving; }
			set
			{
				_IsSaving = value;
				OnPropertyChanged(() => IsSaving);
				OnPropertyChanged(() => IsNotSaving);
			}
		}

		/// <summary>
		/// Gets Flag whether the window currently not saving data
		/// </summary>
		public Boolean IsNotSaving { get { return !_IsSaving; } }

		/// <summary>
		/// Gets or sets Flag where server busy or not
		/// </summary>
		public Boolean IsLoading
		{
			get { return _IsLoading; }
			set
			{
				_IsLoading = value;
				OnPropertyChanged(() => IsLoading);
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor which initializes the view model
		/// </summary>
		public SetupDeferredChargeViewModel()
		{
			_MoveUpCommand = new DelegateCommand(DoMoveUp, CanDoMoveUp);
			_MoveDownCommand = new DelegateCommand(DoMoveDown, CanDoMoveDown);
			_SaveCommand = new DelegateCommand(DoSave, CanDoSave);
			_AddCommand = new DelegateCommand(DoAdd, CanDoAdd);
			_EditCommand = new DelegateCommand(DoEdit, CanDoEdit);
			_DeleteCommand = new DelegateCommand(DoDelete, CanDoDelete);
			_OKCommand = new DelegateCommand(DoOK, CanDoOK);
			_CancelCommand = new DelegateCommand(DoCancel, CanDoCancel);

			DeferredCharges = new NORDABEX.UMS.Client.ViewModels.Collections.SyncObservableCollection<DeferredChargeViewModel>();

			Load();
		}

		#endregion

		#region Load

		/// <summary>
		/// Launches thread to load deferred charges
		/// </summary>
		private void Load()
		{
			new Thread(LoadCore) { Name = "SetupDeferredChargeViewModel.loadThread" }.Start();
		}

		/// <summary>
		/// Loads assigned deferred charges
		/// </summary>
		private void LoadCore()
		{
			try
			{
				IsLoading = true;
				LoadPermission();
				// Users below View permission get a message and the window asks to close before
				// any charges are requested.
				if (_PermissionLevel < AccessPermission.View)
				{
					MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UC_NO_PERMISSION), FormText,
					                MessageBoxButton.OK, MessageBoxImage.Hand);
					RaiseRequestClose(false);
					return;
				}

				DateTime startTime = DateTime.Now;
				IEnumerable<DeferredChargeViewModel> deferredCharges =
					RemoteObjects.Invoke<ICodeLibrary, ModelCollection<DeferredCharge>>(r => r.ListDeferredCharges(AccessManager.CompanyID)).
						Select(o => new DeferredChargeViewModel(o));
				// Keeps the loading state visible for at least 0.6 seconds, so a fast server reply
				// does not just flicker the busy indicator.
				SimulateProcessTimeIfNeeded(startTime, 0.6);

				DeferredCharges.AddRange(deferredCharges);
				// Sort runs after AddRange because it builds a new collection from the current
				// contents. Sorting first would drop the loaded items.
				Sort();
				// Sort swaps in a new collection instance, so the binding has to be told to read
				// the property again.
				OnPropertyChanged(() => DeferredCharges);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				IsLoading = false;
			}
		}

		/// <summary>
		/// Sort deferred charges
		/// </summary>
		private void Sort()
		{
			//sorted by trigger type (descending), then by apply order (ascending)
			List<DeferredChargeViewModel> deferredCharges = DeferredCharges.OrderByDescending(o => o.DeferredChargeTriggerType.DeferredChargeTriggerTypeID).
				ThenBy(o => o.ApplyOrder).ToList();
			// Replaces the collection instead of reordering it in place. Callers raise the
			// DeferredCharges change afterwards.
			DeferredCharges = new NORDABEX.UMS.Client.ViewModels.Collections.SyncObservableCollection<DeferredChargeViewModel>(deferredCharges);
		}

		/// <summary>
		/// Load user permission in this window
		/// </summary>
		private void LoadPermission()
		{
			_PermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.SetupDeferredCharge);
		}


		#endregion

		#region MoveUp Command

		/// <summary>
		/// Swap the item at the first index with the item at the second index
		/// </summary>
		private void Swap(Int32 indexA, Int32 indexB)
		{
			DeferredChargeViewModel temp = DeferredCharges[indexA];
			DeferredCharges.RemoveAt(indexA);
			DeferredCharges.Insert(indexB, temp);
			SelectedIndex = indexB;

			//after the swap, apply order must be swap as well
			Int32 tempApplyOrder = DeferredCharges[indexA].ApplyOrder;
			DeferredCharges[indexA].ApplyOrder = DeferredCharges[indexB].ApplyOrder;
			DeferredCharges[indexB].ApplyOrder = tempApplyOrder;

			OnPropertyChanged(() => DeferredCharges);
		}

		/// <summary>
		/// Move the selected index up
		/// </summary>
		private void DoMoveUp()
		{
			// CanDoMoveUp has already ensured that index - 1 exists and has the same trigger type.
			Swap(SelectedIndex, SelectedIndex - 1);
		}

		/// <summary>
		/// Determines whether the move up command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoMoveUp()
		{
			//does not have all the necessary data
			if (DeferredCharges == null)
				return false;

			//has less than 2 records
			if (DeferredCharges.Count < 2)
				return false;

			//cannot anymore up
			if (SelectedIndex <= 0)
				return false;

			//no permission to save
			if (_PermissionLevel < AccessPermission.View_Edit)
				return false;

			//check if the deferred charge trigger type is the same with the previous one, this will need to be same as well
			if (!DeferredCharges[SelectedIndex].DeferredChargeTriggerType.Equals(DeferredCharges[SelectedIndex - 1].DeferredChargeTriggerType))
				return false;

			return true;
		}

		#endregion

		#region MoveDown Command

		/// <summary>
		/// Move the selected index down
		/// </summary>
		private void DoMoveDown()
		{
			Swap(SelectedIndex, SelectedIndex + 1);
		}

		/// <summary>
		/// Determines whether the move down command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoMoveDown()
		{
			//does not have all the necessary data
			if (DeferredCharges == null)
				return false;

			//has less than 2 records
			if (DeferredCharges.Count < 2)
				return false;

			//no permission to save
			if (_PermissionLevel < AccessPermission.View_Edit)
				return false;

			//cannot anymore down
			if (SelectedIndex >= DeferredCharges.Count - 1)
				return false;

			//negative selected index
			if (SelectedIndex < 0)
				return false;

			//check if the deferred charge trigger type is the same with the next one, this will need to be same as well
			if (!DeferredCharges[SelectedIndex].DeferredChargeTriggerType.Equals(DeferredCharges[SelectedIndex+1].DeferredChargeTriggerType))
				return false;
			
			return true;
		}

		#endregion

		#region Save Command

		/// <summary>
		/// Save all unsaved deferred charges and close the window
		/// </summary>
		private void DoOK()
		{
			Save(true);
		}

		/// <summary>
		/// Determines whether the OK command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoOK()
		{
			return !_IsSaving;
		}

		/// <summary>
		/// Launches thread to save all unsaved deferred charges and optionally close the window
		/// </summary>
		private void Save(Boolean closeOnFinish)
		{
			// Saving runs on a worker thread. IsSaving, set here before it starts, disables OK,
			// Cancel, Add, Edit, Delete and Save until it finishes.
			IsSaving = true;
			new Thread(() => SaveCore(closeOnFinish)) { Name = "SetupDeferredChargeViewModel.saveThread" }.Start();
		}

		/// <summary>
		/// Saves all unsaved deferred charges and leaves the window open
		/// </summary>
		private void DoSave()
		{
			Save(false);
		}

		/// <summary>
		/// Saves all unsaved deferred charges and optionally close the window
		/// </summary>
		/// <param name="closeOnFinish">Flag whether to close the window when changes has been saved</param>
		private void SaveCore(Boolean closeOnFinish)
		{
			try
			{
				// The changed items are copied to an array first because the loop below removes
				// and inserts items in DeferredCharges.
				DeferredChargeViewModel[] changedDeferredCharges = DeferredCharges.Where(o => o.HasChanges).ToArray();
				if (changedDeferredCharges.Length > 0)
				{
					IsSaving = true;
					DateTime startTime = DateTime.Now;
					foreach (DeferredChargeViewModel deferredCharge in changedDeferredCharges)
					{
						// Charges are saved one at a time. If one fails, the ones before it stay
						// saved and replaced, and the rest keep HasChanges.
						DeferredCharge savedDeferredCharge = RemoteObjects.Invoke<ICodeLibrary, DeferredCharge>(r => r.SaveDeferredCharge(deferredCharge.Model, AccessManager.UserIDNo));
						Int32 index = DeferredCharges.IndexOf(deferredCharge);
						DeferredCharges.Remove(deferredCharge);
						// Each item is replaced with a view model built from the server's returned
						// model, so saved items no longer report changes and keep the same
						// position.
						DeferredCharges.Insert(index, new DeferredChargeViewModel(savedDeferredCharge));

					}
					OnPropertyChanged(() => DeferredCharges);
					// Keeps the saving state visible for at least 0.7 seconds.
					SimulateProcessTimeIfNeeded(startTime, 0.7);
				}

				if (closeOnFinish)
				{
					// Cleared before the close request, because OnFormClosed cancels a user close
					// while _IsSaving is set.
					IsSaving = false;
					RaiseRequestClose();
				}
			}
			catch
			{
				ShowError();
			}
			finally
			{
				IsSaving = false;
			}
		}

		/// <summary>
		/// Determines whether the save command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoSave()
		{
			return DeferredCharges != null && DeferredCharges.Where(o => o.HasChanges).Count() > 0 && !_IsSaving;
		}

		#endregion

		#region Add Command

		/// <summary>
		/// Add a new deferred charge
		/// </summary>
		private void DoAdd()
		{
			DeferredChargeViewModel deferredCharge = CreateBlankDeferredChargeViewModel();
			// Stays an empty placeholder unless the dialog returns true.
			DeferredChargeViewModel savedDeferredChargeViewModel = new DeferredChargeViewModel(new DeferredCharge());
			using (EditDeferredChargeWindow window = new EditDeferredChargeWindow())
			{
				EditDeferredChargeViewModel viewModel = new EditDeferredChargeViewModel(deferredCharge, _PermissionLevel);
				window.DataContext = viewModel;
				window.OwnerForm = OwnerForm;
				window.ShowDialog();
				if (window.DialogResult.GetValueOrDefault())
				{
					savedDeferredChargeViewModel = viewModel.DeferredCharge;
					DeferredCharges.Add(savedDeferredChargeViewModel);
					SelectedDeferredCharge = savedDeferredChargeViewModel;
				}
			}
			// Sorting moves the new charge into its trigger type group. It runs even when the
			// dialog is cancelled, which only rebuilds the collection.
			Sort();
			OnPropertyChanged(() => SelectedDeferredCharge);
			OnPropertyChanged(() => DeferredCharges);
		}

		/// <summary>
		/// Creates a blank deferred charge to be used for new one
		/// </summary>
		/// <returns>Blank deferred charge associated with all services of the company</returns>
		private DeferredChargeViewModel CreateBlankDeferredChargeViewModel()
		{
			DeferredCharge trDeferredCharge = new DeferredCharge();
			DeferredChargeViewModel trDeferredChargeViewModel = new DeferredChargeViewModel(trDeferredCharge);
			trDeferredChargeViewModel.Company = new NORDABEX.UMS.Shared.Models.Company { CompanyID = AccessManager.CompanyID };
			trDeferredChargeViewModel.IsActive = true;
			trDeferredChargeViewModel.RoundToMultipleOf = 1;

			// ApplyOrder is taken across all charges, not only those of one trigger type. If the
			// largest existing ApplyOrder is 4, the new charge gets 5. An empty list starts at 1.
			if (DeferredCharges.Count > 0)
				trDeferredChargeViewModel.ApplyOrder = DeferredCharges.Max(o => o.ApplyOrder) + 1;
			else
				trDeferredChargeViewModel.ApplyOrder = 1;

			trDeferredChargeViewModel.ServiceAssociations = new ModelCollection<DeferredChargeServiceAssociation>();
			// This is a remote call on the UI thread, made each time Add is used.
			ModelCollection<Service> services = RemoteObjects.Invoke<ICompany, ModelCollection<Service>>(r => r.ListServiceDetails(AccessManager.CompanyID));

			// Services are numbered 1, 2, 3 … in the order the server returns them.
			Int32 applyOrder = 0;
			foreach(Service service in services)
			{
				applyOrder++;
				DeferredChargeServiceAssociation deferredChargeServiceAssociation = new DeferredChargeServiceAssociation();
				deferredChargeServiceAssociation.Service = service;
				deferredChargeServiceAssociation.ApplyOrder = applyOrder;
				// Each association points at the same model that the new view model wraps.
				deferredChargeServiceAssociation.DeferredCharge = trDeferredCharge;
				trDeferredChargeViewModel.ServiceAssociations.Add(deferredChargeServiceAssociation);
			}
				
			trDeferredChargeViewModel.IsValidating = false;
			return trDeferredChargeViewModel;
		}

		/// <summary>
		/// Determines whether the add command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoAdd()
		{
			// Adding needs View_Add permission and is blocked while loading or saving.
			return !_IsSaving && !_IsLoading && _PermissionLevel >= AccessPermission.View_Add;
		}
		
		#endregion

		#region Edit Command

		/// <summary>
		/// Edit the selected deferred charge
		/// </summary>
		private void DoEdit()
		{
			// The dialog edits a clone, so cancelling leaves the listed charge unchanged. Changes
			// only reach the list through the replacement below.
			EditDeferredChargeViewModel viewModel = new EditDeferredChargeViewModel(new DeferredChargeViewModel(SelectedDeferredCharge.Model.CloneEx()), _PermissionLevel);
			using (EditDeferredChargeWindow window = new EditDeferredChargeWindow())
			{
				window.DataContext = viewModel;
				window.OwnerForm = OwnerForm;
				window.ShowDialog();
				if (window.DialogResult.GetValueOrDefault())
				{
					ReplaceSelectedDeferredChargeWith(viewModel.DeferredCharge);
				}
			}
			OnPropertyChanged(() => DeferredCharges);
			OnPropertyChanged(() => SelectedDeferredCharge);
		}

		/// <summary>
		/// Replaces the selected deferred charge with the specified deferred charge
		/// </summary>
		/// <param name="deferredCharge">Saved deferred charge to replace the previously selected deferred charge</param>
		private void ReplaceSelectedDeferredChargeWith(DeferredChargeViewModel deferredCharge)
		{
			// Uses SelectedIndex as the position of the charge being replaced, so it must agree
			// with SelectedDeferredCharge.
			Int32 index = SelectedIndex;
			DeferredCharges.RemoveAt(index);
			DeferredCharges.Insert(index, deferredCharge);
			SelectedIndex = index;
		}

		/// <summary>
		/// Determines whether the edit command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoEdit()
		{
			// Editing has no permission check here. The permission level is passed to the edit
			// view model instead.
			return DeferredChargeIsSelected() && !_IsSaving && !_IsLoading;
		}

		#endregion

		#region Delete Command

		/// <summary>
		/// Launches thread to Delete the selected deferred charge
		/// </summary>
		private void DoDelete()
		{
			// Deleting runs on a worker thread. This method shows no confirmation before removing.
			new Thread(DoDeleteCore) { Name = "SetupDeferredChargeViewModel.deleteThread" }.Start();
		}

		/// <summary>
		/// Delete the selected deferred charge
		/// </summary>
		private void DoDeleteCore()
		{
			try
			{
				DeferredChargeViewModel deferredCharge = SelectedDeferredCharge;
				// The charge is removed from the list before the server call. If the call fails,
				// the error is shown but the item stays out of the list.
				DeferredCharges.Remove(deferredCharge);

				// New charges were never stored, so only the local removal is needed for them.
				if (!deferredCharge.IsNew)
				{
					RemoteObjects.Invoke<ICodeLibrary>(r => r.DeleteDeferredCharge(deferredCharge.Model));
				}
			}
			catch
			{
				ShowError();
			}
		}

		/// <summary>
		/// Determines whether the delete command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoDelete()
		{
			// Deleting requires Full permission.
			return DeferredChargeIsSelected() && !_IsSaving && !_IsLoading && _PermissionLevel >= AccessPermission.Full;
		}

		#endregion

		#region Cancel Command

		/// <summary>
		/// Cancel possible changes and close the window
		/// </summary>
		private void DoCancel()
		{
			RaiseRequestClose();
		}

		/// <summary>
		/// Determines whether the cancel command can executed or not
		/// </summary>
		/// <returns>True if it can </returns>
		private Boolean CanDoCancel()
		{
			return !_IsSaving;
		}
		#endregion

		#region private Methods

		/// <summary>
		/// Determines whether a deferred charge is selected
		/// </summary>
		/// <returns>True, deferred charge is selected</returns>
		private Boolean DeferredChargeIsSelected()
		{
			return SelectedDeferredCharge != null;
		}
		#endregion

		private void ShowError()
		{
			MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UC_EXCEPTION), FormText,
			                 MessageBoxButton.OK, MessageBoxImage.Hand);
		}

		#region Text

		/// <summary>
		/// Simulate the passing of time if process is instantaneous
		/// </summary>
		/// <param name="StartTime"> Time that process started</param>
		/// <param name="MinimumProcessSeconds"> Minimum duration of the process in seconds</param>
		private void SimulateProcessTimeIfNeeded(DateTime StartTime, Double MinimumProcessSeconds)
		{
			DateTime minimumFinishTime;
			minimumFinishTime = StartTime.AddSeconds(MinimumProcessSeconds);

			while (DateTime.Now < minimumFinishTime)
			{
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Handles the closing of the BaseForm
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="e">A <see cref="System.Windows.Forms.FormClosingEventArgs"/> that contains the event data</param>
		protected override void OnFormClosed(Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only closes started by the user are intercepted. Closes requested by the view model
			// or the system pass through.
			if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				// A close is refused while a save is in progress.
				if (_IsSaving)
				{
					e.Cancel = true;
					return;
				}

				// Asks only when some charge has unsaved changes and no save is running.
				if (CanDoSave())
				{
					switch (System.Windows.Forms.MessageBox.Show(OwnerForm, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UC_SAVE_CHANGES), FormText,
						System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning))
					{
						case System.Windows.Forms.DialogResult.Cancel:
							e.Cancel = true;
							return;

						case System.Windows.Forms.DialogResult.Yes:
							// The close is cancelled here, and DoOK saves and then asks to close
							// once the save succeeds. Choosing No falls through and closes without
							// saving.
							e.Cancel = true;
							DoOK();
							return;
					}
				}
			}
		}

		/// <summary>
		/// Get the text that will be usd for the title of the window
		/// </summary>
		/// <returns>Text for this window</returns>
		protected override string GetFormText()
		{
			return AccessManager.GetFormText("SetupDeferredCharge", FormMode.Update);
		}

		#endregion
	}
}
