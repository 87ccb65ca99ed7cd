using System.Drawing;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IReadOnly.
	/// </summary>
	public interface IReadOnly
	{
		Color ReadOnlyBackColor {get; set;}
		/// <summary>
		/// TextBoxSkin sets this from ForeColor once, at construction.
		/// </summary>
		Color ReadOnlyForeColor {get; set;}
	}
}
