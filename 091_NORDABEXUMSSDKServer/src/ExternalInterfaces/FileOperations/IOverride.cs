/*
 * Holds a pattern and a replacement value loaded from an XML node, and applies them to a field
 * value according to its data type.
 */
using System.Xml;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public interface IOverride
	{
        #region Properties
        string Pattern { get; }
        string ReplaceValue { get; }        
        #endregion

        #region Methods
        void LoadOverride(XmlNode ndoverride);
		object ApplyOverride(object value, FieldDataType dataType);		
		#endregion
	}
}
