using System;

namespace NORDABEX.UMS.Skins
{
	/// <summary>
	/// Summary description for ContainerBackground.
	/// </summary>
	[Serializable]
	public enum ContainerBackground
	{
		/// <summary>
		/// Values start at 1, so 0, the default for an unset field, is not a named value.
		/// </summary>
		Default			= 1,
		Image			= 2,
		LinearGradient	= 3,
		PathGradient	= 4,
		Hatch			= 5,
	}
}
