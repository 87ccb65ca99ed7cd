/*
 * Edits a list of external tax product codes, each tying a product code to a revenue class and a
 * service, on working rows built in Initialize from the configuration view model, and writes them
 * back in PersistCore. Initialize needs ViewModel to be set first; it loads revenue classes and
 * services remotely, matches each row's IDs to those lists and makes this controller the view's
 * data context. Adding, deleting and any row property change set the change flag that CanPersist
 * reads. Saving passes through GetCanSave, which turns validation on for every row and selects the
 * first invalid one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Properties;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Input;
using Nordabex.Ums.Adp.Client.ViewModels;
using NORDABEX.UMS.Shared.Models.Companies;

namespace Nordabex.Ums.Adp.Client.Controllers
{
	public class AdpExternalTaxProductCodeController : UmsPersistController<ConfigurationViewModel>
	{
		public new ConfigurationViewModel ConfigurationViewModel { get { return ViewModel; } set { ViewModel = value; } }

		/// <summary>
		/// Set by add, delete and any row property change, and cleared by ResetHasChanges;
		/// HasChanges and CanPersist report it.
		/// </summary>
		private bool _HasChanges;

		/// <summary>
		/// Lookup lists filled in Initialize, each headed by an entry with ID 0 and empty text;
		/// they stay null until Initialize runs.
		/// </summary>
		private IList<ServiceViewModel> _AllServices;
		private IList<RevenueClassViewModel> _AllRevenueClasses;
		/// <summary>
		/// Working rows the view binds to; PersistCore hands their models back to the configuration
		/// view model.
		/// </summary>
		private BindingListFilterConditionsViewModel<ExternalTaxProductCodeViewModel>
			_ProductCodes;

		private readonly DelegateCommand
			_AddCommand,
			_DeleteCommand;

		public override bool HasChanges { get { return _HasChanges; } }

		/// <summary>
		/// Always reports true, and assignments are ignored.
		/// </summary>
		public override bool ValidationEnabled { get { return true; } set { } }

		/// <summary>
		/// Reading this runs GetCanSave, so it raises RequestEndEdit, turns on validation for every
		/// row and can change the selected row.
		/// </summary>
		public override bool CanSave { get { return GetCanSave(); } }

		public IEnumerable<ServiceViewModel> AllServices { get { return _AllServices; } }

		public IEnumerable<RevenueClassViewModel> AllRevenueClasses { get { return _AllRevenueClasses; } }

		public BindingListFilterConditionsViewModel<ExternalTaxProductCodeViewModel> ProductCodes { get { return _ProductCodes; } }

		/// <summary>
		/// Raised by GetCanSave before rows are validated, so the view can commit a pending edit
		/// and have it checked.
		/// </summary>
		public event EventHandler RequestEndEdit;

		public ICommand AddCommand { get { return _AddCommand; } }

		public ICommand DeleteCommand { get { return _DeleteCommand; } }

		public AdpExternalTaxProductCodeController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
		{
			_ProductCodes = new BindingListFilterConditionsViewModel<ExternalTaxProductCodeViewModel>();

			_ProductCodes.SelectedItemChanged += ProductCodes_SelectedItemChanged;
			_ProductCodes.ItemPropertyChanged += ProductCodes_ItemPropertyChanged;

			_AddCommand = new DelegateCommand(DoAddCommand, CanDoAddCommand);
			_DeleteCommand = new DelegateCommand(DoDeleteCommand, CanDoDeleteCommand);
		}

		private void ProductCodes_SelectedItemChanged(Object sender, EventArgs e)
		{
		}

		private void ProductCodes_ItemPropertyChanged(Object sender, PropertyChangedEventArgs<ExternalTaxProductCodeViewModel> e)
		{
			switch (e.PropertyName)
			{
				case nameof(ExternalTaxProductCodeViewModel.RevenueClass):
				case nameof(ExternalTaxProductCodeViewModel.Service):
					SetUsedRevenueClassIDsAndServiceIDs(_ProductCodes.AllItems);

					break;
			}

			// Any property change on any row, not only revenue class or service, marks the
			// controller dirty and refreshes bound properties.
			_HasChanges = true;
			OnViewModelPropertyChanged(null);
		}

		public override Boolean Initialize()
		{
			var cVm = this.ViewModel;
			if (cVm == null)
			{
				throw new InvalidOperationException("ViewModel has not been set.");
			}

			// Clears earlier rows so that repeated calls do not stack duplicates.
			_ProductCodes.ClearItems();
			_AllRevenueClasses = RemoteObjects.Invoke((ICompanyUtils x) => x.ListAllRevenueClasses().Select(o => new RevenueClassViewModel(o)).OrderBy(o => o.RevenueClassDesc).ToList());
			// The ID 0 entry is inserted after sorting, so it stays first in the list.
			_AllRevenueClasses.Insert(0, new RevenueClassViewModel(new RevenueClass() { RevenueClassID = 0, RevenueClassDesc = String.Empty }));
			_AllServices = RemoteObjects.Invoke((ICompany x) => x.ListServiceDetails(AccessManager.CompanyID).Select(o => new ServiceViewModel(o)).OrderBy(o => o.ServiceName).ToList());
			_AllServices.Insert(0, new ServiceViewModel(new Service() { ServiceID = 0, ServiceName = String.Empty }));

			List<ExternalTaxProductCodeViewModel>
				itemViewModels = new List<ExternalTaxProductCodeViewModel>();

			// Rows wrap the result of CloneEx on each model, and edits go to these rows until
			// PersistCore hands their models back.
			foreach (var item in cVm.ProductCodes.Select(o => o.Model.CloneEx()))
			{
				var ItemViewModel = new ExternalTaxProductCodeViewModel(item);

				// Validation stays off while loading, so existing rows show no errors until a save
				// is attempted.
				using (ItemViewModel.DeferUpdate())
				{
					ItemViewModel.IsDataAnnotationValidationEnabled = false;

					// An ID with no match in the lookup list leaves that row's RevenueClass or
					// Service unset.
					var RevClassVm = AllRevenueClasses.Where(o => o.RevenueClassID == ItemViewModel.RevenueClassID).FirstOrDefault();
					if (RevClassVm != null)
					{
						ItemViewModel.RevenueClass = RevClassVm;
					}

					var ServiceVm = AllServices.Where(o => o.ServiceID == ItemViewModel.ServiceID).FirstOrDefault();
					if (ServiceVm != null)
					{
						ItemViewModel.Service = ServiceVm;
					}

				}
				itemViewModels.Add(ItemViewModel);
			}

			foreach (var item in itemViewModels)
			{
				SetUsedRevenueClassIDsAndServiceIDs(itemViewModels);
			}

			using (_ProductCodes.DeferUpdate())
			{
				_ProductCodes.AllItems.AddRange(itemViewModels);
			}

			_ProductCodes.ApplyFilter();
			// Binds the view to this controller, so its bindings reach ProductCodes, AllServices,
			// AllRevenueClasses and the commands.
			View.DataContext = this;
			if (View.Presenter != null)
				View.Presenter.Text = "Product codes";

			return true;
		}

		/// <summary>
		/// Example: classes 0, 5 and 7, with rows holding 5 and 7; for the row holding 5 this
		/// returns 0 and 5, because 7 is taken by another row. ID 0 is always offered.
		/// </summary>
		internal IEnumerable<RevenueClassViewModel> GetValidRevenueClassItems(ExternalTaxProductCodeViewModel item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			var UsedIDs = _ProductCodes.AllItems.Select(o => o.RevenueClassID).ToArray();
			return AllRevenueClasses.Where(o =>
				o.RevenueClassID == 0 ||
				o.RevenueClassID == item.RevenueClassID ||
				!UsedIDs.Contains(o.RevenueClassID)
			).ToArray();
		}

		/// <summary>
		/// Same rule as GetValidRevenueClassItems, applied to service IDs.
		/// </summary>
		internal IEnumerable<ServiceViewModel> GetValidServiceItems(ExternalTaxProductCodeViewModel item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}

			var UsedIDs = _ProductCodes.AllItems.Select(o => o.ServiceID).ToArray();
			return AllServices.Where(o =>
				o.ServiceID == 0 ||
				o.ServiceID == item.ServiceID ||
				!UsedIDs.Contains(o.ServiceID)
			).ToArray();
		}

		/// <summary>
		/// Replaces the whole product code collection of the configuration view model with new view
		/// models over the rows' models, then clears the change flag; nothing is written when no
		/// view model is set or any row is invalid.
		/// </summary>
		protected override Boolean PersistCore()
		{
			var cVM = ConfigurationViewModel;
			if (cVM == null)
				return false;

			if (!GetCanSave())
			{
				return false;
			}

			// RemoveRange gets an array snapshot, so the collection is not enumerated while it is
			// being changed.
			cVM.ProductCodes.RemoveRange(cVM.ProductCodes.ToArray());

			cVM.ProductCodes.AddRange(_ProductCodes.AllItems
				.Select(o => new ExternalTaxProductCodeViewModel(o.Model)));

			ResetHasChanges();
			OnViewModelPropertyChanged(null);
			return true;
		}

		protected override Boolean OnPersistCore(Boolean refresh)
		{
			// Save failing stops at once; Refresh runs only when refresh is true.
			if (!Save())
			{
				return false;
			}

			if (refresh &&
				!Refresh())
			{
				return false;
			}

			return true;
		}

		private Boolean GetCanSave()
		{
			this.RaiseEvent(RequestEndEdit);

			foreach (var productCode in _ProductCodes.AllItems)
			{
				// Rows added or loaded with validation off are switched on and notified again
				// here, so the view shows their errors.
				if (!productCode.IsDataAnnotationValidationEnabled)
				{
					productCode.IsDataAnnotationValidationEnabled = true;
					productCode.NotifyAllPropertiesChanged();
				}
			}

			var item = _ProductCodes.AllItems
				.Where(o => !o.IsValid)
				.FirstOrDefault();

			// Only the first invalid row is selected, which puts it in front of the user; the save
			// is refused.
			if (item != null)
			{
				_ProductCodes.SelectedItem = item;

				return false;
			}

			return true;
		}

		protected override Boolean CanPersist()
		{
			return this.HasChanges;
		}

		protected override Boolean RefreshCore()
		{
			return false;
		}

		/// <summary>
		/// Each row gets the revenue class and service ID pairs of every other row, not its own;
		/// with rows A (5,2) and B (7,3), A receives (7,3) and B receives (5,2).
		/// </summary>
		private IEnumerable<KeyValuePair<Int32, Int32>> GetRevenueClassServicePairs(ExternalTaxProductCodeViewModel exceptItem)
		{
			return _ProductCodes.AllItems
				.Where(o => o != exceptItem)
				.Select(o => new KeyValuePair<Int32, Int32>(o.RevenueClassID, o.ServiceID))
				.ToArray();
		}

		private IEnumerable<String> GetProductCodes(ExternalTaxProductCodeViewModel exceptItem)
		{
			return _ProductCodes.AllItems
				.Where(o => o != exceptItem)
				.Select(o => o.ProductCode)
				.ToArray();
		}

		private Boolean IsSettingUsedProperties;

		private void SetUsedRevenueClassIDsAndServiceIDs(IEnumerable<ExternalTaxProductCodeViewModel> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException(nameof(items));
			}

			// A nested call made while the loop is running returns at once instead of recomputing.
			if (IsSettingUsedProperties)
			{
				return;
			}

			IsSettingUsedProperties = true;

			try
			{
				// Recomputes the pairs for every row currently in AllItems.
				foreach (var item in _ProductCodes.AllItems)
				{
					item.UsedRevenueClassIDsAndServiceIDs = GetRevenueClassServicePairs(item);
				}
			}
			finally
			{
				// Cleared even when an assignment throws, so later calls are not blocked.
				IsSettingUsedProperties = false;
			}
		}

		private void DoAddCommand()
		{
			if (!CanDoAddCommand())
			{
				return;
			}

			// A new row starts with an empty product code and default IDs, with validation off
			// until the next save attempt.
			var item = new ExternalTaxProductCodeViewModel(new ExternalTaxProductCode()
			{
				ProductCode = String.Empty,
			});

			using (item.DeferUpdate())
			{
				item.IsDataAnnotationValidationEnabled = false;
			}

			ProductCodes.AllItems.Add(item);

			_HasChanges = true;
			OnViewModelPropertyChanged(null);
		}

		private Boolean CanDoAddCommand()
		{
			return true;
		}

		private void DoDeleteCommand()
		{
			// The predicate is checked again because the method can be called without going
			// through the command's CanExecute.
			if (!CanDoDeleteCommand())
			{
				return;
			}

			var item = ProductCodes.SelectedItem;
			if (item == null)
			{
				return;
			}

			// Removing the row from AllItems takes it out of what PersistCore writes back.
			ProductCodes.AllItems.Remove(item);

			_HasChanges = true;
			OnViewModelPropertyChanged(null);
		}

		private Boolean CanDoDeleteCommand()
		{
			// Delete is available only while a row is selected.
			return (ProductCodes.SelectedItem != null);
		}

		public override void ResetHasChanges()
		{
			if (HasChanges)
			{
				_HasChanges = false;
			}
		}
	}
}
