/*
 * Panel skin that starts transparent and carries two independent highlighters, one for fill
 * colours and one for border colours, each created with this skin as its parent.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;
using System.Drawing;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for PanelSkin.
	/// </summary>
	[Serializable]
	public class PanelSkin : ControlSkin, IPanelSkin
	{
		#region Constructors
		public PanelSkin()
		{
			IsTransparent = true;
			base.BackColor = Color.Transparent;
			this.highlighter = new Highlighter(this);
			this.bdrHilighter = new Highlighter(this);
			base.ControlType = typeof(Panel);
		}
		#endregion

		#region IPanelSkin Members
		Highlighter  highlighter;
		public IHighlighter Highlighter
		{
			get {  return this.highlighter; }
		}
		Highlighter bdrHilighter;
		public IHighlighter BorderHighlighter
		{
			get 
			{
				// Rebuilds the border highlighter if the field is null, so this getter never
				// returns null; the fill highlighter has no such fallback.
				if (this.bdrHilighter == null) 
					this.bdrHilighter = new Highlighter(this);
				return this.bdrHilighter;
			}
		}
		#endregion
	}
}
