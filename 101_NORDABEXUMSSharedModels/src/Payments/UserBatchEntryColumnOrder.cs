/*
 * Serializable per-user column ordering row that pairs a user number and a column name with its
 * sort index; ColumnName is initialised to empty rather than null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class UserBatchEntryColumnOrder : ModelBase
    {
        public UserBatchEntryColumnOrder()
        {
            ColumnName = string.Empty;
        }

        [DataMember]
        public int UserIDNo { get; set; }
        [DataMember]
        public string ColumnName { get; set; }
        [DataMember]
        public int SortIndex { get; set; }

    }
}
