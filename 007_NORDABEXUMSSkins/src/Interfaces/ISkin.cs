/*
 * Base contract for every skin: the control type it styles, whether defaults apply, and a call
 * that applies it.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.Skins.Converters;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for ISkin.
	/// </summary>
	[TypeConverter(typeof(SkinConverter))]
	public interface ISkin
	{
		bool ApplyDefault {set;get;}
		Type ControlType {set; get;}
		void ApplySkin();
	}
}
