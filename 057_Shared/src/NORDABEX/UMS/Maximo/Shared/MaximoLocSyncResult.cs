/*
 * Maps one location record from a Maximo location sync response onto typed properties, linking
 * each to its JSON key through Json.NET attributes. Address parts arrive both split (street
 * number, name, suffix, address lines, city, state, zip) and combined in FullAddress, and the
 * class keeps each of them as its own property. Flags such as Disabled, IsDefault and Autowogen
 * are booleans, ReplaceCost is a decimal and the dates are plain DateTime values. Absent keys
 * leave these value types at their defaults.
 */
using Newtonsoft.Json;
using System;

namespace NORDABEX.UMS.Maximo.Shared {
    public class MaximoLocSyncResult {
        [JsonProperty("dw_stateabv")]
        public string StateAbv { get; set; }

        [JsonProperty("dw_fulladdress")]
        public string FullAddress { get; set; }

        [JsonProperty("dw_state")]
        public string State { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("dw_address2")]
        public string Address2 { get; set; }

        [JsonProperty("dw_streetno")]
        public string StreetNo { get; set; }

        [JsonProperty("dw_address3")]
        public string Address3 { get; set; }

        [JsonProperty("dw_streetname")]
        public string StreetName { get; set; }

        /// <summary>
        /// Row stamp held as text, as in the customer record.
        /// </summary>
        [JsonProperty("_rowstamp")]
        public string Rowstamp { get; set; }

        [JsonProperty("dw_address1")]
        public string Address1 { get; set; }

        /// <summary>
        /// LocationsId is the numeric key from locationsid, while Location further down holds the
        /// location code as text.
        /// </summary>
        [JsonProperty("locationsid")]
        public int LocationsId { get; set; }

        /// <summary>
        /// Declared as bool, so this key must carry a boolean-compatible value for deserialization
        /// to succeed.
        /// </summary>
        [JsonProperty("pluscpmextdate")]
        public bool Pluscpmextdate { get; set; }

        [JsonProperty("dw_streetsuffix")]
        public string Streetsuffix { get; set; }

        [JsonProperty("siteid")]
        public string Siteid { get; set; }

        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("href")]
        public string Href { get; set; }

        [JsonProperty("isdefault")]
        public bool IsDefault { get; set; }

        [JsonProperty("type_description")]
        public string TypeDescription { get; set; }

        [JsonProperty("useinpopr")]
        public bool Useinpopr { get; set; }

        [JsonProperty("e3mshrinkage")]
        public bool E3mShrinkage { get; set; }

        [JsonProperty("status_description")]
        public string StatusDescription { get; set; }

        [JsonProperty("pluscloop")]
        public bool PlusCloop { get; set; }

        [JsonProperty("changeby")]
        public string ChangeBy { get; set; }

        /// <summary>
        /// ChangeDate and StatusDate are non-nullable, so a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("changedate")]
        public DateTime ChangeDate { get; set; }

        [JsonProperty("expectedlife")]
        public int ExpectedLife { get; set; }

        [JsonProperty("isrepairfacility")]
        public bool IsRepairFacility { get; set; }

        /// <summary>
        /// A decimal keeps the cost free of binary floating-point rounding.
        /// </summary>
        [JsonProperty("replacecost")]
        public decimal ReplaceCost { get; set; }

        [JsonProperty("orgid")]
        public string OrgId { get; set; }

        [JsonProperty("dw_zipcode")]
        public string ZipCode { get; set; }

        [JsonProperty("statusdate")]
        public DateTime StatusDate { get; set; }

        [JsonProperty("dw_serviceaddress")]
        public string ServiceAddress { get; set; }

        [JsonProperty("e3mhasassets")]
        public bool E3mhasassets { get; set; }

        [JsonProperty("location")]
        public string Location { get; set; }

        [JsonProperty("autowogen")]
        public bool Autowogen { get; set; }

        [JsonProperty("dw_city")]
        public string City { get; set; }

        [JsonProperty("dw_id")]
        public int Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// SAddressCode reads saddresscode and is separate from ServiceAddress, which reads
        /// dw_serviceaddress.
        /// </summary>
        [JsonProperty("saddresscode")]
        public string SAddressCode { get; set; }
    }
}
