using System.Runtime.InteropServices;

namespace NORDABEX.UMS.SDK.Common.Utils
{
	/// <summary>
	/// Wrapper around IWshShortcut from the windows scripting host that
	/// allows the creation and manipulation of windows shortcuts
	/// </summary>
	/// If we need to dig into this more we can use the following documentation
	/// https://support.microsoft.com/en-us/help/195804/how-to-create-a-shortcut-to-an-application-by-using-script-in-windows
	/// Also see https://technet.microsoft.com/en-us/library/ee198684.aspx
	/// Which discusses how to edit and create shortcuts using Vbscript
	[TypeLibType((short)4160)]
	[GuidAttribute("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
	public interface IWshShortcut
	{
		/// <summary>
		/// The DispId values must match the scripting host's shortcut interface exactly, because
		/// late-bound calls are routed by these numbers, not by member name.
		/// </summary>
		[DispId(0)]
		string FullName
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}

		[DispId(1000)]
		string Arguments
		{
			[System.Runtime.InteropServices.DispId(1000)]
			get; [System.Runtime.InteropServices.DispId(1000)]
			set;
		}
		/// <summary>
		/// The get and set accessors of each property share that property's DispId.
		/// </summary>
		[DispId(1001)]
		string Description
		{
			[System.Runtime.InteropServices.DispId(1001)]
			get; [System.Runtime.InteropServices.DispId(1001)]
			set;
		}

		[DispId(1002)]
		string Hotkey
		{
			[System.Runtime.InteropServices.DispId(1002)]
			get; [System.Runtime.InteropServices.DispId(1002)]
			set;
		}

		[DispId(1003)]
		string IconLocation
		{
			[System.Runtime.InteropServices.DispId(1003)]
			get; [System.Runtime.InteropServices.DispId(1003)]
			set;
		}

		/// <summary>
		/// Path to shortcut relative to the shortcut's directory
		/// </summary>
		[DispId(1004)]
		string RelativePath
		{
			// This property is write-only, so reading it back is not possible through this
			// interface.
			[System.Runtime.InteropServices.DispId(1004)]
			set;
		}

		/// <summary>
		/// Path to the target
		/// </summary>
		[DispId(1005)]
		string TargetPath
		{
			[System.Runtime.InteropServices.DispId(1005)]
			get; [System.Runtime.InteropServices.DispId(1005)]
			set;
		}

		/// <summary>
		/// Indicates size of shortcuts window 1 is normal, 3 is maximized and 7 is minimized
		/// </summary>
		[DispId(1006)]
		int WindowStyle
		{
			// Only 1, 3 and 7 are listed as meaningful; other values are passed to the host
			// unchecked.
			[System.Runtime.InteropServices.DispId(1006)]
			get; [System.Runtime.InteropServices.DispId(1006)]
			set;
		}

		/// <summary>
		/// Directory the application will be executed in
		/// </summary>
		[DispId(1007)]
		string WorkingDirectory
		{
			[System.Runtime.InteropServices.DispId(1007)]
			get; [System.Runtime.InteropServices.DispId(1007)]
			set;
		}

		/// <summary>
		/// This flag marks the method as hidden in the type library; the path given is the shortcut
		/// file to read.
		/// </summary>
		[TypeLibFunc(0x40)]
		[DispId(2000)]
		void Load(string PathLink);

		/// <summary>
		/// Changes to the properties are written to the shortcut file only when this is called.
		/// </summary>
		[DispId(2001)]
		void Save();
	}
}
