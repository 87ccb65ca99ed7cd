/*
 * Wizard page where the user picks which companies a payment gateway applies to, by moving
 * companies between two lists. On initialization it clears both sides and fills the left list with
 * every company returned by the remote administration service; the right list holds the chosen
 * companies. Next is enabled only once initialization has finished and at least one company is on
 * the right, and add or remove changes on the right side refresh that state. When leaving toward
 * the computed next page, the chosen company models are written to the shared gateway wizard view
 * model. The next page depends on the gateway type and vendor picked on earlier pages.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	public class PSWGChooseGatewayCompaniesViewModel : PSWGPageViewModelBase
	{
		private readonly MoveLeftRightViewModel<SelectableCompanyViewModel> _MoveCompaniesViewModel;

		public MoveLeftRightViewModel<SelectableCompanyViewModel> MoveCompaniesViewModel { get { return _MoveCompaniesViewModel; } }

		public PSWGChooseGatewayCompaniesViewModel()
		{
			_MoveCompaniesViewModel = new MoveLeftRightViewModel<SelectableCompanyViewModel>();

			// Both sides sort ascending by DisplayName, so a moved company lands in alphabetical
			// order on either side.
			_MoveCompaniesViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription(TypeUtils.GetPropertyName<SelectableCompanyViewModel, string>(o => o.DisplayName), ListSortDirection.Ascending));
			_MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription(TypeUtils.GetPropertyName<SelectableCompanyViewModel, string>(o => o.DisplayName), ListSortDirection.Ascending));

			// Moves are cancelled while the page is initializing, so the lists can't change during
			// the reload.
			_MoveCompaniesViewModel.CanMove += Companies_MoveViewModel_CanMove;
			_MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItemsCollectionChanged += Companies_RightSideItemsFilterConditions_AllItemsCollectionChanged;
		}

		private void Companies_RightSideItemsFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only Add and Remove re-query Next; other collection actions are ignored here.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
					RaiseNextCanExecuteChanged();
					break;
			}
		}

		private void Companies_MoveViewModel_CanMove(object sender, CancelEventArgs e)
		{
			e.Cancel = IsInitializing;
		}

		protected override void InitializeCore(object state)
		{
			base.InitializeCore(state);

			// Clearing first means every re-initialization starts with nothing selected, dropping
			// earlier right-side picks.
			MoveCompaniesViewModel.ClearAllItems();

			var gatewayCompanies = RemoteObjects.Invoke<IAdministration, ModelCollection<Company>>(x => x.ListAllCompaniesWithLogos());

			// DeferUpdate batches the bulk add, and ApplyFilter after the using block refreshes
			// the left view once for the whole load.
			using (MoveCompaniesViewModel.LeftSideItemsFilterConditions.DeferUpdate())
				MoveCompaniesViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(gatewayCompanies.Select(o => new SelectableCompanyViewModel(o)));
			MoveCompaniesViewModel.LeftSideItemsFilterConditions.ApplyFilter();
		}

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
			RaiseNextCanExecuteChanged();
		}

		internal override void OnReset()
		{
			base.OnReset();

			// Reset sends every chosen company back to the left list; ToArray takes a snapshot so
			// the right-side collection isn't enumerated while it is being emptied.
			MoveCompaniesViewModel.ForceMoveLeft(MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItems.ToArray());
		}

		protected override bool GetCanDoNextCommandCore()
		{
			return !IsInitializing && MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItems.Any();
		}

		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		protected override System.Windows.Visibility GetNextButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetBackButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetRestartButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
		{
			// The selection is saved only when moving forward to the page GetNextPageType returns;
			// going back or restarting leaves the stored selection as it was.
			if (nextPageType == GetNextPageType())
			{
				PaymentSetupWizardGatewayViewModel.SelectedGatewayCompanies = MoveCompaniesViewModel.RightSideItemsFilterConditions.AllItems.Select(o => o.Model).ToArray();
			}

			base.OnPageDeactivated(nextPageType, e);
		}

		protected override GatewayPageType GetNextPageTypeCore()
		{
			// Example: CreditCard with USAePay goes to USAePayChooseNewExistingKey, and ACH goes
			// straight to EditGateway. Any other type or vendor returns this same page.
			switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayType)
			{
				case GatewayType.CreditCard:
					switch (PaymentSetupWizardGatewayViewModel.SelectedGatewayVendorEnum)
					{
						case SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.AuthorizeDotNet:
							return GatewayPageType.AuthNetChooseCNP;
						case SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.USAePay:
							return GatewayPageType.USAePayChooseNewExistingKey;
                        case SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Soltera:
                            return GatewayPageType.SolteraChooseCNP;
                        default:
							return GatewayPageType.ChooseGatewayCompanies;
					}
				case GatewayType.ACH:
					return GatewayPageType.EditGateway;
				default:
					return GatewayPageType.ChooseGatewayCompanies;
			}
		}

		protected override GatewayPageType GetBackPageTypeCore()
		{
			return GatewayPageType.ChooseGatewayVendor;
		}

		protected override string GetDescriptionCore()
		{
			return ResourceHolder.GetString("PaymentSetupWizard.ChooseGatewayCompanies.Description");
		}

	}
}
