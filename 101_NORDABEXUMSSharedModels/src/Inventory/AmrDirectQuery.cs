using System;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// A request object to perform the AMR Direct query
    /// </summary>
    public class AmrDirectRequest
    {
        /// <summary>
        /// Identifies the register to query; the serial numbers are sent as plain strings.
        /// </summary>
        public int InventoryItemMeterRegisterID { get; set; }

        public string TransmitterSerialNumber { get; set; }

        public string MeterSerialNumber { get; set; }

        public string ReadMeasurementTypeCode { get; set; }

        public int RegisterInstallationID { get; set; }
    }

    /// <summary>
    /// Homegrown version of Neptune response object
    /// to simplify the api call
    /// </summary>
    public class AmrDirectResponse
    {
        /// <summary>
        /// Echoes the request so each response can be matched to the register it came from.
        /// </summary>
        public AmrDirectRequest Request { get; set; }

        public bool Succeeded { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Reading and date are nullable and can be null when no read is returned.
        /// </summary>
        public decimal? MostRecentRegisterReading { get; set; }

        public DateTime? MostRecentRegisterReadDate { get; set; }
    }
}
