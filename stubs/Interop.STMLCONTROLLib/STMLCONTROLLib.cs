// Stand-in for Interop.STMLCONTROLLib (the ShoreTel telephony control, a COM library): the control class that
// NORDABEX.UMS.Client.PhoneSystemModule.ShoreTel's controller calls. The library's enumerations are embedded in
// that part already (054 STMLCONTROLLib/StmlIfaceLib.cs), so event codes and the log level pass here as their
// underlying values. No ShoreTel server or line is attached here: the control initializes, queues no events
// (cevNone = 0) and knows no lines or calls.
using System;

namespace STMLCONTROLLib
{
	/// <summary>The control's EventReady handler: an event is queued for GetNextEvent.</summary>
	public delegate void _ICtlEvents_EventReadyEventHandler();

	public class Ctl
	{
		/// <summary>Raised when the control has queued an event; with no server it never is.</summary>
		public event _ICtlEvents_EventReadyEventHandler EventReady;

		/// <summary>A ControlLogLevel value.</summary>
		public object LogLevel { get; set; }

		public void Initialize() { }

		public void Shutdown() { }

		/// <summary>The next queued event as { ControlEvent, ... }; with no server only cevNone.</summary>
		public object GetNextEvent() { return new object[] { 0 }; }

		public string LineGetAddress(int LineID) { return string.Empty; }

		public void LineOpen(int LineID) { }

		public string CallGetCallerID(int CallID) { return string.Empty; }

		public bool CallIsExternal(int CallID) { return false; }

		public bool CallIsInbound(int CallID) { return false; }
	}
}
