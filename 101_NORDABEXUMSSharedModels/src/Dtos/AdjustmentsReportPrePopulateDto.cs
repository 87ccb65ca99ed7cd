using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.Shared.Models.Dtos
{
    /// <summary>
    /// AdjustmentsReport PrePopulate.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class AdjustmentsReportPrePopulateDto
    {
        /// <summary>
        /// Gets or sets SortOrder.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public ModelCollection<NORDABEXConstantEntry> SortOrders { get; set; }

        /// <summary>
        /// Gets or sets ReportView.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public ModelCollection<NORDABEXConstantEntry> ReportViews { get; set; }

        /// <summary>
        /// Gets or sets AdjustmentReason.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public ModelCollection<AdjustmentReason> AdjustmentReasons { get; set; }
    }
}
