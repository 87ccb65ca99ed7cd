using System;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins
{
	/// <summary>
	/// Carries the skin holder that SkinEngine.CurrentSkin was set to; every skinnable control
	/// passes it to its own SetSkin.
	/// </summary>
	public class SkinChangedEventArgs : EventArgs
	{
		public SkinChangedEventArgs(ISkinHolder skinHolder)
		{
			this.skinHolder = skinHolder;
		}
		ISkinHolder skinHolder;
		public ISkinHolder SkinHolder
		{
			get { return this.skinHolder; }
		}
	}
}
