/*
 * Setup intent record whose PascalCase properties map to lowercase snake_case JSON names under
 * both Newtonsoft.Json and System.Text.Json. It carries status, usage, client secret, allowed
 * payment method types, metadata, livemode and the last setup error as a StripeErrorResult.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeSetupIntent
	{
		[JsonProperty("id")]
		[JsonPropertyName("id")]
		public string Id { get; set; }

		[JsonProperty("object")]
		[JsonPropertyName("object")]
		public string Object { get; set; }

		[JsonProperty("cancellation_reason")]
		[JsonPropertyName("cancellation_reason")]
		public string CancellationReason { get; set; }

		[JsonProperty("client_secret")]
		[JsonPropertyName("client_secret")]
		public string ClientSecret { get; set; }

		[JsonProperty("description")]
		[JsonPropertyName("description")]
		public string Description { get; set; }

		/// <summary>
		/// Stays null when the payload has no last_setup_error or gives null.
		/// </summary>
		[JsonProperty("last_setup_error")]
		[JsonPropertyName("last_setup_error")]
		public StripeErrorResult LastSetupError { get; set; }

		/// <summary>
		/// Non-nullable, so a payload without livemode deserializes as false under either
		/// serializer.
		/// </summary>
		[JsonProperty("livemode")]
		[JsonPropertyName("livemode")]
		public bool Livemode { get; set; }

		[JsonProperty("metadata")]
		[JsonPropertyName("metadata")]
		public Dictionary<string, string> Metadata { get; set; }
		
		[JsonProperty("payment_method_types")]
		[JsonPropertyName("payment_method_types")]
		public List<string> PaymentMethodTypes { get; set; }

		[JsonProperty("status")]
		[JsonPropertyName("status")]
		public string Status { get; set; }

		[JsonProperty("usage")]
		[JsonPropertyName("usage")]
		public string Usage { get; set; }
	}
}
