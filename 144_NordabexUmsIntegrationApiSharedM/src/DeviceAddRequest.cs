/*
 * Describes a new device with a model key, serial numbers, a receipt date, a transponder, a
 * frequency, test-month settings and a list of RegisterAddRequest entries. Each of the two classes
 * presets one default in its constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class DeviceAddRequest : ChangeRequest
    {
        /// <summary>
        /// DateReceived starts as today's local date at midnight. DataContractSerializer skips
        /// constructors when it deserializes, so an incoming message that omits this element yields
        /// DateTime.MinValue instead.
        /// </summary>
        public DeviceAddRequest()
        {
            DateReceived = DateTime.Today;
        }

        [DataMember]
        public int InventoryModelID { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string ManufacturerSerialNo { get; set; }

        [DataMember]
        public DateTime DateReceived { get; set; }

        [DataMember]
        public IEnumerable<RegisterAddRequest> Registers { get; set; }

        [DataMember]
        public string Transponder { get; set; }

        [DataMember]
        public decimal Frequency { get; set; }

        [DataMember]
        public bool IsOverrideTestMonths { get; set; }

        /// <summary>
        /// This is a byte, so values range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte TestMonths { get; set; }
    }

    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class RegisterAddRequest
    {
        /// <summary>
        /// AdjustmentNo starts at 1 for objects built in code, but, as with DateReceived, a
        /// data-contract message without this element deserializes it to 0.
        /// </summary>
        public RegisterAddRequest()
        {
            AdjustmentNo = 1;
        }

        [DataMember]
        public int InventoryMeterModelRegisterID { get; set; }

        [DataMember]
        public decimal AdjustmentNo { get; set; }

        [DataMember]
        public int ReadTypeID { get; set; }
    }
}
