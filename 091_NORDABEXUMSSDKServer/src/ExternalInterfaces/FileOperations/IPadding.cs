/*
 * Padding loaded from an XML node: a direction and a pad character, applied to a value with a
 * given size.
 */
using System.Xml;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public interface IPadding
	{
		#region Properties
		PaddingDirection Direction {get;}
		char PadChar {get;}
		#endregion
	
		#region Methods
		void LoadPadding(XmlNode padding);
		string ApplyPadding(string value, int size);		
		#endregion
	}
}
