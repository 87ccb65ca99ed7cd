/*
 * FileConfigType pairs a type ID with a name and compares itself to FileConfigTypeEnum by integer
 * value. PadDirectionEnumExtensions converts pad directions to and from single characters.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public class FileConfigType : ModelBase, IEquatable<FileConfigTypeEnum>
    {
        [DataMember]
        public virtual int FileConfigTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Name { get; set; }

        public bool Equals(FileConfigTypeEnum enumeration)
        {
            // Compares only the ID, so Name plays no part in equality.
            return FileConfigTypeID == (int)enumeration;
        }

        public FileConfigType()
        {
        }

        public FileConfigType(FileConfigTypeEnum enumeration)
        {
            FileConfigTypeID = (int)enumeration;

            switch (enumeration)
            {
                case FileConfigTypeEnum.Fixed:
                    Name = "Fixed";
                    break;
                case FileConfigTypeEnum.Delimited:
                    Name = "Delimited";
                    break;
                // For any value other than Fixed or Delimited, Name stays null while the ID is
                // still set.
                default:
                    break;
            }
        }

        /// <summary>
        /// The cast is unchecked, so an ID of 99 yields (FileConfigTypeEnum)99 even if no such
        /// member exists.
        /// </summary>
        public FileConfigTypeEnum ToEnum() => (FileConfigTypeEnum)FileConfigTypeID;
    }

    public static class PadDirectionEnumExtensions
    {
        public static char? ToChar(this PadDirectionEnum padDirectionEnum)
        {
            switch (padDirectionEnum)
            {
                case PadDirectionEnum.Left:
                    return 'L';
                case PadDirectionEnum.Right:
                    return 'R';
                // None and any undefined value both give null.
                case PadDirectionEnum.None:
                default:
                    return null;
            }
        }

        public static PadDirectionEnum ToPadDirectionEnum(this string padDirectionString)
        {
            // Null, empty or whitespace input means no padding.
            if (string.IsNullOrWhiteSpace(padDirectionString))
                return PadDirectionEnum.None;

            // The input is trimmed but compared case-sensitively: " L " gives Left, while "l"
            // falls through and throws.
            if (padDirectionString?.Trim() == "L")
                return PadDirectionEnum.Left;

            if (padDirectionString?.Trim() == "R")
                return PadDirectionEnum.Right;

            // Any other text, such as "Left", throws an ArgumentException that names the input.
            throw new ArgumentException($"Unnable to parse string '{padDirectionString}' into a PadDirectionEnum");
        }
    }
}
