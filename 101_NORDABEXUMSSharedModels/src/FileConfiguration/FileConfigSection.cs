/*
 * One section of a file configuration, forming a tree through ChildSections and its parent ID and
 * name, with its own list of fields. The constructor starts both collections empty, so new
 * sections can be added to at once. Deserialization that skips constructors can still leave either
 * collection null when the data lacks it.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public class FileConfigSection : ModelBase
    {
        public FileConfigSection()
        {
            ChildSections = new ModelCollection<FileConfigSection>();
            FileConfigFields = new ModelCollection<FileConfigField>();
        }

        #region Data Members

        /// <summary>
        /// FileConfigSectionID is another name for the inherited 64-bit LongModelID, and it is the
        /// value that FileConfigField.FileConfigSectionID refers back to.
        /// </summary>
        [DataMember]
        public Int64 FileConfigSectionID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string MappingName { get; set; }

        // We need a "Parent" to hang on to.
        [DataMember]
        public Int64 FileConfigID { get; set; }

        [DataMember]
        public Int64? ParentSectionID { get; set; }

        /// <summary>
        /// The parent's name is stored separately from ParentSectionID, and nothing here keeps the
        /// two consistent.
        /// </summary>
        [DataMember]
        public string ParentSectionName { get; set; }

        [DataMember]
        public string TrackingFieldName { get; set; }

        [DataMember]
        public TrackingType TrackingType { get; set; }

        [DataMember]
        public SectionParsingType SectionParsingType { get; set; }

        [DataMember]
        public ModelCollection<FileConfigSection> ChildSections { get; set; }

        [DataMember]
        public ModelCollection<FileConfigField> FileConfigFields { get; set; }

        #endregion

    }
}
