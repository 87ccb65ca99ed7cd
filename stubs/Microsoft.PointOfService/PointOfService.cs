// Stand-in for Microsoft.PointOfService (POS for .NET): the device explorer, device info and the
// scanner device that NORDABEX.UMS.SDK.Common's BarcodeScanner calls. No POS device is attached
// here, so the explorer finds none and no scanner is ever opened.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Microsoft.PointOfService
{
    public class PosExplorer
    {
        public PosExplorer()
        {
        }

        public PosExplorer(ISynchronizeInvoke synchronizingObject)
        {
        }

        /// <summary>
        /// The attached devices of the type: none here.
        /// </summary>
        public DeviceCollection GetDevices(string type)
        {
            return new DeviceCollection(new List<DeviceInfo>());
        }

        /// <summary>
        /// No device can be instantiated here.
        /// </summary>
        public PosDevice CreateInstance(DeviceInfo device)
        {
            return null;
        }
    }

    public class DeviceCollection : ReadOnlyCollection<DeviceInfo>
    {
        public DeviceCollection(IList<DeviceInfo> list) : base(list)
        {
        }
    }

    public class DeviceInfo
    {
        public string ServiceObjectName { get; set; }
    }

    public delegate void DataEventHandler(object sender, DataEventArgs e);

    public delegate void DeviceErrorEventHandler(object sender, DeviceErrorEventArgs e);

    public class DataEventArgs : EventArgs
    {
    }

    public class DeviceErrorEventArgs : EventArgs
    {
    }

    public abstract class PosDevice
    {
    }

    public abstract class PosCommon : PosDevice
    {
        public bool DeviceEnabled { get; set; }
        public bool DataEventEnabled { get; set; }

        public event DataEventHandler DataEvent;
        public event DeviceErrorEventHandler ErrorEvent;

        public virtual void Open()
        {
        }

        public virtual void Claim(int timeout)
        {
        }

        public virtual void Release()
        {
        }

        public virtual void Close()
        {
        }
    }

    public enum BarCodeSymbology
    {
        Unknown = 0
    }

    public abstract class Scanner : PosCommon
    {
        public byte[] ScanData { get; protected set; }
        public byte[] ScanDataLabel { get; protected set; }
        public BarCodeSymbology ScanDataType { get; protected set; }
        public bool DecodeData { get; set; }
    }
}
