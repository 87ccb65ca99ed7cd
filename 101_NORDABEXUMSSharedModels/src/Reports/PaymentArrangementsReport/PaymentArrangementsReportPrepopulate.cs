/*
 * Serializable choices that prepopulate the Payment Arrangements report parameters: the available
 * arrangement statuses and sort orders, each list null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Reports.PaymentArrangementsReport
{
    [System.Serializable]
    [DataContract]
    public class PaymentArrangementsReportPrepopulate
    {

        #region Properties

        [DataMember]
        public List<ArrangementStatus> ArrangementStatuses { get; set; }

        [DataMember]
        public List<NORDABEXConstantEntry> SortOrders { get; set; }


        #endregion
    }
}
