/*
 * Declares local copies of the STMLCONTROLLib enums and the EventReady delegate. Each is tagged
 * with TypeIdentifier using the library's GUID and type name, so the runtime treats it as the same
 * type as the COM library's own. The controller reads ControlEvent from element 0 of each queued
 * event and compares line and call states against these values. ControlLogLevel sets how much the
 * control logs.
 */
using System.Runtime.InteropServices;

namespace STMLCONTROLLib
{
  [TypeIdentifierAttribute("f8abb5e9-c11a-47b8-bdd1-21fc1d0b469c", "STMLCONTROLLib.ControlEvent")]
  public enum ControlEvent
  {

    /// <summary>
    /// Zero marks an empty queue, and the controller's drain loop stops on it.
    /// </summary>
    cevNone = 0,

    /// <summary>
    /// These events carry the line id at element 1 and a ShoreTelLineState at element 2.
    /// </summary>
    cevLineState = 1,

    cevPhoneHookSwitchMode = 2,

    cevLineMWI = 3,

    cevLineFWDDND = 4,

    /// <summary>
    /// These events carry the call id at element 2 and a TAPICallState at element 3.
    /// </summary>
    cevCallState = 5,

    cevCallInfo = 6,

    cevCallSTInfo = 7,

    cevCallDigit = 8,

    cevCallWaveRecordComplete = 9,

    cevCallWavePlayComplete = 10,

    cevCallGenerateComplete = 11,

    cevRequestComplete = 12,

    cevPhoneDevState = 13,

    cevPhoneDigit = 14,

    cevFault = 15,
  }

  [TypeIdentifierAttribute("f8abb5e9-c11a-47b8-bdd1-21fc1d0b469c", "STMLCONTROLLib.ControlLogLevel")]
  public enum ControlLogLevel
  {

    /// <summary>
    /// The controller selects this level before initializing the control.
    /// </summary>
    cllNone = 0,

    cllLow = 1,

    cllMedium = 2,

    cllHigh = 3,
  }

  [TypeIdentifierAttribute("f8abb5e9-c11a-47b8-bdd1-21fc1d0b469c", "STMLCONTROLLib.ShoreTelLineState")]
  public enum ShoreTelLineState
  {

    /// <summary>
    /// Values start at 1, so no member maps to zero.
    /// </summary>
    slsCreated = 1,

    /// <summary>
    /// Apart from the first event, removal of the tracked line is the only line state the
    /// controller acts on.
    /// </summary>
    slsRemoved = 2,

    slsClosed = 3,

    slsOutOfService = 4,

    slsInService = 5,
  }

  /// <summary>
  /// The basic states from tcsIdle to tcsUnknown are single bits doubling from 1 to 32768. The
  /// remaining members add a high bit to a basic state: 1073742080 is 1073741824 plus
  /// tcsConnected's 256, and tcsHoldSilentMon is int.MinValue plus tcsOnhold's 1024.
  /// </summary>
  [TypeIdentifierAttribute("f8abb5e9-c11a-47b8-bdd1-21fc1d0b469c", "STMLCONTROLLib.TAPICallState")]
  public enum TAPICallState
  {

    tcsIdle = 1,

    /// <summary>
    /// OFFERING
    /// </summary>
    tcsOffering = 2,

    /// <summary>
    /// ACCEPTED
    /// </summary>
    tcsAccepted = 4,

    /// <summary>
    /// DIALTONE
    /// </summary>
    tcsDialtone = 8,

    /// <summary>
    /// DIALING
    /// </summary>
    tcsDialing = 16,

    /// <summary>
    /// RINGBACK
    /// </summary>
    tcsRingback = 32,

    /// <summary>
    /// BUSY
    /// </summary>
    tcsBusy = 64,

    /// <summary>
    /// SPECIALINFO
    /// </summary>
    tcsSpecialInfo = 128,

    /// <summary>
    /// CONNECTED
    /// </summary>
    tcsConnected = 256,

    /// <summary>
    /// PROCEEDING
    /// </summary>
    tcsProceeding = 512,

    /// <summary>
    /// ONHOLD
    /// </summary>
    tcsOnhold = 1024,

    /// <summary>
    /// CONFERENCED
    /// </summary>
    tcsConferenced = 2048,

    /// <summary>
    /// ONHOLD/PENDCONF
    /// </summary>
    tcsOnholdPendConf = 4096,

    /// <summary>
    /// ONHOLD/PENDTRANSFER
    /// </summary>
    tcsOnholdPendTransf = 8192,

    /// <summary>
    /// DISCONNECTED
    /// </summary>
    tcsDisconnected = 16384,

    /// <summary>
    /// UNKNOWNstatus
    /// </summary>
    tcsUnknown = 32768,

    /// <summary>
    /// CONNECTED/CONNECTEDCALLTREATMENT
    /// </summary>
    tcsConnectedCallTreatment = -2147483392,

    /// <summary>
    /// CONNECTED/CONNECTEDFAREDNANSWERED
    /// </summary>
    tcsConnectedFarEndAnswered = 1073742080,

    /// <summary>
    /// CONNECTED/CONNECTEDMEDIARECVONLY
    /// </summary>
    tcsConnectedMediaRecvOnly = 536871168,

    /// <summary>
    /// CONNECTED/CONNECTEDWHISPERPAGE
    /// </summary>
    tcsConnectedWhisperPage = 268435712,

    /// <summary>
    /// CONNECTED/CONNECTEDFARENDDIALTONE
    /// </summary>
    tcsConnectedFarendDialtone = 134217984,

    /// <summary>
    /// HOLD/SILENTMONITORING
    /// </summary>
    tcsHoldSilentMon = -2147482624,
  }

  /// <summary>
  /// _ICtlEvents_EventReadyEventHandler
  /// </summary>
  [TypeIdentifierAttribute("f8abb5e9-c11a-47b8-bdd1-21fc1d0b469c", "STMLCONTROLLib._ICtlEvents_EventReadyEventHandler")]
  public delegate void _ICtlEvents_EventReadyEventHandler();
}
