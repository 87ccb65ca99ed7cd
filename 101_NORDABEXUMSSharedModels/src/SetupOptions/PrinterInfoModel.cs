/*
 * Describes one printer for setup options: its name, port name and description, whether it is the
 * default, and a separately stored saved printer name. Each property wraps a private field with no
 * extra logic, and all of them are virtual.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.SetupOptions
{
    [Serializable]
    [DataContract]
    public class PrinterInfoModel : ModelBase
    {
        private string _PrinterName;
        private bool _IsDefault;
        private string _PortName;
        private string _PortDesc;
        private string _SavedPrinterName;

        [DataMember]
        public virtual string PrinterName
        {
            get { return _PrinterName; }
            set { _PrinterName = value; }
        }

        [DataMember]
        public virtual bool IsDefault
        {
            get { return _IsDefault; }
            set { _IsDefault = value; }
        }

        [DataMember]
        public virtual string PortName
        {
            get { return _PortName; }
            set { _PortName = value; }
        }


        [DataMember]
        public virtual string PortDesc
        {
            get { return _PortDesc; }
            set { _PortDesc = value; }
        }

        /// <summary>
        /// Stored apart from PrinterName, so the two can hold different values; nothing here links
        /// them.
        /// </summary>
        [DataMember]
        public virtual string SavedPrinterName
        {
            get { return _SavedPrinterName; }
            set { _SavedPrinterName = value; }
        }
    }
}
