/*
 * Exposes each accepted business-structure value as a static string property that returns its own
 * identifier through nameof, so single_member_llc yields exactly "single_member_llc". Because the
 * value and the name are the same text, renaming a property changes the string it produces.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
	/// <summary>
	/// https://support.stripe.com/questions/business-structure-for-stripe-connect 
	/// <para>Business Structures on Stripe</para>
	/// </summary>
	public static class CompanyBusinessStructure
	{
		public static string multi_member_llc => nameof(multi_member_llc);
		public static string private_corporation => nameof(private_corporation);
		public static string private_partnership => nameof(private_partnership);
		public static string public_corporation => nameof(public_corporation);
		public static string public_partnership => nameof(public_partnership);
		public static string single_member_llc => nameof(single_member_llc);
		public static string sole_proprietorship => nameof(sole_proprietorship);
		public static string unincorporated_association => nameof(unincorporated_association);
	}
}
