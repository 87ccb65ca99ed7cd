using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
	/// <summary>
	/// Flags: values are single bits so they can be combined; System plus Lookup gives 0x05.
	/// </summary>
	[DataContract]
	[Serializable]
	[Flags]
	public enum ApplicationSetupCommandType
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		System = 0x01,
		
		[EnumMember]
		Company = 0x02,
		
		[EnumMember]
		Lookup = 0x04
	}

	[DataContract]
	[Serializable]
	public enum ApplicationSetupPageType
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Commands = 1,
		
		[EnumMember]
		Config = 2,
		
		[EnumMember]
		Reports = 3,
		// The entries above under the names their callers use.
		Unknown = None
	}

	[DataContract]
	[Serializable]
	public enum ControlType : byte
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		TextBox = 1,
		
		[EnumMember]
		CheckBox = 2,

		// A note the user adds in application setup is a text note.
		Note = TextBox
	}

	[DataContract]
	[Serializable]
	public enum ReportViewEnum
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Summary = 1,
		
		[EnumMember]
		Condensed = 2,
		
		[EnumMember]
		Detail = 3,

		[EnumMember]
		CSV = 4,
		// The entry above under the name its caller uses.
		Default = None,
	}

}
