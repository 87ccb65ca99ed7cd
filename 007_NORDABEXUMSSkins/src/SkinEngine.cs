using System;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins
{
	/// <summary>
	/// Holds the skin of the whole client. Controls take CurrentSkin when they are made and
	/// listen to SkinChanged for later changes. While IsEnabled is false (a remote session)
	/// CurrentSkin gives null, so the controls keep the system look.
	/// </summary>
	public static class SkinEngine
	{
		static ISkinHolder currentSkin;
		static bool blnIsEnabled = true;

		public static event SkinChangedEventHandler SkinChanged;

		public static ISkinHolder CurrentSkin
		{
			get { return blnIsEnabled ? currentSkin : null; }
			set
			{
				currentSkin = value;
				OnSkinChanged();
			}
		}

		public static bool IsEnabled
		{
			get { return blnIsEnabled; }
			set
			{
				if (blnIsEnabled == value) return;
				blnIsEnabled = value;
				OnSkinChanged();
			}
		}

		static void OnSkinChanged()
		{
			SkinChangedEventHandler handler = SkinChanged;
			if (handler != null)
				handler(null, new SkinChangedEventArgs(CurrentSkin));
		}
	}
}
