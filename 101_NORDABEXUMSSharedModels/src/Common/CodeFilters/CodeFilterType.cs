using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
	/// <summary>
	/// Zero means no filter; UDC stays as it stands.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum CodeFilterType
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		UtilityStatus = 1,
		
		[EnumMember]
		CustomerUDC = 2,
		
		[EnumMember]
		LocationUDC = 3,
		
		[EnumMember]
		ServiceRate = 4,
		
		[EnumMember]
		RevenueClass = 5,
		// The entries above under the names their callers use.
		ServiceRateCode = ServiceRate
	}
}
