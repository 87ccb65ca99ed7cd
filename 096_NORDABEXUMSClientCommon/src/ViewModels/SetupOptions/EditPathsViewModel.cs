/*
 * Loads a set of per-user file and directory path settings into bindable string properties, lets a
 * form edit them, and writes them all back when the OK command runs. Each path property setter
 * ignores an equal value; otherwise it stores the value, raises PropertyChanged for its own name
 * and then raises NotifyStateChange. The constructor reads every setting by key for
 * AccessManager.UserIDNo and trims it before assigning. SavePaths writes each property back under
 * the key it was read from and then raises PathsSaved. DoOKCommand saves and then asks the form to
 * close with a true result.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

using System;
using System.Windows.Input;


namespace NORDABEX.UMS.Client.Common.ViewModels.SetupOptions
{
	public class EditPathsViewModel
		: FormViewModelBase
	{
		/// <summary>
		/// Counter behind IsOKing; the property reports true only while this is above zero.
		/// </summary>
		private int _IsOKing;

		/// <summary>
		/// Created in the constructor with CanDoOKCommand as its availability check, so the bound
		/// OK button follows IsOKing.
		/// </summary>
		private readonly DelegateCommand _OKCommand;

		private readonly object RefreshLock = new object();

		/// <summary>
		/// Starts as an empty string rather than null, so the getter never returns null before the
		/// setting is loaded.
		/// </summary>
		private string _AIDataFilePath = "";
		public string AIDataFilePath
		{
			get
			{
				return _AIDataFilePath;
			}
			set
			{
				// Assigning an equal string raises no events; for example, if the loaded setting
				// trims to "", it equals the initial "" and the constructor's assignment is
				// silent.
				if (_AIDataFilePath == value)
					return;

				_AIDataFilePath = value;
				OnPropertyChanged(() => AIDataFilePath);
				// Raised after PropertyChanged, so NotifyStateChange listeners read the new value
				// from the property.
				NotifyStateChange.RaiseEvent(this);
			}
		}

		/// <summary>
		/// Every path property below follows the same pattern as AIDataFilePath: an equality check,
		/// then PropertyChanged, then NotifyStateChange.
		/// </summary>
		private string _AMRExportDataFilePath = "";
		public string AMRExportDataFilePath
		{
			get
			{
				return _AMRExportDataFilePath;
			}
			set
			{
				if (_AMRExportDataFilePath == value)
					return;
				_AMRExportDataFilePath = value;
				OnPropertyChanged(() => AMRExportDataFilePath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _AMRImportDataFilePath = "";
		public string AMRImportDataFilePath
		{
			get
			{
				return _AMRImportDataFilePath;
			}
			set
			{
				if (_AMRImportDataFilePath == value)
					return;

				_AMRImportDataFilePath = value;
				OnPropertyChanged(() => AMRImportDataFilePath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _CASSAddressExportFilePath = "";
		public string CASSAddressExportFilePath
		{
			get
			{
				return _CASSAddressExportFilePath;
			}
			set
			{
				if (_CASSAddressExportFilePath == value)
					return;

				_CASSAddressExportFilePath = value;
				OnPropertyChanged(() => CASSAddressExportFilePath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _CASSAddressImportFilePath = "";
		public string CASSAddressImportFilePath
		{
			get
			{
				return _CASSAddressImportFilePath;
			}
			set
			{
				if (_CASSAddressImportFilePath == value)
					return;

				_CASSAddressImportFilePath = value;
				OnPropertyChanged(() => CASSAddressImportFilePath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _CASSApplicationPath = "";
		public string CASSApplicationPath
		{
			get
			{
				return _CASSApplicationPath;
			}
			set
			{
				if (_CASSApplicationPath == value)
					return;
				_CASSApplicationPath = value;
				OnPropertyChanged(() => CASSApplicationPath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _CASSAddressImportDirectoryPath = "";
		public string CASSAddressImportDirectoryPath
		{
			get
			{
				return _CASSAddressImportDirectoryPath;
			}
			set
			{
				if (_CASSAddressImportDirectoryPath == value)
					return;

				_CASSAddressImportDirectoryPath = value;
				OnPropertyChanged(() => CASSAddressImportDirectoryPath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _CASSExportDataFilePath = "";
		public string CASSExportDataFilePath
		{
			get
			{
				return _CASSExportDataFilePath;
			}
			set
			{
				if (_CASSExportDataFilePath == value)
					return;
				_CASSExportDataFilePath = value;
				OnPropertyChanged(() => CASSExportDataFilePath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _CASSImportDataFilePath = "";
		public string CASSImportDataFilePath
		{
			get
			{
				return _CASSImportDataFilePath;
			}
			set
			{
				if (_CASSImportDataFilePath == value)
					return;
				_CASSImportDataFilePath = value;
				OnPropertyChanged(() => CASSImportDataFilePath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		private string _PaymentImportDataFilePath = "";
		public string PaymentImportDataFilePath
		{
			get
			{
				return _PaymentImportDataFilePath;
			}
			set
			{
				if (_PaymentImportDataFilePath == value)
					return;

				_PaymentImportDataFilePath = value;
				OnPropertyChanged(() => PaymentImportDataFilePath);
				NotifyStateChange.RaiseEvent(this);
			}
		}

		/// <summary>
		/// Exposes whether the OK action is in progress, derived from the _IsOKing counter.
		/// </summary>
		public bool IsOKing
		{
			get
			{
				return _IsOKing > 0;
			}
			set
			{
				OnPropertyChanged(() => IsOKing);
			}
		}
		public ICommand OKCommand
		{
			get
			{
				return _OKCommand;
			}
		}

		/// <summary>
		/// Raised by SavePaths once every setting has been written.
		/// </summary>
		public event EventHandler PathsSaved;
		/// <summary>
		/// Raised by any path property setter whenever its value changes.
		/// </summary>
		public event EventHandler NotifyStateChange;

		/// <summary>
		/// The command is created before the paths are loaded, and every path is assigned through
		/// its property setter, so the equality check and notifications apply during loading as
		/// well.
		/// </summary>
		public EditPathsViewModel()
		{
			_OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);

			// Each value comes from the per-user application setting store under the given key and
			// has surrounding whitespace trimmed before it is stored.
			AIDataFilePath = ClientSettingsManager.GetApplicationSettingValue("AIDataFilePath", AccessManager.UserIDNo).Trim();
			AMRExportDataFilePath = ClientSettingsManager.GetApplicationSettingValue("AMRExportDataFilePath", AccessManager.UserIDNo).Trim();
			AMRImportDataFilePath = ClientSettingsManager.GetApplicationSettingValue("AMRImportDataFilePath", AccessManager.UserIDNo).Trim();
			CASSAddressExportFilePath = ClientSettingsManager.GetApplicationSettingValue("CASSAddressExportFilePath", AccessManager.UserIDNo).Trim();
			CASSAddressImportFilePath = ClientSettingsManager.GetApplicationSettingValue("CASSAddressImportFilePath", AccessManager.UserIDNo).Trim();
			CASSApplicationPath = ClientSettingsManager.GetApplicationSettingValue("CASSApplicationPath", AccessManager.UserIDNo).Trim();
			CASSAddressImportDirectoryPath = ClientSettingsManager.GetApplicationSettingValue("CASSAddressImportDirectoryPath", AccessManager.UserIDNo).Trim();
			CASSExportDataFilePath = ClientSettingsManager.GetApplicationSettingValue("CASSExportDataFilePath", AccessManager.UserIDNo).Trim();
			CASSImportDataFilePath = ClientSettingsManager.GetApplicationSettingValue("CASSImportDataFilePath", AccessManager.UserIDNo).Trim();
			// The key here must match the one passed in SavePaths, or a saved value would not be
			// read back the next time the form opens.
			PaymentImportDataFilePath = ClientSettingsManager.GetApplicationSettingValue("PaymentmportDataFilePath", AccessManager.UserIDNo).Trim();
		}

		/// <summary>
		/// Writes the current values exactly as held, with no trimming or validation, one setting
		/// per key for the current user, and returns true in every case that completes.
		/// </summary>
		public bool SavePaths()
		{
			ClientSettingsManager.SetApplicationSettingValue("AIDataFilePath", AccessManager.UserIDNo, AIDataFilePath);
			ClientSettingsManager.SetApplicationSettingValue("AMRExportDataFilePath", AccessManager.UserIDNo, AMRExportDataFilePath);
			ClientSettingsManager.SetApplicationSettingValue("AMRImportDataFilePath", AccessManager.UserIDNo, AMRImportDataFilePath);
			ClientSettingsManager.SetApplicationSettingValue("CASSAddressExportFilePath", AccessManager.UserIDNo, CASSAddressExportFilePath);
			ClientSettingsManager.SetApplicationSettingValue("CASSAddressImportFilePath", AccessManager.UserIDNo, CASSAddressImportFilePath);
			ClientSettingsManager.SetApplicationSettingValue("CASSApplicationPath", AccessManager.UserIDNo, CASSApplicationPath);
			ClientSettingsManager.SetApplicationSettingValue("CASSAddressImportDirectoryPath", AccessManager.UserIDNo, CASSAddressImportDirectoryPath);
			ClientSettingsManager.SetApplicationSettingValue("CASSExportDataFilePath", AccessManager.UserIDNo, CASSExportDataFilePath);
			ClientSettingsManager.SetApplicationSettingValue("CASSImportDataFilePath", AccessManager.UserIDNo, CASSImportDataFilePath);
			ClientSettingsManager.SetApplicationSettingValue("PaymentmportDataFilePath", AccessManager.UserIDNo, PaymentImportDataFilePath);			

			// Raised only after all ten writes, so a listener that rereads the settings sees the
			// saved values.
			PathsSaved.RaiseEvent(this);
			return true;
		}

		/// <summary>
		/// The OK command is enabled only while IsOKing is false.
		/// </summary>
		private bool CanDoOKCommand()
		{
			return !IsOKing;
		}

		/// <summary>
		/// The order is mark busy, save, clear busy, then request close with true; closing happens
		/// only after SavePaths returns.
		/// </summary>
		private void DoOKCommand()
		{
			IsOKing = true;
			SavePaths();
			IsOKing = false;
			RaiseRequestClose(true);
		}
	}
}
