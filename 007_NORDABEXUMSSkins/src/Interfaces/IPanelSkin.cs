namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IPanelSkin.
	/// </summary>
	public interface IPanelSkin : IControlSkin
	{
		IHighlighter Highlighter{ get;}
		/// <summary>
		/// PanelSkin never returns null for the border set.
		/// </summary>
		IHighlighter BorderHighlighter{ get;}
	}
}
