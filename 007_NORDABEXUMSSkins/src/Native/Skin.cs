/*
 * Base skin that holds the target control type and the apply-defaults flag. Both start unset, as
 * false and null; the Native skins such as LabelSkin and PanelSkin assign ControlType in their
 * constructors.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for Skin.
	/// </summary>
	[Serializable]
	public class Skin : ISkin
	{
		#region Constructors
		public Skin()
		{
			this.blnApplyDefault = false;
			// While ControlType is null, SkinConverter and SkinDescriptor throw when they read its
			// Name.
			this.ControlType = null;
		}
		#endregion
		#region ISkin Members
		private bool blnApplyDefault;
		/// <summary>
		/// DefaultValue(false) lets the grid show false as unmodified and skip serializing it.
		/// </summary>
		[Description("Apply the default values for the skin")]
		[DefaultValue(false)]
		public virtual bool ApplyDefault
		{
			get { return this.blnApplyDefault; }
			set { this.blnApplyDefault = value; }
		}
		private Type typControlType;
		[Browsable(false)]
		public virtual System.Type ControlType
		{
			get { return this.typControlType; }
			set { this.typControlType = value; }
		}

		public virtual void ApplySkin()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion
	}
}
