
namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview
{
	/// <summary>
	/// This static class contains helper methods associated to ICreditReviewHandler and its related interfaces.
	/// </summary>
	public static class CreditReviewHelper
	{
		/// <summary>
		/// This method converts the the nullable id to the equivalent CreditReviewProvider value. None is the default.
		/// </summary>
		/// <param name="id">CreditReviewProvider Id to convert.</param>
		/// <returns>CreditReviewProvider value that the ID represents.</returns>
		public static CreditReviewProvider GetProviderFromId(int? id)
		{
			// No range check: an ID with no matching enum member is still cast and returned as
			// that number.
			if (id.HasValue)
				return (CreditReviewProvider)id.Value;
			else
				return CreditReviewProvider.None;
		}

		/// <summary>
		/// This extension method will determine if a CreditReviewProviderCapabilities enum value has the specified capability.
		/// </summary>
		/// <param name="available">Provider capabilities to check against.</param>
		/// <param name="required">Capabilities to check for.</param>
		/// <returns>True if all required capabilities are available on the enum.</returns>
		public static bool HasCapability(this CreditReviewProviderCapabilities available, CreditReviewProviderCapabilities required)
		{
			// All required flags must be set. With required None (0) this is always true; e.g.
			// available 0b0110, required 0b0010 gives true, required 0b0011 gives false.
			return (available & required) == required;
		}
	}
}
