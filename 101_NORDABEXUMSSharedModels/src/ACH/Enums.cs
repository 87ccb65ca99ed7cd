using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ACH
{
	/// <summary>
	/// The fields an ACH export lets a caller override.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum ACHField
	{
		[EnumMember]
		CLASS_CODE = 0,

		// The file header's immediate destination, which the draft page overrides with the SEC code.
		[EnumMember]
		FileHeader_ImmediateDestination = 1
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
