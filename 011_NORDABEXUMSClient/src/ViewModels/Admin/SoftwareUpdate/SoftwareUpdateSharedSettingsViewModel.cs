/*
 * Holds the software update state as one lazily created, process-wide instance: the update
 * configuration, the installed version and the list of versions returned by the server query.
 * UpdateAvailableVersions and UpdateAvailableVersionsAsync pass InstalledVersion, Config and
 * IsTestMode to Utilities.GetAvailableUpdateVersions, store the result through
 * SetAvailableUpdateVersions and then set HasCheckedForUpdates. The filtered list, the
 * availability flag, the discontinued flag and the status are recomputed on every read from those
 * stored values, so the setters raise notifications for the derived names that bindings must
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common.Database;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate;

public class SoftwareUpdateSharedSettingsViewModel : ViewModelBase
{
	#region Class Constructors

	private SoftwareUpdateSharedSettingsViewModel()
	{
	}

	#endregion Class Constructors

	#region Singleton Instance

	/// <summary>
	/// The true flag makes the Lazy thread-safe, so concurrent first reads of Instance build only
	/// one object.
	/// </summary>
	private static Lazy<SoftwareUpdateSharedSettingsViewModel> _Instance = new Lazy<SoftwareUpdateSharedSettingsViewModel>(() => new SoftwareUpdateSharedSettingsViewModel(), true);
	public static SoftwareUpdateSharedSettingsViewModel Instance
	{
		get
		{
			return _Instance.Value;
		}
	}

	#endregion Singleton Instance

	/// <summary>
	/// Gets or sets the view models <see cref="IUmsMessageService"/> which is used to display
	/// messages to the user.
	/// </summary>
	public IUmsMessageService MessageService { get; set; }

	/// <summary>
	/// Gets or sets the view models <see cref="IUmsErrorService"/> which is used to display
	/// messages to the user.
	/// </summary>
	public IUmsErrorService ErrorService { get; set; }

	#region Properties

	#region Config
	private SoftwareUpdateConfiguration _config;
	public SoftwareUpdateConfiguration Config
	{
		get
		{
			return _config;
		}
		set
		{
			_config = value;
			OnPropertyChanged(nameof(Config));
			// IsLinked reads Config, so a new configuration must refresh it too.
			OnPropertyChanged(nameof(IsLinked));
		}
	}
	#endregion

	#region Database Configuration
	private DatabaseConfiguration _databaseConfiguration;
	public DatabaseConfiguration DatabaseConfiguration
	{
		get
		{
			return _databaseConfiguration;
		}
		set
		{
			_databaseConfiguration = value;
			OnPropertyChanged(nameof(DatabaseConfiguration));
		}
	}
	#endregion

	#region IsTestMode
	private bool _isTestMode;
	public bool IsTestMode
	{
		get
		{
			return _isTestMode;
		}
		set
		{
			if (_isTestMode != value)
			{
				_isTestMode = value;
				OnPropertyChanged("IsTestMode", true);
			}
		}
	}
	#endregion IsTestMode

	#region InstalledVersion
	private Version _installedVersion;
	public Version InstalledVersion
	{
		get
		{
			return _installedVersion;
		}
		set
		{
			// Notifies the string form and the discontinued flag, which both read
			// InstalledVersion.
			if (_installedVersion != value)
			{
				_installedVersion = value;
				OnPropertyChanged("InstalledVersion", true);
				OnPropertyChanged("InstalledVersionString", true);
				OnPropertyChanged("HasDiscontinuedVersion", true);
			}
		}
	}
	#endregion InstalledVersion

	#region InstalledVersionString

	public string InstalledVersionString
	{
		get
		{
			return InstalledVersion?.ToString();
		}
	}

	#endregion InstalledVersionString

	#region InstalledVersionBuildDate
	private DateTime _installedVersionBuildDate;
	public DateTime InstalledVersionBuildDate
	{
		get
		{
			return _installedVersionBuildDate;
		}
		set
		{
			if (_installedVersionBuildDate != value)
			{
				_installedVersionBuildDate = value;
				OnPropertyChanged("InstalledVersionBuildDate", true);
			}
		}
	}
	#endregion InstalledVersionBuildDate

	#region HasDiscontinuedVersion

	/// <summary>
	/// True when the list holds an entry with the installed major and minor and a build of zero or
	/// less; for example, installed 2.3.100 and an available 2.3.0 give true.
	/// </summary>
	public bool HasDiscontinuedVersion
	{
		get
		{
			var versions = AvailableVersions;
			if (versions == null)
				return false;
			return versions.Any(v => v.Version.Major == InstalledVersion.Major && v.Version.Minor == InstalledVersion.Minor && v.Version.Build <= 0);
		}
	}

	#endregion HasDiscontinuedVersion

	#region AvailableVersions
	private DeepObservableCollection<SoftwareUpdateVersionViewModel> _availableVersions;
	public DeepObservableCollection<SoftwareUpdateVersionViewModel> AvailableVersions
	{
		get
		{
			return _availableVersions;
		}
		set
		{
			// Every property computed from the list is notified here, since none of them stores
			// its own value.
			_availableVersions = value;
			OnPropertyChanged("AvailableVersions", true);
			OnPropertyChanged("FilteredAvailableVersions", true);
			OnPropertyChanged("HasVersionsAvailable", true);
			OnPropertyChanged("InstalledVersionStatus", true);
			OnPropertyChanged("HasDiscontinuedVersion", true);
		}
	}
	#endregion AvailableVersions

	#region FilteredAvailableVersions

	public DeepObservableCollection<SoftwareUpdateVersionViewModel> FilteredAvailableVersions
	{
		get
		{
			var versions = AvailableVersions;
			if (versions == null)
				return null;
			// Keeps versions newer than the installed one by the item's own > operator, which
			// compares major, minor and build only, and skips flag versions; unless
			// ShowNextVersions is set it keeps just the installed major and minor, so installed
			// 2.3.100 keeps 2.3.150 but drops 2.4.0.
			var filteredVersions = versions.Where(v => v.Version > InstalledVersion
				&& !v.IsFlagVersion()
				&& (Config.ShowNextVersions || (v.Version.Major == InstalledVersion.Major && v.Version.Minor == InstalledVersion.Minor))
			);
			if (filteredVersions == null)
				return null;
			return filteredVersions.ToDeepObservableCollection();
		}
	}

	#endregion FilteredAvailableVersions

	#region Computed Flags

	public bool HasVersionsAvailable
	{
		get
		{
			var versions = FilteredAvailableVersions;
			if (versions == null)
				return false;
			return versions.Any();
		}
	}
	#endregion Computed Flags

	#region InstalledVersionStatus

	public ControlEnumerations.SoftwareUpdateStatus InstalledVersionStatus
	{
		// Checks run in order: no installed version or no completed query gives NA, nothing newer
		// and nothing discontinued gives Success, a discontinued line gives Danger, otherwise the
		// gap to the nearest newer build of the same major and minor decides.
		get
		{
			// Build-number distance above which an older install counts as Danger.
			const int VERSION_AGE_DANGER_TRIGGER = 180;

			if (String.IsNullOrEmpty(InstalledVersionString))
				return ControlEnumerations.SoftwareUpdateStatus.NA;

			if (!HasCheckedForUpdates || FilteredAvailableVersions == null)
				return ControlEnumerations.SoftwareUpdateStatus.NA;

			if (!FilteredAvailableVersions.Any() && !HasDiscontinuedVersion)
				return ControlEnumerations.SoftwareUpdateStatus.Success;

			if (HasDiscontinuedVersion)
				return ControlEnumerations.SoftwareUpdateStatus.Danger;

			// The lowest matching entry, which is the nearest newer build whatever the list order.
			var versionAfterInstalled = FilteredAvailableVersions.OrderBy(availableVersion => availableVersion.Version).FirstOrDefault(availableVersion => availableVersion.Version.Major == InstalledVersion.Major && availableVersion.Version.Minor == InstalledVersion.Minor);
			// Only newer versions of other major or minor lines remain, which still counts as
			// Success.
			if (versionAfterInstalled?.Version == null)
				return ControlEnumerations.SoftwareUpdateStatus.Success;

			// Installed 2.3.100 with nearest 2.3.250 gives a gap of 150 and Warning; nearest
			// 2.3.300 gives 200 and Danger.
			if (versionAfterInstalled.Version.Build - InstalledVersion.Build > VERSION_AGE_DANGER_TRIGGER)
				return ControlEnumerations.SoftwareUpdateStatus.Danger;

			return ControlEnumerations.SoftwareUpdateStatus.Warning;
		}
	}

	#endregion InstalledVersionStatus

	#region HasCheckedForUpdates

	private bool _hasCheckedForUpdates;
	public bool HasCheckedForUpdates
	{
		get
		{
			return _hasCheckedForUpdates;
		}
		set
		{
			if (_hasCheckedForUpdates != value)
			{
				_hasCheckedForUpdates = value;
				OnPropertyChanged("HasCheckedForUpdates", true);
				OnPropertyChanged("InstalledVersionStatus", true);
			}
		}
	}

	#endregion HasCheckedForUpdates

	#region IsLinked

	public bool IsLinked
	{
		get
		{
			// Linked when the configuration holds a non-empty hub identity.
			return !String.IsNullOrEmpty(Config.HubKey0_HubIdentity);
		}
	}

	#endregion IsLinked
	#endregion Properties

	#region Public Functions

	/// <summary>
	/// ReInits the instance.
	/// </summary>
	public void ReInitInstance()
	{
		// Only the holder is replaced: the next Instance read builds a fresh object, while
		// existing references keep the old one and its state.
		_Instance = new Lazy<SoftwareUpdateSharedSettingsViewModel>(() => new SoftwareUpdateSharedSettingsViewModel());
	}

	public void UpdateAvailableVersions()
	{
		try
		{
			List<Version> versions = null;
			// Runs the query on the thread pool and blocks the caller until it finishes; a failure
			// surfaces from Wait as an AggregateException and is published below.
			Task.Run(async () => versions = await Utilities.GetAvailableUpdateVersions(InstalledVersion, Config, IsTestMode)).Wait();
			SetAvailableUpdateVersions(versions);
			// Set only after the query returns without throwing, so InstalledVersionStatus can
			// leave NA only then.
			HasCheckedForUpdates = true;
		}
		catch (Exception exception)
		{
			Publisher.Publish(exception);
		}
	}

	public async Task UpdateAvailableVersionsAsync()
	{
		try
		{
			// Same sequence as UpdateAvailableVersions but awaited instead of blocking, so the
			// catch gets the original exception rather than a wrapped one.
			var availableVersions = await Utilities.GetAvailableUpdateVersions(InstalledVersion, Config, IsTestMode);
			SetAvailableUpdateVersions(availableVersions);
			HasCheckedForUpdates = true;

		}
		catch (Exception exception)
		{
			Publisher.Publish(exception);
		}
	}
	#endregion Public Functions

	#region Private Functions

	private void SetAvailableUpdateVersions(List<Version> versions)
	{
		// A null result leaves AvailableVersions untouched, while an empty one still replaces it
		// with an empty collection so the status can reach Success.
		if (versions != null)
		{
			if (versions.Any())
			{
				AvailableVersions = versions.ToSoftwareUpdateVersionList();
			}
			else
			{
				AvailableVersions = new DeepObservableCollection<SoftwareUpdateVersionViewModel>();
			}
		}
	}

	#endregion Private Functions
}
