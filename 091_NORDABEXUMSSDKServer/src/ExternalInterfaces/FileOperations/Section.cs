/*
 * Builds one section of the file layout from a configuration node. Its attributes give the name,
 * mapping name, fixed line length and tracking settings, and its child nodes become fields, nested
 * sections and a footer. Nested sections and the footer are built by the same constructor, so the
 * whole tree loads recursively and every part shares the direction passed to the top section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.Shared.Models;
using FileConfiguration = NORDABEX.UMS.Shared.Models.FileConfiguration;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public class Section : ISection
	{
		#region Fields

		string strName;
		string strMappingName;
		IFieldCollection fldFields;
		ISectionCollection secSections;
		FileConfiguration.SectionParsingTypeEnum parType;
		FileConfiguration.TrackingTypeEnum tckType;
		int intLength;
		ISection ftrSection;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates the empty collections first so LoadSection can add to them; tracking starts as
		/// None.
		/// </summary>
		public Section(FileDirection direction)
		{
			Direction = direction;
			parType = default(FileConfiguration.SectionParsingTypeEnum);
			secSections = new SectionCollection();
			fldFields = new FieldCollection();
			tckType = FileConfiguration.TrackingTypeEnum.None;
		}

		public Section(XmlNode section, XmlNamespaceManager nsmgr, FileDirection direction)
			: this(direction)
		{
			LoadSection(section, nsmgr);
		}

		#endregion

		#region I-Section Implementation

		public string Name
		{
			get { return strName; }
		}

		public string MappingName
		{
			get { return strMappingName; }
		}

		public IFieldCollection Fields
		{
			get { return fldFields; }
		}

		public ISectionCollection Sections
		{
			get { return secSections; }
		}

		public bool IsTrackingSection
		{
			get { return TrackingType != FileConfiguration.TrackingTypeEnum.None; }
		}

		public FileConfiguration.TrackingTypeEnum TrackingType
		{
			get { return tckType; }
		}

		public FileConfiguration.SectionParsingTypeEnum ParsingType
		{
			get { return parType; }
		}

		public bool IsNewLine
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		/// <summary>
		/// FixedWidthFileWriter uses this as the width to pad each row to; it is 0 when the Length
		/// attribute is absent.
		/// </summary>
		public int Length
		{
			get { return intLength; }
		}

		public ISection FooterSection
		{
			get { return ftrSection; }
		}

		public FileDirection Direction { get; private set; }

		public string TrackingFieldName { get; private set; }

		public void LoadSection(XmlNode section, XmlNamespaceManager nsmgr)
		{
			XmlAttribute attrNode;

			attrNode = section.Attributes["Name"];
			if (attrNode != null)
				strName = attrNode.Value;

			attrNode = section.Attributes["MappingName"];
			if (attrNode != null)
				strMappingName = section.Attributes["MappingName"].Value;

			attrNode = section.Attributes["Length"];
			// int.Parse throws on a non-numeric Length, and Enum.Parse below throws on an unknown
			// tracking type name.
			if(attrNode != null)
				intLength = int.Parse(section.Attributes["Length"].Value);

			attrNode = section.Attributes["TrackingType"];
			if(attrNode != null)
				tckType = (FileConfiguration.TrackingTypeEnum)Enum.Parse(typeof(FileConfiguration.TrackingTypeEnum), attrNode.Value);

			attrNode = section.Attributes["TrackingField"];
			if(attrNode != null)
				TrackingFieldName = attrNode.Value;

			XmlNode subnode;
			IEnumerator ie = section.GetEnumerator();

			while (ie.MoveNext())
			{
				subnode = (XmlNode)ie.Current;

				// Child nodes are matched by their qualified name, so only the ums prefix is
				// recognised, and other nodes such as comments are skipped.
				if (subnode.Name == "ums:Field")
					fldFields.Add(new Field(subnode, nsmgr, Direction));

				if (subnode.Name == "ums:Section")
					secSections.Add(new Section(subnode, nsmgr, Direction));

				// If several footers are present, the last one wins.
				if (subnode.Name == "ums:Footer")
					ftrSection = new Section(subnode, nsmgr, Direction);
			}
		}

		#endregion
	}

	public class SectionCollection : List<ISection>, ISectionCollection
	{
		/// <summary>
		/// The internal constructor means only this assembly can create these collections.
		/// </summary>
		internal SectionCollection() { }
	}
}
