namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// The delete titles (the keys of the delete-title table) the rate forms' grids give their
	/// DeleteTitleID: a rate's charge tiers (88, as on the other rate forms) and its multiple fixed
	/// items (63, as on the installed items grid).
	/// </summary>
	internal static class DeleteTitle
	{
		internal const int ChargeTier = 88;
		internal const int MultipleFixedItem = 63;
	}
}
