using System;

namespace NORDABEX.UMS.Skins
{
	/// <summary>
	/// Summary description for HighlightType.
	/// </summary>
	[Serializable]
	public enum HighlightType
	{
		/// <summary>
		/// Highlighter leaves Normal out of the grid. The numbers form descriptor names such as
		/// "#2".
		/// </summary>
		Normal		= 1,
		Information	= 2,
		Warning		= 3,
		Error		= 4,
		Success		= 5,
		Override	= 6,
		Failure		= 7,
		NewTab		= 8,
		/// <summary>
		/// The top level: TableHighlighter stops looking once a row matches Alert.
		/// </summary>
		Alert		= 9,
		ActiveRow = 10,
		EstimateRow = 11,
		Red = 12,
		White = 13,
		Chartreuse = 14,
		DarkOrange = 15,
		// Kinds of their own: Highlighter keys its table by each name, so no name may repeat a number.
		ErrorRow = 16,
		WarningRow = 17
	}
}
