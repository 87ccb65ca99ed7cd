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
		WarningRow = 17,
		// Further names the control panel tabs and grids set; each is a kind of its own for the same reason.
		None = 18,
		Info = 19,
		Value = 20,
		Yellow = 21,
		Default = 22,
		BlueGray = 23,
		newAdd = 24,
		blank = 25,
		NoHighlight = 26,
		Blank = 27,
		WhiteHighlight = 28,
		Unfilled = 29,
		Undefined = 30,
		UnModified = 31,
		Pink = 32,
		PartialFill = 33,
		Modified = 34,
		IsNormalState = 35,
		IsAccountNotes = 36,
		HighlightGreen = 37,
		High = 38,
		Green = 39,
		Orange = 40,
		Looked_At_But_Unsolved = 41,
		Looked_At_And_Solved = 42,
		Gold = 43,
		Estimate = 44,
		Deleted = 45,
		Critical = 46,
		ActiveRecordColor = 47
	}
}
