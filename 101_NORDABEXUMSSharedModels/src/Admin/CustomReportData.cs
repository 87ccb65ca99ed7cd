using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Contains properties for custom reports and its data.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomReportData : ModelBase
    {
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the last write time in UTC.
        /// </summary>
        /// <value>
        /// The last write time in UTC.
        /// </value>
        [DataMember]
        public DateTime LastWriteTimeUtc { get; set; }

        /// <summary>
        /// Gets or sets the file hash.
        /// Allows our UI code to tell us if the file changed.
        /// </summary>
        /// <value>
        /// The file hash.
        /// </value>
        [DataMember]
        public byte[] FileHash { get; set; }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>
        /// The size of the file.
        /// </value>
        [DataMember]
        public long FileSize { get; set; }

        /// <summary>
        /// Gets or sets the file data.
        /// </summary>
        /// <value>
        /// The file data.
        /// </value>
        [DataMember]
        public byte[] FileData { get; set; }

    }
}
