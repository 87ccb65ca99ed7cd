/*
 * Wraps the COM control Ctl as an IPhoneController that MEF exports, and turns the control's
 * queued events into .NET events. The constructor subscribes to EventReady. The handler then
 * drains the queue through GetNextEvent and routes line-state and call-state events. The first
 * line-state event chooses the line to track: its address becomes LineExtension and the line is
 * opened. Removing that line clears it again. Offering or proceeding calls that are both external
 * and inbound raise CallOffered, while connected and disconnected calls raise CallConnected and
 * CallEnded. Initialize turns logging off and starts the control, and Shutdown stops it.
 */
using System;
using System.ComponentModel.Composition;
using System.Dynamic;
using NORDABEX.UMS.Common.VOIPModule;
using NORDABEX.UMS.Common.VOIPModule.Interfaces;
using NORDABEX.UMS.Shared.Models.VOIP;
using STMLCONTROLLib;

namespace NORDABEX.UMS.Client.PhoneSystemModule.ShoreTel.Controllers
{
  [Export(typeof(IPhoneController))]
  public class ShoreTelController : IPhoneController
  {
    /// <summary>
    /// One control instance is kept for the controller's whole life, and its EventReady handler is
    /// attached before Initialize can start it.
    /// </summary>
    readonly Ctl ShoreTelCtl;

    public ShoreTelController()
    {
      ShoreTelCtl = new Ctl();
      ShoreTelCtl.EventReady += ShoreTelCtl_EventReady;
    }

    public event EventHandler LineExtensionChanged;

    string _LineExtension;
    public string LineExtension
    {
      get { return _LineExtension; }
      private set
      {
        // Equal values return early, so LineExtensionChanged fires only on a real change; setting
        // empty a second time raises nothing.
        if (_LineExtension == value) return;
        _LineExtension = value;
        RaiseLineExtensionChanged();
      }
    }

    /// <summary>
    /// Zero means no line is tracked yet. OnLineStateEvent adopts the first reported line and sets
    /// this back to zero when that line is removed.
    /// </summary>
    int LineID = 0;

    public event CallDetailsEventHandler CallOffered;
    public event CallEventHandler CallConnected;
    public event CallEventHandler CallEnded;

    private void ShoreTelCtl_EventReady()
    {
      // Each queued event is an object array whose element 0 is its ControlEvent kind; the other
      // elements depend on that kind.
      object[] eventData = ShoreTelCtl.GetNextEvent() as object[];

      if (eventData == null || eventData.Length == 0) return;

      ControlEvent ctlEventValue = (ControlEvent)eventData[0];

      // Empties the whole queue in one notification, stopping on cevNone or on a null or empty
      // array. Kinds not listed, such as cevFault, are fetched and dropped.
      while (ctlEventValue != ControlEvent.cevNone)
      {
        switch (ctlEventValue)
        {
          case ControlEvent.cevLineState:
            OnLineStateEvent(eventData);
            break;
          case ControlEvent.cevCallState:
            OnCallStateEvent(eventData);
            break;
          case ControlEvent.cevRequestComplete:
            OnRequestComplete(eventData);
            break;
        }
        eventData = ShoreTelCtl.GetNextEvent() as object[];

        if (eventData == null || eventData.Length == 0) return;
        ctlEventValue = (ControlEvent)eventData[0];
      }
    }

    public void Initialize()
    {
      ShoreTelCtl.LogLevel = ControlLogLevel.cllNone;
      ShoreTelCtl.Initialize();
    }

    public void Shutdown()
    {
      ShoreTelCtl.Shutdown();
    }

    private void OnLineStateEvent(object[] eventData)
    {
      if (eventData == null) throw new ArgumentNullException(nameof(eventData));

      int lineID = (int)eventData[1];
      var lineState = (ShoreTelLineState)eventData[2];

      if (LineID == 0)  // First line info
      {
        LineExtension = ShoreTelCtl.LineGetAddress(lineID);

        LineID = lineID;
        ShoreTelCtl.LineOpen(lineID);
        return;
      }
      // Events for other lines are ignored. Only removal of the tracked line clears it, so the
      // next line-state event adopts a line again.
      if (LineID == lineID)
      {
        if (lineState == ShoreTelLineState.slsRemoved)
        {
          LineID = 0;
          LineExtension = string.Empty;
        }
      }
    }

    private void OnCallStateEvent(object[] eventData)
    {
      if (eventData == null) throw new ArgumentNullException(nameof(eventData));

      // Element 2 is the call id and element 3 the call state; elements 1, 4, 5 and 6 are cast but
      // the results are discarded.
      _ = (int)eventData[1];
      int callID = (int)eventData[2];
      var callState = (TAPICallState)eventData[3];
      _ = (int)eventData[4];
      _ = (int)eventData[5];
      _ = (int)eventData[6];

      switch (callState)
      {
        // Offering and proceeding are treated alike, and internal or outbound calls raise nothing.
        case TAPICallState.tcsOffering:
        case TAPICallState.tcsProceeding:
          string phoneNumber = ShoreTelCtl.CallGetCallerID(callID);
          bool isOutside = ShoreTelCtl.CallIsExternal(callID);
          bool isInbound = ShoreTelCtl.CallIsInbound(callID);

          if (isOutside && isInbound)
          {
            // Keeps the last ten characters, so "1234567890123" becomes "4567890123". Numbers of
            // ten characters or fewer, including null or empty, pass unchanged.
            if (!string.IsNullOrEmpty(phoneNumber) && phoneNumber.Length > 10)
            {
              phoneNumber = phoneNumber.Substring(phoneNumber.Length - 10, 10);
            }

            var callDetails = new Shared.Models.VOIP.CallDetails
            {
              CallID = callID,
              PhoneNumber = phoneNumber
            };

            RaiseCallOffered(callDetails);
          }
          break;
        // Only these exact values match, so combined states such as tcsConnectedFarEndAnswered
        // fall through without raising anything.
        case TAPICallState.tcsConnected:
          RaiseCallConnected(callID);
          break;
        case TAPICallState.tcsDisconnected:
          RaiseCallEnded(callID);
          break;
      }
    }

    private void OnRequestComplete(object[] eventData)
    {
      if (eventData == null) throw new ArgumentNullException(nameof(eventData));
    }

    private void RaiseLineExtensionChanged()
    {
      // The handler is copied to a local before the null check, so a handler removed on another
      // thread between the check and the call cannot cause a null invocation.
      EventHandler lineExtensionChanged = LineExtensionChanged;
      lineExtensionChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseCallOffered(CallDetails callDetails)
    {
      CallDetailsEventHandler callOffered = CallOffered;
      callOffered?.Invoke(this, new CallDetailsEventArgs(callDetails));
    }

    private void RaiseCallConnected(int callID)
    {
      CallEventHandler callConnected = CallConnected;
      callConnected?.Invoke(this, new CallEventArgs(callID));
    }

    private void RaiseCallEnded(int callID)
    {
      CallEventHandler callEnded = CallEnded;
      callEnded?.Invoke(this, new CallEventArgs(callID));
    }
  }
}
