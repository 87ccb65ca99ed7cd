namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
	using System.Runtime.Serialization;
	using System;
	
	/// <summary>
	/// The operations for the software update worker service
	/// </summary>
	/// <remarks>
	/// DO NOT CHANGE THE ORDER OR NUMERIC VALUES
	/// These settings are recorded in the database as a stored procedure parameter (and potentially reported).
	/// Changing the order or numeric values will result in saved records being associated with the wrong operation.
	/// </remarks>
	[Serializable]
	[DataContract()]
	public enum SoftwareUpdateOperation
	{

		/// <summary>
		/// Values are numbered implicitly from 0 in declaration order, so inserting or reordering a
		/// member shifts every later stored value.
		/// </summary>
		[EnumMember]
		All,

		[EnumMember]
		AddConfiguration,

		[EnumMember]
		RemoveConfiguration,

		[EnumMember]
		Link,

		[EnumMember]
		Unlink,

		[EnumMember]
		Check,

		[EnumMember]
		Download,

		[EnumMember]
		Manual,

		[EnumMember]
		Auto,

		[EnumMember]
		EditConfiguration,

		[EnumMember]
		LinkAttempt,

		[EnumMember]
		UnlinkAttempt,

		[EnumMember]
		CreateUpdateSchedule,

		[EnumMember]
		DeleteUpdateSchedule,

		[EnumMember]
		UpdateScheduleAutoCleanup,

		[EnumMember]
		AutoUpdateTriggered,
		/// <summary>
		/// This is the last member and takes the value 16. Add new operations after it so existing
		/// stored values keep their meaning.
		/// </summary>
		[EnumMember]
		ConfiguredSqlLogin,
		// The entries above under the names their callers use.
		CheckForUpdates = Check,
		DownloadVersion = Download,
		HubLink = Link,
		HubUnlink = Unlink,
		// No one operation: the update history asks for all of them.
		None = All
	}
}
