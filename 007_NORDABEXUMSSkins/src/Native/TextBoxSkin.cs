/*
 * Text box skin that starts with the system window colours and a Fixed3D border, and keeps
 * separate colours for the read-only state.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;
using System.Drawing;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for TextBoxSkin.
	/// </summary>
	[Serializable]
	public class TextBoxSkin : ControlSkin, ITextBoxSkin
	{
		#region Constructors
		public TextBoxSkin()
		{
			this.BackColor			= SystemColors.Window;
			this.ForeColor			= SystemColors.WindowText;
			// Read-only boxes default to the system control face colour rather than the window
			// colour.
			this.ReadOnlyBackColor	= SystemColors.Control;
			// Color is a struct, so this copies the current foreground once; later ForeColor
			// changes do not carry over to ReadOnlyForeColor.
			this.ReadOnlyForeColor	= this.ForeColor;
			this.BorderStyle		= BorderStyle.Fixed3D;
			base.ControlType = typeof(TextBox);
		}

		#endregion

		#region ITextBoxSkin Members
		
		Color clrReadOnlyBackColor;
		public virtual Color ReadOnlyBackColor
		{
			get { return this.clrReadOnlyBackColor; }
			set{ this.clrReadOnlyBackColor = value;}
		}
		Color clrReadOnlyForeColor;
		public virtual Color ReadOnlyForeColor
		{
			get { return this.clrReadOnlyForeColor;}
			set{ this.clrReadOnlyForeColor = value;}
		}
		BorderStyle bsBorderStyle;
		public BorderStyle BorderStyle
		{
			get { return bsBorderStyle; }
			set{ this.bsBorderStyle = value; }
		}
		#endregion
	}
}
