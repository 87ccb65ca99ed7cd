/*
 * Wraps one WixPackage and passes through its id, names, install condition and download URL
 * without change. It adds UI flags for the applied and error states, which the owning bundle view
 * model sets by Id and clears through ResetPackageState between runs. The log path is read lazily
 * from the engine variable named by the package. The view-log command is enabled only when that
 * file exists on disk.
 */
using Nordabex.Ums.Deployment.Shared.Commanding;
using Nordabex.Ums.Deployment.Shared.Models;
using Nordabex.Ums.Deployment.Shared.Utils;
using System.IO;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
	public class WixPackageViewModel : PropertyChangeNotificationBase
	{
		readonly WixPackage _package;
		string _logFilePath;
		bool _isPackageApplied;
		bool _isPackageError;
		RelayCommand _viewLogCommand;

		/// <summary>
		/// Bundle Installation Entity
		/// </summary>
		public WixPackageViewModel(WixPackage package)
		{
			_package = package;
		}

		/// <summary>
		/// Installation ID
		/// </summary>
		public string Id	
		{
			get
			{
				return _package.Id;
			}
		}

		/// <summary>
		/// Display Name
		/// </summary>
		public string DisplayName
		{
			get
			{
				return _package.DisplayName;
			}
		}

		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get
			{
				return _package.Name;
			}
		}

		/// <summary>
		/// Label For The View Log UI Button
		/// </summary>
		public string ViewLogLabel
		{
			get
			{
				// The package display name fills the placeholder in the shared view-log label
				// resource.
				return string.Format(Resources.Ui_Label_ViewLogGeneric, this.DisplayName);
			}
		}

		/// <summary>
		/// Gets the package log file path.
		/// </summary>
		public string LogFilePath
		{
			get
			{
				// An empty path queries the engine again on each read until the variable yields a
				// value.
				if (string.IsNullOrEmpty(_logFilePath))
				{
					LogFilePath = Utilities.GetStringVariableOrNull(_package.LogPathVariable);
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
		/// Whether Or Not This Package Is Applied
		/// </summary>
		public bool IsPackageApplied
		{
			get	
			{
				return _isPackageApplied;
			}
			set	
			{
				if (_isPackageApplied != value)
				{
					_isPackageApplied = value;
					this.OnPropertyChanged(() => this.IsPackageApplied);
				}
			}
		}

		/// <summary>
		/// Whether Or Not This Package Has Errors
		/// </summary>
		public bool IsPackageError
		{
			get
			{
				return _isPackageError;
			}
			set
			{
				if (_isPackageError != value)
				{
					_isPackageError = value;
					this.OnPropertyChanged(() => this.IsPackageError);
				}
			}
		}

		/// <summary>
		/// Installation Condition
		/// </summary>
		public string InstallCondition
		{
			get
			{
				return _package.InstallCondition;
			}
		}

		/// <summary>
		/// URL To Download The Setup File
		/// </summary>
		public string DownloadUrl
		{
			get
			{
				return _package.DownloadUrl;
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
				// File existence is checked on every read, so the result follows the disk rather
				// than a cached value.
				return File.Exists(this.LogFilePath);
			}
		}

		/// <summary>
		/// Log View Command
		/// </summary>
		public RelayCommand ViewLogCommand
		{
			get
			{
				if (_viewLogCommand == null)
				{
					// The command's enabled state follows IsValidLogFilePath; it is created once
					// and then reused.
					_viewLogCommand = new RelayCommand(p => this.IsValidLogFilePath, this.DoViewLogFile);
					this.OnPropertyChanged(() => this.ViewLogCommand);
				}
				return _viewLogCommand;
			}
		}

		#region Private Methods

		/// <summary>
		/// Launch Log File From Computer
		/// </summary>
		/// <param name="parameter">No Used</param>
		private void DoViewLogFile(object parameter)
		{
			// Repeats the command's predicate because Execute can run without CanExecute.
			if (this.IsValidLogFilePath)
			{
				Utilities.LaunchUrl(this.LogFilePath);
			}
		}
		#endregion // PRIVATE METHODS

		/// <summary>
		/// Reinitializes The Needed Data
		/// </summary>
		internal void ResetPackageState()
		{
			this.IsPackageApplied = false;
			this.IsPackageError = false;
			// Null forces the next LogFilePath read to fetch a fresh path from the engine.
			this.LogFilePath = null;
		}
	}
}
