/*
 * Describes one named file layout: its root section, format, delimiter, direction and two
 * behaviour flags. The configuration is loaded either from an XML string or from a file path,
 * choosing the entry by application name.
 */
namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{	
	public interface IApplication
	{	 
		#region Properties

		string Name {get;}

        ISection Section {get;}

        FileFormat Format {get;}

        char Delimiter {get;}

        FileDirection Direction {get;}

        bool AutoFillMissingRange {get;}

        bool AlwaysUseCarriageReturn { get; }
        
        #endregion

        #region Methods

        void ReadConfigurationXml(string configXml, string applicationName);

        void ReadConfigurationFile(string configFilePath, string applicationName);
	
		#endregion
	}
}
