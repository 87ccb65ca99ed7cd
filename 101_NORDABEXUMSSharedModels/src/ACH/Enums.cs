using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ACH
{
	/// <summary>
	/// CLASS_CODE is the only member.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum ACHField
	{
		[EnumMember]
		CLASS_CODE = 0
	}

	/// <summary>
	/// Sections are numbered from 0 in the order listed, from headers through details to trailers
	/// and fillers.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum ACHSection
	{
		[EnumMember]
		HEADER1 = 0,

		[EnumMember]
		HEADER2 = 1,

		[EnumMember]
		DETAIL = 2,

		[EnumMember]
		ADDENDA = 3,

		[EnumMember]
		DEPOSIT_DETAIL = 4,

		[EnumMember]
		TRAILER1 = 5,

		[EnumMember]
		TRAILER2 = 6,

		[EnumMember]
		FILLER1 = 7,

		[EnumMember]
		FILLER2 = 8,

		[EnumMember]
		FILLER3 = 9,

		[EnumMember]
		FILLER4 = 10,
		// The entries above under the names their callers use.
		FileHeader = HEADER1
	}

	[DataContract]
	[Serializable]
	public enum ESecCode
	{
		[EnumMember]
		PPD = 0,
		
		[EnumMember]
		CCD = 1
	}
}
