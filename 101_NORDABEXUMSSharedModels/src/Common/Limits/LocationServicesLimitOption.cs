/*
 * Limits a location services report by active-service option and a rentals-only flag; the empty
 * constructor sets nothing, leaving defaults.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class LocationServicesLimitOption : ReportLimitOption
    {
        public LocationServicesLimitOption()
        {

        }

        [DataMember]
        public ActiveServicesOption ActiveServicesOption { get; set; }


        [DataMember]
        public Boolean RentalsOnly { get; set; }
    }
}
