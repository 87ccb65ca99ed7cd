/*
 * Wraps a WixBundle for display and builds one WixPackageViewModel per bundle package once, at
 * construction. The log path is read lazily from the engine variable named by the bundle. The
 * view-log command is enabled only when that path points to an existing file. During an install,
 * packages are marked applied or errored by Id. ResetBundleState clears the bundle's flags and
 * every package's state so a new run starts clean.
 */
using Nordabex.Ums.Deployment.Shared.Commanding;
using Nordabex.Ums.Deployment.Shared.Models;
using Nordabex.Ums.Deployment.Shared.Utils;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
	public class WixBundleViewModel : PropertyChangeNotificationBase
	{
		readonly WixBundle _bundle;
		readonly ObservableCollection<WixPackageViewModel> _packages;
		string _logFilePath;
		bool _isBundleError;
		RelayCommand _viewLogCommand;

		/// <summary>
		/// Create An Instance Of The View Model For The Bundle
		/// </summary>
		/// <param name="bundle"></param>
		public WixBundleViewModel(WixBundle bundle)
		{
			_bundle = bundle;
			// The packages are copied into a new collection here, so later changes to
			// bundle.Packages are not reflected.
			_packages = new ObservableCollection<WixPackageViewModel>(from p in bundle.Packages
				select new WixPackageViewModel(p)
			);
		}

		/// <summary>
		/// Bundle Display Name
		/// </summary>
		public string DisplayName
		{
			get	
			{
				return _bundle.DisplayName;
			}
		}

		/// <summary>
		/// Label For The View Log UI Button
		/// </summary>
		public string ViewLogLabel
		{
			get	
			{
				// The bundle display name fills the placeholder in the shared view-log label
				// resource.
				return string.Format(Resources.Ui_Label_ViewLogGeneric, this.DisplayName);
			}
		}

		/// <summary>
		/// Gets the bundle log file path.
		/// </summary>
		public string LogFilePath
		{
			get
			{
				// Re-read from the engine whenever it is empty, so a variable set later in the run
				// is picked up; a null result leaves it empty and the next read tries again.
				if (string.IsNullOrEmpty(_logFilePath))
				{
					LogFilePath = Utilities.GetStringVariableOrNull(_bundle.LogPathVariable);
				}
				return _logFilePath;
			}
			private set
			{
				if (_logFilePath != value)
				{
					_logFilePath = value;
					this.OnPropertyChanged(() => this.LogFilePath);
					// Validity depends on the path, so a change to it is announced along with the
					// path.
					this.OnPropertyChanged(() => this.IsValidLogFilePath);
				}
			}
		}

		/// <summary>
		/// Whether Or Not This Bundle Has Errors
		/// </summary>
		public bool IsBundleError
		{
			get
			{
				return _isBundleError;
			}
			set
			{
				if (_isBundleError != value)
				{
					_isBundleError = value;
					this.OnPropertyChanged(() => this.IsBundleError);
				}
			}
		}

		/// <summary>
		/// Whether Or Not The Log File Location Is Valid
		/// </summary>
		public bool IsValidLogFilePath
		{
			get
			{
				if (string.IsNullOrEmpty(this.LogFilePath))
				{
					return false;
				}
				// Checked against the file system on every read, so a log deleted after the run
				// turns this false.
				return File.Exists(this.LogFilePath);
			}
		}

		/// <summary>
		/// Packages That Are Going To Be Installed
		/// </summary>
		public ObservableCollection<WixPackageViewModel> Packages
		{
			get
			{
				return _packages;
			}
		}

		/// <summary>
		/// Packages That Are Going Or Already Installed
		/// </summary>
		public ObservableCollection<WixPackageViewModel> ValidPackages
		{
			get
			{
				// Builds a new filtered collection on every read, so bindings get a snapshot
				// rather than a live view; that is why the package setters raise ValidPackages.
				return _packages.Where(p => p.IsPackageApplied).ToObservableCollection();
			}
		}

		/// <summary>
		/// View Log Command
		/// </summary>
		public RelayCommand ViewLogCommand
		{
			get
			{
				if (_viewLogCommand == null)
				{
					_viewLogCommand = new RelayCommand(p => this.IsValidLogFilePath, this.DoViewLogFile);
					this.OnPropertyChanged(() => this.ViewLogCommand);
				}
				return _viewLogCommand;
			}
		}

		#region Public Methods

		/// <summary>
		/// Sets The Specified Package As "Applied" In The UI
		/// </summary>
		/// <param name="id">Installation ID</param>
		public void SetPackageApplied(string id)
		{
			// An unknown Id is ignored, and with duplicate Ids only the first match is updated.
			var package = _packages.FirstOrDefault(x => x.Id == id);
			if (package != null)
			{
				package.IsPackageApplied = true;
				this.OnPropertyChanged(() => this.ValidPackages);
			}
		}

		/// <summary>
		/// Sets The Specified Package As "Errored" In The UI
		/// </summary>
		/// <param name="id">Installation ID</param>
		public void SetPackageError(string id)
		{
			var package = _packages.FirstOrDefault(x => x.Id == id);
			if (package != null)
			{
				package.IsPackageError = true;
				// Raising ValidPackages makes bindings read a fresh snapshot of the list.
				this.OnPropertyChanged(() => this.ValidPackages);
			}
		}

		#endregion // PUBLIC METHODS

		#region Commands Methods

		/// <summary>
		/// Launch Log File From Computer
		/// </summary>
		/// <param name="parameter">Not Used</param>
		private void DoViewLogFile(object parameter)
		{
			// Repeats the command's predicate because Execute can run without CanExecute being
			// consulted.
			if (this.IsValidLogFilePath)
			{
				Utilities.LaunchUrl(this.LogFilePath);
			}
		}
		#endregion // Commands Methods

		/// <summary>
		/// Reinitializes The Needed Data
		/// </summary>
		internal void ResetBundleState()
		{
			this.IsBundleError = false;
			// Clearing the path makes the next LogFilePath read fetch it again from the engine.
			this.LogFilePath = null;

			foreach (var package in _packages)
			{
				package.ResetPackageState();
			}
		}
	}
}
