/*
 * Maps an account DTO onto an AccountUpdateDto through null-conditional reads, so a null account,
 * legal entity or address yields null fields instead of an exception, and builds a statement
 * descriptor from the business name.
 */
using Nordabex.Providers.Payments.LormeRex.Dtos;
using System;

namespace Nordabex.Providers.Payments.LormeRex.Extensions
{
	public static class StripeAccountDtoEx
	{
		/// <summary>
		/// Replaces each match in turn on the running result; matches must be non-null and hold no
		/// null or empty entry, which string.Replace rejects.
		/// </summary>
		public static string Replace(this string str, string[] matches, string replaceWith)
		{
			foreach (var item in matches)
			{
				str = str.Replace(item, replaceWith);
			}
			return str;
		}

		/// <summary>
		/// Legend:
		/// Forbidden characters: <> \ ' " * 
		/// </summary>
		public static string ToStatementDescriptor(this string descriptor)
		{
			// Upper-cases, then turns each forbidden character into one space, so length is
			// unchanged: "Joe's <Shop>" becomes "JOE S  SHOP ". Null input stays null.
			var cleaned = descriptor?.ToUpper()?.Replace(new string[] { "<", ">", @"\", "'", "\"", "*" }, " ");
			// Keeps at most the first 20 characters, so a 25-character name loses its last 5.
			return cleaned?.Length > 20 ? cleaned.Substring(0, 20) : cleaned;
		}

		/// <summary>
		/// An explicit statement_descriptor is used unchanged; only the business_name fallback is
		/// cleaned. Type defaults to "company" and card-present to false.
		/// </summary>
		public static AccountUpdateDto ToAccountUpdate(this StripeAccountDto account)
		{
			return new AccountUpdateDto()
			{
				business_address = account?.legal_entity?.address?.line1,
				city = account?.legal_entity?.address?.city,
				state = account?.legal_entity?.address?.state,
				postal_code = account?.legal_entity?.address?.postal_code,
				email = account?.email,
				phone_number = account?.legal_entity?.phone_number,
				statement_descriptor = account?.statement_descriptor ?? account?.business_name?.ToStatementDescriptor(),
				account_id = account?.id,
				acceptCardPresent = account?.acceptCardPresent ?? false,
				legal_entity_type = account?.legal_entity?.type ?? "company",
				descriptor = account?.TryGetMetadata("descriptor")?.ToString()
			};
		}

		/// <summary>
		/// Needs a non-null account; returns null when metadata is absent or lacks the key.
		/// </summary>
		public static object TryGetMetadata(this StripeAccountDto account, string key)
		{
			return (account.metadata?.ContainsKey(key) ?? false) ? account.metadata[key] : null;
		}
	}
}
