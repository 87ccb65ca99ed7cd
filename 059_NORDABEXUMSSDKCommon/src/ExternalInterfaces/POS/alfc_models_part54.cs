/*
 * Discovers POS for .NET scanner devices through a PosExplorer, then opens, claims and enables
 * each one and passes its data and error events on to the subscribers of a BarcodeScanner
 * instance. Start calls Stop first, so calling it again releases the current devices and rebuilds
 * the list. Stop unsubscribes, disables, releases and closes each device, then clears the list.
 * While a device event is being passed on, ActiveScanner refers to that device.
 * BarcodeScannerEvents builds one shared BarcodeScanner in its static constructor, starts it and
 * re-raises its events statically. BarcodeScannerResult turns raw bytes into ASCII text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Microsoft.PointOfService;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.POS {
    /// <summary>
    /// Wraps all attached POS barcode scanners, claiming and enabling each of them and forwarding their data and error events.
    /// </summary>
    public sealed class BarcodeScanner : IDisposable {

        /// <summary>
        /// Optional owner. When it is disposed, this scanner disposes itself. The handler is
        /// detached again in Dispose(bool).
        /// </summary>
        private readonly IComponent Component;

        private readonly PosExplorer Explorer;

        /// <summary>
        /// Holds only the devices that passed every step in Start. It is emptied by Stop, so
        /// DeviceCount is 0 before Start and after Stop.
        /// </summary>
        private readonly List<Scanner> Scanners;

        /// <summary>
        /// Gets or sets whether a scanner's data events are re-enabled after each data event.
        /// </summary>
        [DefaultValue(true)]
        public bool AlwaysEnableDataEvent {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the timeout, in milliseconds, used when claiming a scanner.
        /// </summary>
        [DefaultValue(5000)]
        public int ClaimTimeout {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the scanners decode the scanned data.
        /// </summary>
        [DefaultValue(true)]
        public bool DecodeData {
            get;
            set;
        }

        /// <summary>
        /// Set to true by Start even when no device could be claimed. While it is false, Stop does
        /// nothing.
        /// </summary>
        public bool Started {
            get;
            private set;
        }

        /// <summary>
        /// Gets the scanner raising the event currently being handled, or null.
        /// </summary>
        public object ActiveScanner {
            get;
            private set;
        }

        public int DeviceCount {
            get {
                return Scanners.Count;
            }
        }

        public event ScannerDataEventHandler DataEvent;

        public event EventHandler ErrorEvent;

        public BarcodeScanner() : this(null, null) {
        }

        /// <summary>
        /// A non-null SyncContext is handed to the PosExplorer, which POS for .NET uses to marshal
        /// device events onto that object's thread.
        /// </summary>
        public BarcodeScanner(ISynchronizeInvoke SyncContext, IComponent Component) {
            if (SyncContext != null) {
                Explorer = new PosExplorer(SyncContext);
            } else {
                Explorer = new PosExplorer();
            }
            Reflections.InitializeDefaultValues(this);
            if (Component != null) {
                this.Component = Component;
                Component.Disposed += Component_Disposed;
            }
            Scanners = new List<Scanner>();
        }

        /// <summary>
        /// Copies the device's scan data, label and type name into new event args, raises
        /// DataEvent, then sets DataEventEnabled from AlwaysEnableDataEvent. POS for .NET turns
        /// DataEventEnabled off after delivering a data event, so with AlwaysEnableDataEvent false
        /// the device sends no more data until a caller enables it again.
        /// </summary>
        private void Scanner_DataEvent(object sender, DataEventArgs e) {
            Scanner scanner = sender as Scanner;
            // ActiveScanner is set only while handlers run. If a handler throws, the reset below
            // and the re-enable are skipped.
            ActiveScanner = scanner;
            // ScanDataType is an enum, so subscribers receive its name as text.
            ScannerDataEventEventArgs args = new ScannerDataEventEventArgs(scanner.ScanData, scanner.ScanDataLabel, scanner.ScanDataType.ToString());
            ScannerDataEventHandler handler = DataEvent;
            if (handler != null) {
                handler(this, args);
            }
            scanner.DataEventEnabled = AlwaysEnableDataEvent;
            ActiveScanner = null;
        }

        /// <summary>
        /// Same pattern as the data handler, with ActiveScanner pointing at the device for the
        /// duration of ErrorEvent.
        /// </summary>
        private void Scanner_ErrorEvent(object sender, EventArgs e) {
            Scanner scanner = sender as Scanner;
            ActiveScanner = scanner;
            Events.RaiseEvent(this, ErrorEvent);
            ActiveScanner = null;
        }

        private void Component_Disposed(object sender, EventArgs e) {
            Dispose();
        }

        /// <summary>
        /// (Re)opens, claims and enables every scanner device found, except the simulator and example service objects.
        /// </summary>
        public void Start() {
            // Releases any devices from an earlier Start so they are not claimed twice.
            Stop();
            // Lists every device in the Scanner category, excluding those whose service object
            // name matches one of the two listed names.
            foreach (DeviceInfo device in Explorer.GetDevices("Scanner").Cast<DeviceInfo>()
                .Where(Info => Info.ServiceObjectName != "Microsoft Scanner Simulator" && Info.ServiceObjectName != "Example Scanner")) {
                try {
                    // If the created instance is not a Scanner, the cast yields null. Open then
                    // throws, and the catch below skips that device.
                    Scanner scanner = Explorer.CreateInstance(device) as Scanner;
                    scanner.Open();
                    // ClaimTimeout is in milliseconds.
                    scanner.Claim(ClaimTimeout);
                    scanner.DeviceEnabled = true;
                    scanner.DecodeData = DecodeData;
                    scanner.DataEventEnabled = true;
                    // Handlers are attached only after enabling succeeded, so a device that fails
                    // an earlier step never raises events here.
                    scanner.DataEvent += Scanner_DataEvent;
                    scanner.ErrorEvent += Scanner_ErrorEvent;
                    // Only reached when every step above succeeded.
                    Scanners.Add(scanner);
                } catch {
                    // a device that can't be opened or claimed is skipped
                }
            }
            Started = true;
        }

        /// <summary>
        /// Disables, releases and closes all started scanners.
        /// </summary>
        public void Stop() {
            if (Started) {
                foreach (Scanner scanner in Scanners) {
                    try {
                        // Handlers are removed before the device is disabled, so nothing is
                        // forwarded during shutdown.
                        scanner.DataEvent -= Scanner_DataEvent;
                        scanner.ErrorEvent -= Scanner_ErrorEvent;
                        scanner.DeviceEnabled = false;
                        // The device is released before it is closed. If any step throws, the
                        // remaining steps for that device are skipped, but the other devices are
                        // still processed.
                        scanner.Release();
                        scanner.Close();
                    } catch {
                        // ignore failures while shutting a device down
                    }
                }
                // Every device is dropped from the list, including one whose shutdown failed.
                Scanners.Clear();
                Started = false;
            }
        }

        public bool IsDisposed {
            get;
            private set;
        }

        public void Dispose() {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Both an explicit Dispose and the owner's Disposed event end up here. IsDisposed makes
        /// any later call do nothing.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!IsDisposed) {
                if (disposing) {
                    Stop();
                    if (Component != null) {
                        Component.Disposed -= Component_Disposed;
                    }
                }
                IsDisposed = true;
            }
        }
    }

    public static class BarcodeScannerExtensions {

        /// <summary>
        /// Returns a BarcodeScannerResult rather than a string. The text is in its ASCIIData and
        /// ASCIIValue properties.
        /// </summary>
        public static BarcodeScannerResult ToASCIIString(this byte[] b) {
            return new BarcodeScannerResult(b);
        }
    }

    /// <summary>
    /// The ASCII interpretation of scanned barcode data.  ASCIIValue holds the data without leading and trailing asterisks.
    /// </summary>
    public class BarcodeScannerResult {

        private readonly byte[] _Data;

        private readonly string _ASCIIData;

        private readonly string _ASCIIValue;

        public byte[] Data {
            get {
                return _Data;
            }
        }

        public string ASCIIData {
            get {
                return _ASCIIData;
            }
        }

        public string ASCIIValue {
            get {
                return _ASCIIValue;
            }
        }

        public bool StartsWithAsterix {
            get {
                return ASCIIData.StartsWith("*");
            }
        }

        public bool EndsWithAsterix {
            get {
                return ASCIIData.EndsWith("*");
            }
        }

        public bool StartsAndEndsWithAsterix {
            get {
                return StartsWithAsterix && EndsWithAsterix;
            }
        }

        /// <summary>
        /// The input is copied, and null becomes an empty array. At most one leading and one
        /// trailing asterisk are removed. Examples: "*12345*" gives ASCIIValue "12345", "*" gives
        /// "", and "**" gives "". Encoding.ASCII turns bytes above 127 into '?'.
        /// </summary>
        public BarcodeScannerResult(byte[] Data) {
            if (Data != null) {
                _Data = new byte[Data.Length];
                Array.Copy(Data, _Data, Data.Length);
            } else {
                _Data = new byte[0];
            }
            _ASCIIData = Encoding.ASCII.GetString(_Data);
            _ASCIIValue = _ASCIIData;
            if (StartsWithAsterix) {
                _ASCIIValue = _ASCIIValue.Substring(1);
            }
            // The length check covers a lone "*": it is emptied by the first removal, and the
            // Substring would otherwise get length -1.
            if (EndsWithAsterix && _ASCIIValue.Length > 0) {
                _ASCIIValue = _ASCIIValue.Substring(0, _ASCIIValue.Length - 1);
            }
        }
    }

    public class ScannerDataEventEventArgs : EventArgs {

        public readonly byte[] ScanData;

        public readonly byte[] ScanDataLabel;

        public readonly string ScanDataType;

        /// <summary>
        /// Null arrays stay null. Non-null arrays are copied, so handlers get their own buffers.
        /// </summary>
        internal ScannerDataEventEventArgs(byte[] ScanData, byte[] ScanDataLabel, string ScanDataType) {
            if (ScanData != null) {
                this.ScanData = new byte[ScanData.Length];
                Array.Copy(ScanData, this.ScanData, ScanData.Length);
            }
            if (ScanDataLabel != null) {
                this.ScanDataLabel = new byte[ScanDataLabel.Length];
                Array.Copy(ScanDataLabel, this.ScanDataLabel, ScanDataLabel.Length);
            }
            this.ScanDataType = ScanDataType;
        }
    }

    /// <summary>
    /// An Object Requesting/Consuming notification of (enabled) barcode scanner data events should use this class to subscribe to events.  This is the primary, unified customer-consumable interface for barcode scanner support.
    /// </summary>
    public static class BarcodeScannerEvents {

        private static readonly BarcodeScanner ScannerInternal;

        /// <summary>
        /// Runs once, on the first use of this class. Only TypeInitializationException is caught
        /// here; any other exception escapes the static constructor.
        /// </summary>
        static BarcodeScannerEvents() {
            try {
                ScannerInternal = new BarcodeScanner();
            } catch (System.TypeInitializationException) {
                // no driver support installed, or another issue occurred
                // prevents any kind of barcode scanner operations
            }
            // If construction failed, nothing is subscribed or started, and DeviceCount reports 0.
            if (ScannerInternal != null) {
                // The sender passed on is the shared BarcodeScanner instance, not the device. The
                // device is available as its ActiveScanner.
                ScannerInternal.DataEvent += delegate(object s, ScannerDataEventEventArgs e) {
                    ScannerDataEventHandler b = DataEvent;
                    if (b != null) {
                        b(s, e);
                    }
                };
                ScannerInternal.ErrorEvent += delegate(object s, EventArgs e) {
                    EventHandler b = ErrorEvent;
                    if (b != null) {
                        b(s, e);
                    }
                };
                // Start is called after both subscriptions, so events from the devices reach the
                // static events.
                ScannerInternal.Start();
            }
        }

        public static int DeviceCount {
            get {
                if (ScannerInternal != null) {
                    return ScannerInternal.DeviceCount;
                } else {
                    return 0;
                }
            }
        }

        public static event ScannerDataEventHandler DataEvent;

        public static event EventHandler ErrorEvent;
    }
}
