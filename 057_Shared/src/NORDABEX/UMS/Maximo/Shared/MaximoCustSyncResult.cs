/*
 * Maps one customer record from a Maximo customer sync response onto typed properties, tying each
 * one to its lowercase JSON key so Json.NET can fill it. Keys with dw_ and e3m_ prefixes are read
 * into plainly named properties such as Name, EmailAddress and ChangeDate. Value-type properties
 * keep their defaults (0, false, DateTime.MinValue) when their key is absent.
 */
using Newtonsoft.Json;
using System;

namespace NORDABEX.UMS.Maximo.Shared {
    public class MaximoCustSyncResult {
        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("dw_emailadrs")]
        public string EmailAddress { get; set; }

        [JsonProperty("dw_accountno")]
        public string AccountNo { get; set; }

        [JsonProperty("addresscode")]
        public string AddressCode { get; set; }

        /// <summary>
        /// Non-nullable, so a record without e3m_changedate ends up with DateTime.MinValue rather
        /// than null.
        /// </summary>
        [JsonProperty("e3m_changedate")]
        public DateTime ChangeDate { get; set; }

        [JsonProperty("langcode")]
        public string Langcode { get; set; }

        /// <summary>
        /// The row stamp is held as text rather than as a number.
        /// </summary>
        [JsonProperty("_rowstamp")]
        public string RowStamp { get; set; }

        [JsonProperty("dw_fullphoneno")]
        public string FullPhoneNo { get; set; }

        /// <summary>
        /// ServiceAddressId reads serviceaddressid and is a different value from Id, which reads
        /// dw_id at the end of the class.
        /// </summary>
        [JsonProperty("serviceaddressid")]
        public int ServiceAddressId { get; set; }

        [JsonProperty("postalcode")]
        public string PostalCode { get; set; }

        [JsonProperty("dw_name")]
        public string Name { get; set; }

        [JsonProperty("siteid")]
        public string SiteId { get; set; }

        [JsonProperty("streetaddress")]
        public string StreetAddress { get; set; }

        [JsonProperty("href")]
        public string Href { get; set; }

        [JsonProperty("isweatherzone")]
        public bool IsWeatherZone { get; set; }

        [JsonProperty("dw_lastname")]
        public string LastName { get; set; }

        [JsonProperty("dw_firstname")]
        public string FirstName { get; set; }

        [JsonProperty("country_description")]
        public string CountryDescription { get; set; }

        [JsonProperty("formattedaddress")]
        public string FormattedAddress { get; set; }

        [JsonProperty("stateprovince_description")]
        public string StateProvinceDescription { get; set; }

        /// <summary>
        /// StateProvice, named as it stands, reads the "stateprovince" key, while
        /// StateProvinceDescription reads its description.
        /// </summary>
        [JsonProperty("stateprovince")]
        public string StateProvice { get; set; }

        [JsonProperty("orgid")]
        public string OrgId { get; set; }

        /// <summary>
        /// HasId is bound to the JSON key "hasld" exactly as written, so only that key fills it.
        /// </summary>
        [JsonProperty("hasld")]
        public bool HasId { get; set; }

        [JsonProperty("addressline2")]
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Integer id from dw_id; it stays 0 when the key is missing.
        /// </summary>
        [JsonProperty("dw_id")]
        public int Id { get; set; }

    }
}
