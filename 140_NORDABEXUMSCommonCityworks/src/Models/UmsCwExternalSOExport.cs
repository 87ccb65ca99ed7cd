/*
 * Carries one service order row for export: company, location and customer ids, account number,
 * service name, scheduled date, code, description, cost, category, comments, serial number, worker
 * code, address, the generating process and three export flags. It is a data-contract type without
 * [Serializable], so binary serialization is not enabled for it; UmsCwBatchRequest holds one in
 * UmsServiceOrder.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract]
    public class UmsCwExternalSOExport
    {


        [DataMember]
        public bool DoExport { get; set; }


        [DataMember]
        public long SOExportID { get; set; }


        [DataMember]
        public int CompanyID { get; set; }


        [DataMember]
        public int LocationID { get; set; }


        [DataMember]
        public string LocationNo { get; set; }


        [DataMember]
        public int CustomerID { get; set; }


        [DataMember]
        public string AccountNo { get; set; }


        [DataMember]
        public string ServiceName { get; set; }


        /// <summary>
        /// DateScheduled is not nullable, so an unset value reads as DateTime.MinValue; CustomerID
        /// is a plain int here but nullable on UmsClosingRequest.
        /// </summary>
        [DataMember]
        public DateTime DateScheduled { get; set; }


        [DataMember]
        public string Code { get; set; }


        [DataMember]
        public string Description { get; set; }
         

        [DataMember]
        public decimal Cost { get; set; }
         

        [DataMember]
        public string Category { get; set; }



        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string TaskComments { get; set; }
        [DataMember]
        public string SerialNo { get; set; }


        [DataMember]
        public bool IsExported { get; set; }


        [DataMember]
        public string WOGenProcess { get; set; }


        [DataMember]
        public string WorkerCode { get; set; }
         

        [DataMember]
        public string ServiceAddress { get; set; }


        [DataMember]
        public string ServiceCityStateZip { get; set; }

        [DataMember]
        public bool SelectedForExport { get; set; }
    }
}
