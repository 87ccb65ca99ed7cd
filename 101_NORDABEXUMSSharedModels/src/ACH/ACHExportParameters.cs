/*
 * Carries the options for one ACH export run: which ACH record, the date range, limit options as
 * XML text, the customers and batch to include, whether to write a file and send an email notice,
 * and per-field overrides.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.ACH
{
    [Serializable]
    [DataContract]
    public class ACHExportParameters
    {
        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public int ACHID { get; set; }

        [DataMember]
        public Boolean CreateACHFile { get; set; }

        [DataMember]
        public string LimitOptionsXML { get; set; }

        /// <summary>
        /// Not nullable, so an unset FromDate or ToDate reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public IEnumerable<NORDABEXConstantEntry> CustomersToInclude { get; set; }

        [DataMember]
        public int BatchID { get; set; }

        [DataMember]
        public Boolean SendEmailNotification { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// Use this if you want to override specific values by ACH Section.
        /// </summary>
        [DataMember]
        public IEnumerable<ACHExportOverrideParameter> Overrides { get; set; }
    }
}
