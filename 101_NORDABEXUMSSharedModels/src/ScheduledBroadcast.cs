/*
 * Describes a broadcast scheduled for a company: its name, target accounts, AMS type, export type,
 * message template, processing limits, start date and a UserAltered value. Every property is a
 * virtual accessor over a private field, with ScheduledBroadcastID stored in the inherited
 * ModelID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System;
    using NORDABEX.UMS.Shared.Models.AMS;

    [Serializable]
    [DataContract]
    public class ScheduledBroadcast : ModelBase
    {
        private string accounts;
        private string scheduledBroadcastName;
        private int companyId;
        private AMSType amsType;
        private int exportType;
        private int messageTemplateID;
        private string processLimits;
        private DateTime startDate;
        private int userAltered;

        [DataMember]
        public virtual int ScheduledBroadcastID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int CompanyID
        {
            get { return companyId; }
            set { companyId = value; }
        }

        [DataMember]
        public virtual string ScheduledBroadcastName
        {
            get { return scheduledBroadcastName; }
            set { scheduledBroadcastName = value; }
        }

        /// <summary>
        /// Accounts and ProcessLimits are free-form strings; this class neither splits nor
        /// validates them.
        /// </summary>
        [DataMember]
        public virtual string Accounts
        {
            get { return accounts; }
            set { accounts = value; }
        }

        [DataMember]
        public virtual AMSType AMSType
        {
            get { return amsType; }
            set { amsType = value; }
        }

        /// <summary>
        /// Export type and message template are bare integers with no lookup or range check here.
        /// </summary>
        [DataMember]
        public virtual int ExportType
        {
            get { return exportType; }
            set { exportType = value; }
        }

        [DataMember]
        public virtual int MessageTemplateID
        {
            get { return messageTemplateID; }
            set { messageTemplateID = value; }
        }

        [DataMember]
        public virtual string ProcessLimits
        {
            get { return processLimits; }
            set { processLimits = value;}
        }

        /// <summary>
        /// Non-nullable, so an unset start date reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [DataMember]
        public virtual int UserAltered
        {
            get { return userAltered; }
            set { userAltered = value; }
        }
    }
}
