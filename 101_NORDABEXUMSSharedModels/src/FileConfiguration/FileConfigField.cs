/*
 * Describes one field within a file configuration section. It holds the field's position and
 * width, padding, fixed-value override, match and replace, transform and expression settings, date
 * and invalid-data handling, data type and crypto provider. Its identity is the 64-bit LongModelID
 * inherited from ModelBase. A section lists its fields in FileConfigSection.FileConfigFields, and
 * FileConfigSectionID points back to the owning section.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public class FileConfigField : ModelBase
    {
        public FileConfigField()
        {
            // A newly constructed field has a width of 1 rather than 0.
            Size = 1;
        }

        #region Data Members
        /// <summary>
        /// FileConfigFieldID is another name for the inherited LongModelID, so it is 64-bit, unlike
        /// the int ModelID used elsewhere.
        /// </summary>
        [DataMember]
        public Int64 FileConfigFieldID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        [DataMember]
        public Int64 FileConfigSectionID { get; set; }

        [DataMember]
        public AvailableFileConfigField AvailableFileConfigField { get; set; }

        /// <summary>
        /// Nothing here keeps StartPosition, EndPosition and Size in step. Each one is set on its
        /// own.
        /// </summary>
        [DataMember]
        public Int32 StartPosition { get; set; }

        [DataMember]
        public Int32 EndPosition { get; set; }

        [DataMember]
        public Int32 Size { get; set; }

        [DataMember]
        public bool IsOverride { get; set; }

        /// <summary>
        /// The nullable flags can hold null as well as true and false, so an unset flag is distinct
        /// from false.
        /// </summary>
        [DataMember]
        public bool? Filler { get; set; }

        [DataMember]
        public string Export { get; set; }

        [DataMember]
        public string DateFormat { get; set; }

        [DataMember]
        public string OverrideDataPattern { get; set; }

        [DataMember]
        public string OverrideValue { get; set; }

        [DataMember]
        public string PadValue { get; set; }

        /// <summary>
        /// The PadDirectionEnumExtensions in FileConfigType.cs convert this value: Left maps to
        /// 'L', Right maps to 'R', and None maps to null.
        /// </summary>
        [DataMember]
        public PadDirectionEnum PadDirection { get; set; }

        [DataMember]
        public string MatchValue { get; set; }

        [DataMember]
        public string MatchReplace { get; set; }

        [DataMember]
        public string TransformInputType { get; set; }

        [DataMember]
        public string TransformOutputType { get; set; }

        [DataMember]
        public string TransformOperator { get; set; }

        [DataMember]
        public string TransformOperationType { get; set; }

        [DataMember]
        public string TransformOutputFormat { get; set; }

        [DataMember]
        public string ExpressionBase { get; set; }

        [DataMember]
        public string ExpressionField { get; set; }

        [DataMember]
        public string Exclude { get; set; }

        [DataMember]
        public string EcodeType { get; set; }

        [DataMember]
        public bool? SplitDate { get; set; }

        [DataMember]
        public string InvalidDataPattern { get; set; }

        [DataMember]
        public string InvalidDataValue { get; set; }

        [DataMember]
        public bool? IsTrackingField { get; set; }

        [DataMember]
        public string Formatter { get; set; }

        [DataMember]
        public DataType DataType { get; set; }

        [DataMember]
        public CryptoProvider CryptoProvider { get; set; }
        [DataMember]
        public bool? QuoteString { get; set; }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// This is a second AvailableFileConfigField reference that is serialized separately from
        /// AvailableFileConfigField. Nothing here keeps the two the same.
        /// </summary>
        [DataMember]
        public AvailableFileConfigField ActualField { get; set; }

        #endregion

    }
}
