/*
 * Final page of the client wizard, supplying only navigation: Back returns to InstallDriver,
 * Restart is always allowed, and Next refers to this same Finished page. Next visibility and
 * availability are not overridden here, so they come from the base class.
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client
{
	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.FWK.UI;
	using NORDABEX.UMS.Shared.Settings;

	public class PSWCFinishedViewModel : PSWCPageViewModelBase
	{
		#region Enumerations
		#endregion

		#region Constants
		#endregion

		#region Fields
		#endregion

		#region Properties

		#region Binding

		#region Read-Only
		#endregion

		#region Read-Write
		#endregion

		#endregion

		#region Non-Binding
		#endregion

		#endregion

		#region Constructors

		public PSWCFinishedViewModel()
			: base()
		{
		}

		#endregion

		#region Initializers
		#endregion

		#region Methods
		#endregion

		#region Event Handlers
		#endregion

		#region Accessors

		/// <summary>
		/// Pointing Next at its own page type leaves a forward move on this page.
		/// </summary>
		protected override ClientPageType GetNextPageTypeCore()
		{
			return ClientPageType.Finished;
		}

		protected override ClientPageType GetBackPageTypeCore()
		{
			return ClientPageType.InstallDriver;
		}

		protected override bool GetCanDoBackCommandCore()
		{
			return true;
		}

		protected override bool GetCanDoRestartCommandCore()
		{
			return true;
		}

		protected override System.Windows.Visibility GetBackButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		protected override System.Windows.Visibility GetRestartButtonVisibilityCore()
		{
			return System.Windows.Visibility.Visible;
		}

		#region Property Values
		#endregion

		#endregion
	}
}
