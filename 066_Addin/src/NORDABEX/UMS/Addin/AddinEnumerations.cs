namespace NORDABEX.UMS.Addin
{
	public static class AddinEnumerations
	{
		/// <summary>
		/// Distinguishes a clickable entry from a popup that holds sub-entries.
		/// </summary>
		public enum MenuItemType
		{
			MenuItem,
			PopupMenuItem
		}
	}
}
