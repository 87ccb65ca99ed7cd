using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Control skin with a FlatStyle; base of the label, group box and button skins.
	/// </summary>
	[Serializable]
	public class FlatStyleSkin : ControlSkin, IFlatStyle
	{
		#region Constructors
		public FlatStyleSkin()
		{
			this.fsFlatStyle = FlatStyle.Standard;
		}
		#endregion

		#region IFlatStyle Members
		FlatStyle fsFlatStyle;
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual FlatStyle FlatStyle
		{
			get { return this.fsFlatStyle; }
			set { this.fsFlatStyle = value; }
		}
		#endregion
	}
}
