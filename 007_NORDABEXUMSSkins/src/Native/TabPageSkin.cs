/*
 * Tab page skin combining the control settings, a highlighter and a selectable background. It
 * starts with the Default background and no painter. Assigning BackgroundType, even to Default,
 * replaces Painter with a new instance from BackgroundPainter.Create and discards the earlier
 * painter's settings.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.Skins.Interfaces;
using System.Windows.Forms;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for TabPageSkin.
	/// </summary>
	[Serializable]
	public class TabPageSkin : ControlSkin, ITabPageSkin
	{
		#region Constructors
		public TabPageSkin()
		{
			this.highlighter = new Highlighter(this);
			this.cbBackgroundType = ContainerBackground.Default;
			// Painter stays null until BackgroundType is first assigned, because the constructor
			// writes the field directly instead of going through the setter.
			this.painter = null;
			this.taAppearance = TabAppearance.Normal;
			base.ControlType = typeof(TabPage);
		}
		#endregion

		#region ITabPageSkin Members
		ContainerBackground cbBackgroundType;
		[
		RefreshProperties(RefreshProperties.All)
		]
		public ContainerBackground BackgroundType
		{
			get { return this.cbBackgroundType; }
			set 
			{ 
				this.cbBackgroundType = value;
				this.painter = BackgroundPainter.Create(this.cbBackgroundType);
			}
		}
		IBackgroundPainter painter;
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IBackgroundPainter Painter
		{
			get { return this.painter; }
		}
		Highlighter  highlighter;
		public IHighlighter Highlighter
		{
			get { return this.highlighter;}
		}
		TabAppearance taAppearance;
		public TabAppearance Appearance
		{
			get { return this.taAppearance;}
			set{ this.taAppearance = value;}
		}

		#endregion
	}
}
