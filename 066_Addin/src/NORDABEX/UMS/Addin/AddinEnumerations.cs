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
			PopupMenuItem,
			// Names the client and add-ins use for the same two kinds
			Standard = MenuItem,
			ToolFormItem = MenuItem,
			PopupMenu = PopupMenuItem,
			Popup = PopupMenuItem
		}
	}
}
