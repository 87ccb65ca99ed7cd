/*
 * Carries a report list entry used for menus: its name, the type to invoke, the report, activity
 * and menu IDs, and flags for private, system, modal and external-database reports. ReportListID
 * is an ordinary property and is not tied to ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class CustomReport : ModelBase
    {
        #region Public Properties

        [DataMember]
        public int ReportListID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string TypeToInvoke { get; set; }
        [DataMember]
        public bool IsPrivate { get; set; }
        [DataMember]
        public int ActivityID { get; set; }
        [DataMember]
        public bool IsSystem { get; set; }
        [DataMember]
        public int ReportID { get; set; }
        [DataMember]
        public  int ParentMenuID { get; set; }
        [DataMember]
        public int MenuID { get; set; }
        [DataMember]
        public bool IsModal { get; set; }
        [DataMember]
        public bool IsExternalDatabaseConnection { get; set; }

        #endregion Public Properties
    }
}
