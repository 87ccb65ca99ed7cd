/*
 * Bundles the inputs for a statement communication batch. These are the statement seeds, each
 * pairing a recipient with a statement ID, the company and altering user, and whether to mark
 * statements as printed. It also carries the statement report, the templates chosen per
 * communication type, the process limits, and whether contacts also receive messages. It holds
 * data only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Notifications;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class StatementCommunicationBatchParameters : ModelBase
    {
        #region Public Properties

        [DataMember]
        public IEnumerable<CommunicationSeedStatement> StatementCommunicationSeeds { get; set; }

        [DataMember]
        public int CompanyId { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public bool MarkAsPrinted { get; set; }

        [DataMember]
        public ReportList StatementReport { get; set; }

		[DataMember]
        public IEnumerable<MessageTemplateTypeSelection> Templates { get; set; }

        [DataMember]
        public string ProcessLimits { get; set; }

        [DataMember]
        public bool SendCommsToContacts { get; set; }

        #endregion Public Properties
    }
}
