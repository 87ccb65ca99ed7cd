using System.Linq.Expressions;
using System.Windows;
using NORDABEX.UMS.Client.Common.Forms.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
	/// <summary>Represents a page in the payment setup wizard gateway sequence.</summary>
	public abstract class PSWGPageViewModelBase : PaymentSetupWizardPageViewModelBase<GatewayPageType>
	{
		/// <summary>Gets the <see cref="PaymentSetupWizardGatewayViewModel"/>.</summary>
		/// <value>The <see cref="PaymentSetupWizardGatewayViewModel"/>.</value>
		public PaymentSetupWizardGatewayViewModel PaymentSetupWizardGatewayViewModel
		{
			get
			{
				// This is null when the owning group is not a gateway group. Derived pages
				// dereference it without checks, so a page must be attached to such a group before
				// use.
				return this.FrameWizardGroupViewModel as PaymentSetupWizardGatewayViewModel;
			}
		}

		/// <summary>Created a <see cref="PSWGPageViewModelBase"/> instance.</summary>
		protected PSWGPageViewModelBase()
		{
		}

		/// <summary>Called when the owning <see cref="PWGroupViewModel"/> has been changed.</summary>
		protected override void OnFrameWizardGroupViewModelChanged()
		{
			base.OnFrameWizardGroupViewModelChanged();
			// The property is derived from FrameWizardGroupViewModel, so bindings need their own
			// change notification whenever the owner changes.
			this.OnPropertyChanged(() => this.PaymentSetupWizardGatewayViewModel);
		}

		/// <summary>The default implementation for issuing the restart command. This may be overriden by derived classes to perform a custom restart. It is called by the <see cref="RestartCommand"/> and calls <see cref="PWGPageViewModelBase.DoRestartCommand"/>.</summary>
		protected override void DoRestartCommandCore()
		{
			// Saved wizard values are cleared before the base restart runs, so the restart starts
			// from defaults.
			this.PaymentSetupWizardGatewayViewModel.ResetSavedValues();
			base.DoRestartCommandCore();
		}

		/// <summary>Called when the wizard pages need to be reset. The default implementation can be overridden if any data needs to be cleared or otherwise reset.</summary>
		internal virtual void OnReset()
		{
		}
	}
}
