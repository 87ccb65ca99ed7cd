/*
 * Describes one merge field a template can use. It holds the field name and column, whether it is
 * conditional, an optional associated core field ID, and the communication activities it is tied
 * to.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MessageTemplateMergeField : ModelBase
    {
        #region Public Properties

        [DataMember]
        public int MessageTemplateMergeFieldID { get { return ModelID; } set { ModelID = value; } }

        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public bool IsConditional { get; set; }

        [DataMember]
        public int? AssocMessageTemplateMergeFieldCoreID { get; set; }

        [DataMember]
        public ModelCollection<MessageTemplateMergeFieldCommunicationActivity> MessageTemplateMergeFieldCommunicationActivities { get; set; }

        #endregion Public Properties

        public MessageTemplateMergeField() : base() { }
    }
}
