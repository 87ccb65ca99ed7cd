using System.Xml;
using NORDABEX.UMS.Shared.Models.FileConfiguration;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	/// <summary>
	/// A single field in a file layout. StartPosition and Size position it within fixed-width
	/// records.
	/// </summary>
	public interface IField
    {
        #region Properties
		string Name {get;}
        string MappingName { get; }
        FieldDataType DataType {get;}
		string Formatter {get;}

        /// <summary>
        /// Skip this field as it is not to be outputted.
        /// This is used to verify file imports.
        /// </summary>
        bool IsOverride { get; }

		int StartPosition {get;}
		int Size {get;}
		
        IPadding Padding {get;}
		IOverride OverridePattern {get;}
        CryptoProviderEnum Crypto { get; }
        /// <summary>
        /// The only writable member, and it holds the current record's value.
        /// </summary>
        object Value { get; set; }
        /// <summary>
        /// Indicates that this field is record count field
        /// </summary>
        bool IsTrackingField { get; }

        bool QuoteString { get; }
        #endregion

        #region Methods
        /// <summary>
        /// The namespace manager resolves prefixed nodes in the configuration XML.
        /// </summary>
        void LoadField(XmlNode field, XmlNamespaceManager nsmgr);
        #endregion Methods
    }
}
