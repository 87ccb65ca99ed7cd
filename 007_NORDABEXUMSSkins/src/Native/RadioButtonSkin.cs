/*
 * Radio button skin on ButtonBaseSkin that targets RadioButton and adds an Appearance setting,
 * which starts as Normal, the round-button look rather than the push-button look.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for RadioButtonSkin.
	/// </summary>
	[Serializable]
	public class RadioButtonSkin : ButtonBaseSkin, IRadioButtonSkin
	{
		#region Constructors
		public RadioButtonSkin()
		{
			this.Appearance = Appearance.Normal;
			base.ControlType = typeof(RadioButton);
		}

		#endregion
		#region IRadioButtonSkin Members
		Appearance aprAppearance;
		public virtual Appearance Appearance
		{
			get { return this.aprAppearance; }
			set { this.aprAppearance = value; }
		}

		#endregion
	}
}
