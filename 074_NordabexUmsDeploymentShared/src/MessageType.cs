namespace Nordabex.Ums.Deployment.Shared
{
	/// <summary>
	/// https://wixtoolset.org/documentation/manual/v3/bundleextensionreference/bafunctions.html
	/// </summary>
	/// <remarks>
	/// System.Windows.Forms.MessageBoxIcon is based on WinUser.h
	/// </remarks>
	public enum MessageType : int
	{
		/// <summary>
		/// Values match the MessageBox icon flags, so they can be passed through unchanged.
		/// </summary>
		None = 0,
		Information = 0x40,
		Question = 0x20,
		Warning = 0x30,
		Error = 0x10,
	}
}
