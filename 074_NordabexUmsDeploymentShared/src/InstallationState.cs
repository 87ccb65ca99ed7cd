namespace Nordabex.Ums.Deployment.Shared
{
	/// <summary>
	/// Represents the state of the UMS Client application installation during the bootstrapping process.
	/// Used for tracking and managing package states such as detection and installation.
	/// </summary>
	public enum InstallationState
	{
		/// <summary>
		/// The state of being initialized.
		/// </summary>
		Initializing,

		/// <summary>
		/// The state of being absent, meaning not installed.
		/// </summary>
		DetectedAbsent,

		/// <summary>
		/// The state of being present, meaning applied/installed.
		/// </summary>
		DetectedPresent,

		/// <summary>
		/// The state where the current context has a higher version than the state being discussed.
		/// </summary>
		DetectedNewer,

		/// <summary>
		/// The state when applying changes.
		/// </summary>
		Applying,

		/// <summary>
		/// The state when changes have been successfully applied.
		/// </summary>
		Applied,

		/// <summary>
		/// The state when changes have failed.
		/// </summary>
		Failed,

		/// <summary>
		/// The state when the package is in an invalid state.
		/// </summary>
		Invalid,

		/// <summary>
		/// The client installer's name for DetectedPresent: a client package is already installed, so the bundle
		/// offers its modification, repair and removal.
		/// </summary>
		UninstallMode = DetectedPresent,
	}
}
