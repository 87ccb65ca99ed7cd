/*
 * Holds account sync state: an optional last sync time, a decimal ReSyncHours value and a text of
 * sync issues. Its properties are virtual, so a subclass may override them.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class UmsCustomerAcctSync : ModelBase
    {
        #region Class Properties

        [DataMember]
        public virtual Nullable<DateTime> LastTimeSynced
        { get; set; }

        [DataMember]
        public virtual decimal ReSyncHours
        { get; set; }

        [DataMember]
        public virtual String SyncIssues
        { get; set; }

        #endregion
    }
}
