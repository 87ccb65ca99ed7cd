using System;
using System.Reflection;
using NORDABEX.UMS.FWK.UI;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels
{
	/// <summary>
	/// Provides a Control only for handling messages. Intended for WPF applications that need Win32 messages.
	/// </summary>
    public class MessageOnlyWindow : Control
	{
		/// <summary>
		/// Use this to create a zero drawn, invisible wrapper around a WndProc. 
		/// </summary>
		/// <remarks>Does not receive all messages. Use for PNP device interfaces and timers.</remarks>
		public MessageOnlyWindow()
		{
			this.Visible = false;
			// Reflection on a non-public member; when it is not found the call is skipped and
			// construction goes on.
			MethodInfo resizeMethod = this.GetType().GetMethod("SetState2", BindingFlags.NonPublic | BindingFlags.Instance);
			if (resizeMethod != null)
			{
				resizeMethod.Invoke(this, new object[] { 8, false });
			}
			// Top level so the control has no parent control and its own handle can live under the
			// message-only parent.
			this.SetTopLevel(true);
			this.CreateControl();
			this.CreateHandle();
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
					// Under Win32NT the window is parented to HWND_MESSAGE, so it is never shown
					// and only takes messages sent to it.
					cp.Parent = NativeMethods.HWND_MESSAGE;
				}
				return cp;
			}
		}

		/// <summary>
		/// Left empty so no layout work is done for a window that is never drawn.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
		}

		protected override void OnSizeChanged(EventArgs e)
		{
		}
	}

}
