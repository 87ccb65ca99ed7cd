/*
 * Describes one section of a file layout, loaded from an XML node with a namespace manager. A
 * section holds its fields, its nested sections and an optional footer section. It also says
 * whether it is a tracking section, with its tracking type and field name, how it is parsed, its
 * length, and whether it starts on a new line.
 */
using System.Xml;

using sectionParsingType = NORDABEX.UMS.Shared.Models.FileConfiguration.SectionParsingTypeEnum;
using trackingType = NORDABEX.UMS.Shared.Models.FileConfiguration.TrackingTypeEnum;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public interface ISection
	{
        #region Properties
        string Name { get; }
        string MappingName { get; }
        IFieldCollection Fields { get; }
        ISectionCollection Sections { get; }
        bool IsTrackingSection { get; }
        trackingType TrackingType { get; }
        sectionParsingType ParsingType { get; }
        bool IsNewLine { get; }
        int Length { get; }
        ISection FooterSection {get;}
        string TrackingFieldName { get; }
        #endregion

        #region Methods
        void LoadSection(XmlNode section, XmlNamespaceManager nsmgr);
        #endregion
	}
}
