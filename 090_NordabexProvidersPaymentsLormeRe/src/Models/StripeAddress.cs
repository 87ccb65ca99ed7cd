/*
 * Postal address whose PascalCase properties map to lowercase snake_case JSON names under both
 * Newtonsoft.Json and System.Text.Json, so either serializer reads and writes the same field
 * names.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeAddress
	{
		[JsonProperty("city")]
		[JsonPropertyName("city")]
		public string City { get; set; }

		[JsonProperty("country")]
		[JsonPropertyName("country")]
		public string Country { get; set; }

		[JsonProperty("line1")]
		[JsonPropertyName("line1")]
		public string Line1 { get; set; }

		[JsonProperty("line2")]
		[JsonPropertyName("line2")]
		public string Line2 { get; set; }

		[JsonProperty("postal_code")]
		[JsonPropertyName("postal_code")]
		public string PostalCode { get; set; }

		[JsonProperty("state")]
		[JsonPropertyName("state")]
		public string State { get; set; }
	}
}
