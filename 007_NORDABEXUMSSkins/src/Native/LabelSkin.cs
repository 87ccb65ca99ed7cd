/*
 * Label skin on FlatStyleSkin that targets Label and adds a border style, which starts as None, so
 * labels have no border until one is set.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for LabelSkin.
	/// </summary>
	[Serializable]
	public class LabelSkin : FlatStyleSkin, ILabelSkin
	{
		#region Constructors
		public LabelSkin()
		{
			this.bsBorderStyle = BorderStyle.None;
			base.ControlType = typeof(Label);
		}
		#endregion

		#region ILabelSkin Members
		BorderStyle bsBorderStyle;
		public BorderStyle BorderStyle
		{
			get { return this.bsBorderStyle; }
			set{ this.bsBorderStyle = value; }
		}
		#endregion
	}
}
