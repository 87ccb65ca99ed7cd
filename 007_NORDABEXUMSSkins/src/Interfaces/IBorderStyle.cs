using System.Windows.Forms;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IBorderStyle.
	/// </summary>
	public interface IBorderStyle
	{
		/// <summary>
		/// Takes the Windows Forms values None, FixedSingle and Fixed3D.
		/// </summary>
		BorderStyle BorderStyle { get; set;}
	}
}
