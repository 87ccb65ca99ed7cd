namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IButtonBaseSkin.
	/// </summary>
	public interface IButtonBaseSkin : IFlatStyle, IControlSkin, ISkin
	{
		/// <summary>
		/// Read-only: callers change colors on the returned object rather than replace it.
		/// </summary>
		IFlatButtonAppearance FlatAppearance {get;}
	}
}
