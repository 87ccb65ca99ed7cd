namespace NORDABEX.UMS.Skins
{
	/// <summary>
	/// Summary description for SkinDelegates.
	/// </summary>
	public delegate void SkinChangedEventHandler(object sender, SkinChangedEventArgs e);
}
