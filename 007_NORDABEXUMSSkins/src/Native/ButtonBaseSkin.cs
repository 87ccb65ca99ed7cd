using System;
using System.ComponentModel;
using System.Drawing;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Skin of button-like controls (buttons, check boxes, radio buttons): flat style and the
	/// flat appearance colors.
	/// </summary>
	[Serializable]
	public class ButtonBaseSkin : FlatStyleSkin, IButtonBaseSkin
	{
		#region Constructors
		public ButtonBaseSkin()
		{
			this.flatAppearance = new FlatButtonAppearance();
		}
		#endregion

		#region IButtonBaseSkin Members
		FlatButtonAppearance flatAppearance;
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public IFlatButtonAppearance FlatAppearance
		{
			get { return this.flatAppearance; }
		}
		#endregion

		/// <summary>
		/// The colors a flat button takes; Color.Empty leaves the control's own.
		/// </summary>
		[Serializable]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class FlatButtonAppearance : IFlatButtonAppearance
		{
			public FlatButtonAppearance()
			{
				this.BorderColor = Color.Empty;
				this.BorderSize = 1;
				this.CheckedBackColor = Color.Empty;
				this.MouseDownBackColor = Color.Empty;
				this.MouseOverBackColor = Color.Empty;
			}
			public Color BorderColor { get; set; }
			public int BorderSize { get; set; }
			public Color CheckedBackColor { get; set; }
			public Color MouseDownBackColor { get; set; }
			public Color MouseOverBackColor { get; set; }
		}
	}
}
