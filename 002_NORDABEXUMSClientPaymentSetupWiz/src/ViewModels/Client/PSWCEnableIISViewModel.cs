/*
 * Tracks the confirmations a user ticks while turning on the local web server features, and gates
 * the wizard's Next step on them according to the running Windows version. Each flag setter skips
 * unchanged values, raises a change notification and then calls RaiseNextCanExecuteChanged, so
 * Next availability is re-evaluated whenever a flag flips. A separate command opens the Programs
 * and Features control panel page, where those features are switched on. The page sits between
 * Home (Back) and HistorySettings (Next).
 */
namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Client
{
	using NORDABEX.UMS.Client.ViewModels;
	using NORDABEX.UMS.SDK.Common.Utils;
	using System.Windows;
	using System.Windows.Input;

	public class PSWCEnableIISViewModel : PSWCPageViewModelBase
	{
		#region Enumerations
		#endregion

		#region Constants
		#endregion

		#region Fields

		/// <summary>
		/// Backing flags for the bound confirmations; which of them matter for Next depends on the
		/// operating system branch taken in GetCanDoNextCommandCore.
		/// </summary>
		private bool _IsIISEnabled;
		private bool _IsDefaultWebSiteStopped;
		private bool _IsDotNetEnabled;
		private bool _IsASPNetEnabled;
		private readonly DelegateCommand _OpenProgramsAndFeaturesCommand;

		#endregion

		#region Properties

		#region Binding

		#region Read-Only

		#region IIS

		public bool IsIISEnabled
		{
			get
			{
				return _IsIISEnabled;
			}
			set
			{
				if (this._IsIISEnabled == value)
				{
					return;
				}
				this._IsIISEnabled = value;
				OnPropertyChanged(() => this.IsIISEnabled);
				RaiseNextCanExecuteChanged();
			}
		}

		#endregion

		#region XP

		/// <summary>
		/// Only consulted on the XP branch of GetCanDoNextCommandCore.
		/// </summary>
		public bool IsDefaultWebSiteStopped
		{
			get
			{
				return _IsDefaultWebSiteStopped;
			}
			set
			{
				if (this._IsDefaultWebSiteStopped == value)
				{
					return;
				}
				this._IsDefaultWebSiteStopped = value;
				OnPropertyChanged(() => this.IsDefaultWebSiteStopped);
				RaiseNextCanExecuteChanged();
			}
		}

		#endregion

		#region Vista

		public bool IsDotNetEnabled
		{
			get
			{
				return _IsDotNetEnabled;
			}
			set
			{
				if (this._IsDotNetEnabled == value)
				{
					return;
				}
				this._IsDotNetEnabled = value;
				OnPropertyChanged(() => this.IsDotNetEnabled);
				RaiseNextCanExecuteChanged();
			}
		}

		/// <summary>
		/// Consulted together with IsDotNetEnabled on the Vista branch, where both must be true.
		/// </summary>
		public bool IsASPNetEnabled
		{
			get
			{
				return _IsASPNetEnabled;
			}
			set
			{
				if (this._IsASPNetEnabled == value)
				{
					return;
				}
				this._IsASPNetEnabled = value;
				OnPropertyChanged(() => this.IsASPNetEnabled);
				RaiseNextCanExecuteChanged();
			}
		}

		#endregion

		public ICommand OpenProgramsAndFeaturesCommand
		{
			get
			{
				return _OpenProgramsAndFeaturesCommand;
			}
		}

		#endregion

		#endregion

		#region Non-Binding
		#endregion

		#endregion

		#region Constructors

		public PSWCEnableIISViewModel()
			: base()
		{
			// The can-execute predicate always returns true, so this button is never disabled.
			this._OpenProgramsAndFeaturesCommand = new DelegateCommand(DoOpenProgramsAndFeaturesCommand, CanDoOpenProgramsAndFeaturesCommand);
		}

		#endregion

		#region Initializers
		#endregion

		#region Methods

		private void DoOpenProgramsAndFeaturesCommand()
		{
			if (!CanDoOpenProgramsAndFeaturesCommand())
			{
				return;
			}

			SharedUtilities.OpenControlPanelPage(ControlPanelPageType.ProgramsAndFeatures);
		}

		private bool CanDoOpenProgramsAndFeaturesCommand()
		{
			return true;
		}

		#endregion

		#region Event Handlers

        #endregion

        #region Accessors

        protected override ClientPageType GetNextPageTypeCore()
		{
			return ClientPageType.HistorySettings;
		}

		protected override ClientPageType GetBackPageTypeCore()
		{
			return ClientPageType.Home;
		}

		/// <summary>
		/// IIS is required on every OS, and after that the first matching OS check decides.
		/// Example: IsIISEnabled true on Vista with IsDotNetEnabled true and IsASPNetEnabled false
		/// returns false, while the same flags on Windows 7 return true.
		/// </summary>
		protected override bool GetCanDoNextCommandCore()
		{
			if (!IsIISEnabled)
			{
				return false;
			}

			if (SharedUtilities.GetIsWindows7OS())
			{
				return true;
			}

			if (SharedUtilities.GetIsVistaOS())
			{
				return IsDotNetEnabled && IsASPNetEnabled;
			}

			if(SharedUtilities.GetIsXPOS())
			{
				return IsDefaultWebSiteStopped;
			}

			// An OS that matches none of the three checks keeps Next disabled even when IIS is
			// confirmed.
			return false;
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

		#region Property Values

		protected override string GetDescriptionCore()
		{
			return FWK.UI.ResourceHolder.GetString("PaymentSetupWizard.EnableIIS.Description");
		}

		#endregion

		#endregion
	}
}
