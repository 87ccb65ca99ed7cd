/*
 * Describes one report entry: its type, description, file name, query, privacy, system and default
 * flags, a restriction ID and alteration stamps, all as data members. ReportListID aliases the
 * inherited ModelID, and the properties are not virtual, so subclasses cannot override them.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using NORDABEX.UMS.Shared.Models.Reports;

    [Serializable]
    [DataContract]
    public class ReportList : ModelBase
    {

        [DataMember()]
        public int ReportListID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public ReportType ReportType { get; set; }

        [DataMember()]
        public string ReportListDesc { get; set; }

        [DataMember()]
        public string ReportFileName { get; set; }

        [DataMember()]
        public ReportQuery ReportQuery { get; set; }

        [DataMember()]
        public bool IsPrivate { get; set; }

        [DataMember()]
        public bool IsSystem { get; set; }

        [DataMember()]
        public int RestrictID { get; set; }

        [DataMember()]
        public User UserAltered { get; set; }

        [DataMember()]
        public DateTime DateAltered { get; set; }

        [DataMember()]
        public bool ReportDefault { get; set; }

    }
}
