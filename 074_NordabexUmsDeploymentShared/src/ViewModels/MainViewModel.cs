/*
 * Holds the installer UI's top-level state: the installation state, the cancel flag, the
 * passive-display flag, and the installation and progress child view models, each created once on
 * first access and handed this instance. The install directory and engine string variables are not
 * stored here. They are read and written through the shared UmsBootstrapperApplicationBase.Model,
 * so every instance sees the same values. CancelEnabled has no field of its own and comes from
 * CancelCommand's predicate, which is true only while State is Applying. That is why changing
 * State also raises a change for CancelEnabled.
 */
using Nordabex.Ums.Deployment.Shared.Commanding;
using Nordabex.Ums.Deployment.Shared.Factories;
using Nordabex.Ums.Deployment.Shared.Models;
using Bootstrapper = Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Windows.Input;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
	public class MainViewModel : PropertyChangeNotificationBase
	{
		ICommand _closeCommand;
		ICommand _cancelCommand;
		ICommand _refreshCommand;
		bool _isCanceled;

		InstallationState _state;
		InstallationViewModel _ivm;
		ProgressViewModel _pvm;

		bool _isPassiveDisplay;

		/// <summary>
		/// Create A Default Instance Of The MainViewModel (For Designer Support)
		/// </summary>
		public MainViewModel()
		{
		}

		/// <summary>
		/// Create An Instance Of The MainViewModel
		/// </summary>
		public MainViewModel(Bootstrapper.Display? display)
		{
			// Only an explicit Passive value sets the flag; a null display or any other mode
			// leaves it false.
			if (display.HasValue && (display.Value == Bootstrapper.Display.Passive))
			{
				this.IsPassiveDisplay = true;
			}
		}

		/// <summary>
		/// Display The Installation ViewModel
		/// </summary>
		public virtual InstallationViewModel InstallationViewModel
		{
			get
			{
				// Created on first access and then cached; the child receives this instance so it
				// can reach the shared state.
				if (_ivm == null)
				{
					_ivm = new InstallationViewModel(this);
				}
				return _ivm;
			}
		}

		/// <summary>
		/// Display The Progress ViewModel
		/// </summary>
		public ProgressViewModel ProgressViewModel
		{
			get
			{
				if (_pvm == null)
				{
					_pvm = new ProgressViewModel(this);
				}
				return _pvm;
			}
		}

		/// <summary>
		/// Is Installation Process Cancelled
		/// </summary>
		public bool IsCanceled
		{
			get
			{
				return _isCanceled;
			}
			set
			{
				// Notification is raised only when the value really changes, so setting the same
				// value again does not refresh bindings.
				if (_isCanceled != value)
				{
					_isCanceled = value;
					this.OnPropertyChanged(() => IsCanceled);
				}
			}
		}
		/// <summary>
		///  Installation State
		/// </summary>
		public InstallationState State
		{
			get
			{
				return _state;
			}
			set
			{
				if (_state != value)
				{
					_state = value;
					this.OnPropertyChanged(() => this.State);
					// CancelEnabled is computed from State, so bindings must be told it changed
					// whenever State changes; for example, moving from Applying to any other state
					// turns it false.
					this.OnPropertyChanged(() => this.CancelEnabled);
				}
			}
		}

		/// <summary>
		/// Cancel Enabled
		/// </summary>
		public bool CancelEnabled
		{
			get
			{
				// Defers to the cancel command's predicate, which is true only while State equals
				// Applying.
				return CancelCommand.CanExecute(this);
			}
		}

		/// <summary>
		/// Used To Do Rollback (Offline Installation)
		/// </summary>
		public InstallationState PreApplyState
		{
			get;
			set;
		}

		/// <summary>
		/// Installation Directory
		/// </summary>
		public string InstallDirectory
		{
			get
			{
				// No backing field: the value lives on the shared model, so a change made here is
				// seen by every reader of that model.
				return UmsBootstrapperApplicationBase.Model.InstallDirectory;
			}
			set
			{
				if (UmsBootstrapperApplicationBase.Model.InstallDirectory != value)
				{
					UmsBootstrapperApplicationBase.Model.InstallDirectory = value;
					this.OnPropertyChanged(() => this.InstallDirectory);
				}
			}
		}

		/// <summary>
		/// Whether Or Not This Install Is Running In Passive Mode
		/// </summary>
		public bool IsPassiveDisplay
		{
			get
			{
				return _isPassiveDisplay;
			}
			private set
			{
				_isPassiveDisplay = value;
				this.OnPropertyChanged(() => IsPassiveDisplay);
			}
		}

		#region Commands

		/// <summary>
		/// Close Command
		/// </summary>
		public ICommand CloseCommand
		{
			get
			{
				if (_closeCommand == null)
				{
					// Closes the shared application view; the command parameter is ignored.
					_closeCommand = new RelayCommand((param) => UmsBootstrapperApplicationBase.View.Close());
				}
				return _closeCommand;
			}
		}

		/// <summary>
		/// Refresh Command
		/// </summary>
		public ICommand RefreshCommand
		{
			get
			{
				if (_refreshCommand == null)
				{
					_refreshCommand = new RelayCommand(
					param => false,
					param => this.Refresh());
				}
				return _refreshCommand;
			}
		}

		/// <summary>
		/// Cancel Command
		/// </summary>
		public ICommand CancelCommand
		{
			get
			{
				if (_cancelCommand == null)
				{
					_cancelCommand = new RelayCommand(
						param => (State == Shared.InstallationState.Applying),
						param =>
						{
							lock (this)
							{
								// The yes/no answer is assigned directly, so answering No after an
								// earlier Yes sets IsCanceled back to false.
								IsCanceled = MessageServiceFactory.AskYesNoQuestion(UmsBootstrapperApplicationBase.View, "Are you sure you want to cancel?");
							}
						});
				}
				return _cancelCommand;
			}
		}
		#endregion // COMMANDS

		/// <summary>
		/// Refresh The Current UI That is Bound To This Viewmodel
		/// </summary>
		public virtual void Refresh()
		{
			// Delegates to the installation view model, which is created here if nothing has asked
			// for it yet.
			this.InstallationViewModel.Refresh();
		}

		// Engine helper methods for getting and setting string variables
		protected internal string GetStringVariable(string name)
		{
			// A variable the engine does not contain yields an empty string instead of a failed
			// lookup.
			return UmsBootstrapperApplicationBase.Model.Engine.StringVariables.Contains(name) ? UmsBootstrapperApplicationBase.Model.Engine.StringVariables[name] : string.Empty;
		}

		protected internal void SetStringVariable(string name, string value)
		{
			// Writes straight to the engine variable; no change notification is raised for it.
			UmsBootstrapperApplicationBase.Model.Engine.StringVariables[name] = value;
		}


	}
}
