using System;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Tells us if the file exists.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomReportExistence : ModelBase
    {
        /// <summary>
        /// A return value from the server telling us if the file exists.
        /// </summary>
        /// <value>
        ///   <c>true</c> if exists; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool Exists { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        [DataMember]
        public string FileName { get; set; }
    }
}
