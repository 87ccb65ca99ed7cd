namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
	/// <summary>
	/// The wizard images resource. Its art is not in the sources: the logo is a blank placeholder.
	/// </summary>
	internal static class Images
	{
		/// <summary>
		/// Gets the built-in logo shown when the company has none.
		/// </summary>
		internal static System.Drawing.Bitmap UMSLogo
		{
			get { return new System.Drawing.Bitmap(1, 1); }
		}
	}
}
