/*
 * Wraps a list of work order id strings as one serializable parameter; the list stays null until a
 * caller assigns one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract(IsReference = false)]
    public class CWWorkOrderIdsParameter
    {
        [DataMember]
        public List<string> WorkOrderIds { get; set; }
    }
}
