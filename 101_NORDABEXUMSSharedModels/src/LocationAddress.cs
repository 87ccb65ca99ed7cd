/*
 * Builds a one-line service address from the inherited Address parts.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class LocationAddress : Address
    {
        public string FormattedServiceAddress
        {
            get
            {
                // string.Join treats null parts as empty, so missing parts leave extra spaces. For
                // example, "12", "Main", "St", null, null gives "12 Main St  ".
                var address = new[] { StreetNo, StreetName, StreetSuffix, BuildingNo, UnitNo };

                return string.Join(" ", address);
            }
        }
    }
}
