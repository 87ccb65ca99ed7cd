/*
 * Holds the look a control skin applies: a transparency flag, back and fore colors, and a
 * background image with its layout. Each value is a virtual property over a private field, so
 * subclasses can override how it is read or stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Colors and background image shared by every control skin.
	/// </summary>
	[Serializable]
	public class ControlSkin : Skin, IControlSkin
	{
		#region Constructors
		/// <summary>
		/// Defaults are opaque, the system control back and text colors, no background image, and a
		/// tiled layout.
		/// </summary>
		public ControlSkin()
		{
			this.blnIsTransparent = false;
			this.clrBackColor = SystemColors.Control;
			this.clrForeColor = SystemColors.ControlText;
			this.imgBackgroundImage = null;
			this.ilBackgroundImageLayout = ImageLayout.Tile;
		}
		#endregion

		#region IControlSkin Members
		bool blnIsTransparent;
		public virtual bool IsTransparent
		{
			get { return this.blnIsTransparent; }
			set { this.blnIsTransparent = value; }
		}
		Color clrBackColor;
		public virtual Color BackColor
		{
			get { return this.clrBackColor; }
			set { this.clrBackColor = value; }
		}
		Image imgBackgroundImage;
		public virtual Image BackgroundImage
		{
			get { return this.imgBackgroundImage; }
			set { this.imgBackgroundImage = value; }
		}
		ImageLayout ilBackgroundImageLayout;
		public virtual ImageLayout BackgroundImageLayout
		{
			get { return this.ilBackgroundImageLayout; }
			set { this.ilBackgroundImageLayout = value; }
		}
		Color clrForeColor;
		public virtual Color ForeColor
		{
			get { return this.clrForeColor; }
			set { this.clrForeColor = value; }
		}
		#endregion
	}
}
