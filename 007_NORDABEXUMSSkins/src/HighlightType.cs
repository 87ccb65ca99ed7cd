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
	}
}
