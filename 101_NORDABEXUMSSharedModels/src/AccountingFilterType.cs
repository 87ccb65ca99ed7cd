using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
	/// <summary>
	/// Chooses which fields of the export parameter select records.
	/// </summary>
	[Serializable]
	[DataContract]
	public enum AccountingFilterType
	{
        [EnumMember]
        None = 0,
        [EnumMember]
        Date = 1,
        [EnumMember]
        Session = 2,
        // The entries above under the names their callers use.
        DateRange = Date,
        SessionsRange = Session
	}
}
