/*
 * Wraps one available update version for display, normalizing its Version to four parts and
 * tracking download state and progress with change notifications. Its comparison operators against
 * System.Version compare major, minor and build only, which is how the shared settings list picks
 * entries newer than the installed version.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate;

public class SoftwareUpdateVersionViewModel : ViewModelBase
{
	#region Properties

	#region Version

	private Version _version;
	public Version Version
	{
		get
		{
			return _version;
		}
		set
		{
			if (value.Build > -1 && value.Revision > -1)
			{
				_version = value;
				return;
			}
			_version = new Version(value.Major, value.Minor, value.Build > -1 ? value.Build : 0, value.Revision > -1 ? value.Revision : 0);
		}
	}

	#endregion Version

	#region Url

	public string Url { get; set; }

	#endregion Url

	#region IsDownloading

	private bool _isDownloading;
	public bool IsDownloading
	{
		get
		{
			return _isDownloading;
		}
		set
		{
			if (_isDownloading != value)
			{
				_isDownloading = value;
				// Raised only on a real change, like the other state setters.
				this.OnPropertyChanged(() => IsDownloading);
			}
		}
	}

	#endregion IsDownloading

	#region HasDownloaded

	private bool _hasDownloaded;
	public bool HasDownloaded
	{
		get
		{
			return _hasDownloaded;
		}
		set
		{
			if (_hasDownloaded != value)
			{
				_hasDownloaded = value;
				this.OnPropertyChanged(() => HasDownloaded);
			}
		}
	}

	#endregion HasDownloaded

	#region PercentProgress

	private int _percentProgress;
	public int PercentProgress
	{
		get
		{
			return _percentProgress;
		}
		set
		{
			if (_percentProgress != value)
			{
				_percentProgress = value;
				this.OnPropertyChanged(() => PercentProgress);
			}
		}
	}

	#endregion PercentProgress

	#endregion Properties

	#region Class Constructors

	public SoftwareUpdateVersionViewModel()
	{
	}

	public SoftwareUpdateVersionViewModel(Version version)
	{
		Version = version;
	}

	/// <summary>
	/// Sets through the properties, so Version is normalized.
	/// </summary>
	public SoftwareUpdateVersionViewModel(Version version, bool isDownloading, bool hasDownloaded)
	{
		Version = version;
		IsDownloading = isDownloading;
		HasDownloaded = hasDownloaded;
	}

	public override string ToString()
	{
		return Version.ToString();
	}

	#endregion Class Constructors

	#region Comparison Operators

	public static bool operator <(SoftwareUpdateVersionViewModel x, Version y)
	{
		// A null on either side gives false here and in every operator below, including !=.
		if (y == null || x?.Version == null)
			return false;
		var xVersion = new Version(x.Version.Major, x.Version.Minor, x.Version.Build, 0);
		var yVersion = new Version(y.Major, y.Minor, y.Build, 0);
		return xVersion < yVersion;
	}

	public static bool operator >(SoftwareUpdateVersionViewModel x, Version y)
	{
		if (y == null || x?.Version == null)
			return false;
		var xVersion = new Version(x.Version.Major, x.Version.Minor, x.Version.Build, 0);
		var yVersion = new Version(y.Major, y.Minor, y.Build, 0);
		return xVersion > yVersion;
	}

	public static bool operator <=(SoftwareUpdateVersionViewModel x, Version y)
	{
		if (y == null || x?.Version == null)
			return false;
		var xVersion = new Version(x.Version.Major, x.Version.Minor, x.Version.Build, 0);
		var yVersion = new Version(y.Major, y.Minor, y.Build, 0);
		return xVersion <= yVersion;
	}

	public static bool operator >=(SoftwareUpdateVersionViewModel x, Version y)
	{
		if (y == null || x?.Version == null)
			return false;
		var xVersion = new Version(x.Version.Major, x.Version.Minor, x.Version.Build, 0);
		var yVersion = new Version(y.Major, y.Minor, y.Build, 0);
		return xVersion >= yVersion;
	}

	public static bool operator ==(SoftwareUpdateVersionViewModel x, Version y)
	{
		if (y == null || x?.Version == null)
			return false;
		var xVersion = x.Version;
		// Equality ignores revision too, matching the ordering operators.
		return xVersion.Major == y.Major &&
			   xVersion.Minor == y.Minor &&
			   xVersion.Build == y.Build;
	}

	public static bool operator !=(SoftwareUpdateVersionViewModel x, Version y)
	{
		if (y == null || x?.Version == null)
			return false;
		return !(x == y);
	}

	public override bool Equals(object obj)
	{
		// The cast makes this an object reference comparison, not the Version operator above, so
		// two wrappers of the same version are unequal.
		return (object)this == obj;
	}

	public override int GetHashCode()
	{
		// Hashes the full Version, revision included.
		return Version.GetHashCode();
	}

	#endregion Comparison Operators
}
