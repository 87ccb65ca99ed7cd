using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.Common.Utils
{
	/// <summary>
	/// What MAPIUtils.CreateClientEmail fills the mail client's compose window with.
	/// </summary>
	public class CreateClientEmailParameters
	{
		public IEnumerable<string> ToAddresses { get; set; }
		public IEnumerable<string> CcAddresses { get; set; }
		public IEnumerable<string> BccAddresses { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public IEnumerable<AttachmentFileInfo> AttachmentFileInfos { get; set; }
		public IntPtr OwnerHandle { get; set; }
	}

	/// <summary>
	/// A file to attach: its path and the name the mail shows for it.
	/// </summary>
	public class AttachmentFileInfo
	{
		public string Path { get; set; }
		public string DisplayName { get; set; }
	}
}
