namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
	using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
	using System.Runtime.Serialization;

	/// <summary>
	/// Link status indicators
	/// </summary>
	/// <remarks>
	/// NOTE: DO NOT CHANGE THE ORDER OR UNDERLYING NUMERIC VALUES - these settings cannot be changed as they are written to the database
	/// </remarks>
	public enum LinkStatus
	{
		/// <summary>
		/// No link set up
		/// </summary>
		[EnumMember(Value = "No access")] None = 0,

		/// <summary>
		/// Link is incomplete
		/// </summary>
		[EnumMember(Value = "Disallowed")] GenericDisallow = 1,

		/// <summary>
		/// Maintenance valid, but inactive (i.e. application came back
		/// from archive with software update - maintenance is transferred with code but
		/// the activity status is not).
		/// </summary>
		[EnumMember(Value = "Maintenance inactive")] OffMaintenance = 2,

		/// <summary>
		/// Link is complete but maintenance has expired
		/// </summary>
		[EnumMember(Value = "Maintenance expired")] MaintenanceExpired = 3,

		/// <summary>
		/// Link is good but no updates available
		/// </summary>
		[EnumMember(Value = "No updates")] NoUpdatesAvailable = 4,

		/// <summary>
		/// Link is complete and settings permit release of updates
		/// </summary>
		[EnumMember(Value = "Allowed")] Allow = 5
	}
}
