/*
 * Data-contract record of one scheduled update: who scheduled it and when, the current and target
 * versions, the server name, and flags for full server, test mode, deletion and HasLcp.
 */
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using System;


namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
    [Serializable]
    [DataContract]
    public class SoftwareUpdateSchedule : ModelBase
    {
        #region Model Overrides
        /// <summary>
        /// Id and VersionNo below pass straight through to the inherited ModelID and RowVersion.
        /// </summary>
        [DataMember]
        public virtual int Id
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int UserAltered
        {
            get;
            set;
        }

        [DataMember]
        public virtual DateTime DateAltered
        {
            get;
            set;
        }

        [DataMember]
        public virtual byte[] VersionNo
        {
            get { return RowVersion; }
            set { RowVersion = value; }
        }
        #endregion // Model Overrides

        #region Data Properties
        /// <summary>
        /// These data properties are not virtual, unlike the four above, so a subclass cannot
        /// override them.
        /// </summary>
        [DataMember]
        public int SoftwareUpdateConfigurationId { get; set; }

        [DataMember]
        public int UserScheduled { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the scheduling offset, while ServerTime below is a plain DateTime
        /// with none.
        /// </summary>
        [DataMember]
        public DateTimeOffset DateScheduled { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public Version CurrentVersion { get; set; }

        [DataMember]
        public Version TargetVersion { get; set; }

        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public bool FullServer { get; set; }

        [DataMember]
        public int DatabaseRecoveryLevelId { get; set; }

        [DataMember]
        public bool IsTestMode { get; set; }

        [DataMember]
        public DateTime ServerTime { get; set; }

        [DataMember]
        public bool HasLcp { get; set; }
        #endregion Data Properties
    }
}
