/*
 * Customer record with id, object kind, address, contact data, description and string metadata,
 * each property tagged for both Newtonsoft.Json and System.Text.Json so the two serializers agree
 * on the lowercase JSON names.
 */
using Nordabex.Providers.Payments.Core;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeCustomer
	{
		[JsonProperty("id")]
		[JsonPropertyName("id")]
		public string Id { get; set; }

		[JsonProperty("object")]
		[JsonPropertyName("object")]
		public string Object { get; set; }

		/// <summary>
		/// Nested StripeAddress is mapped the same way, so the whole address round-trips under
		/// either serializer.
		/// </summary>
		[JsonProperty("address")]
		[JsonPropertyName("address")]
		public StripeAddress Address { get; set; }

		[JsonProperty("description")]
		[JsonPropertyName("description")]
		public string Description { get; set; }

		[JsonProperty("email")]
		[JsonPropertyName("email")]
		public string Email { get; set; }

		[JsonProperty("metadata")]
		[JsonPropertyName("metadata")]
		public IDictionary<string, string> Metadata { get; set; }

		[JsonProperty("name")]
		[JsonPropertyName("name")]
		public string Name { get; set; }

		[JsonProperty("phone")]
		[JsonPropertyName("phone")]
		public string Phone { get; set; }
	}
}
