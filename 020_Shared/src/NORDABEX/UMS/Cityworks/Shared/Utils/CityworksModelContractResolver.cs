/*
 * Configures Newtonsoft.Json so that CityworksDisplayModel's Id and Address are read from the
 * property names used by work orders or by service requests. The constructor builds the rename map
 * once from the entity type. CreateProperty then checks that map for each member as Json.NET
 * builds the contract.
 */
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.Reflection;

namespace NORDABEX.UMS.Cityworks.Shared.Utils
{
    /// <summary>
    /// Renames JSON properties per entity type so one display model can read Cityworks payloads.
    /// </summary>
    public class CityworksModelContractResolver : DefaultContractResolver
    {
        private ServiceOrderType _entityType = default(ServiceOrderType);
        private Dictionary<string,string> _propertyMap = null;

        public CityworksModelContractResolver(ServiceOrderType entityType)
        {
            _entityType = entityType;
            _propertyMap = GetPropertyMap();
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            // A mapped name takes precedence: for WorkOrder, Id becomes WorkOrderId and Address
            // becomes WOAddress. Otherwise, Type gets the entity type as its default, which the
            // model's Populate handling fills in when the payload omits Type.
            if (_propertyMap != null && _propertyMap.TryGetValue(property.PropertyName, out string mappedValue))
            {
                property.PropertyName = mappedValue;
            }
            else if (property.PropertyName == "Type")
            {
                property.DefaultValue = _entityType;
            }

            return property;
        }

        private Dictionary<string, string> GetPropertyMap()
        {
            if (_entityType == ServiceOrderType.WorkOrder)
            {
                return new Dictionary<string, string>
                {
                    { nameof(Models.CityworksDisplayModel.Id), nameof(Models.WorkOrderProperty.WorkOrderId) },
                    { nameof(Models.CityworksDisplayModel.Address), nameof(Models.WorkOrderProperty.WOAddress) }
                };
            }

            if (_entityType == ServiceOrderType.ServiceRequest)
            {
                return new Dictionary<string, string>
                {
                    { nameof(Models.CityworksDisplayModel.Id), nameof(Models.ServiceRequestProperty.RequestId) },
                    { nameof(Models.CityworksDisplayModel.Address), nameof(Models.ServiceRequestProperty.ProbAddress) }
                };
            }

            // Any other entity type gets no map, so property names stay as declared and only the
            // Type default applies.
            return null;
        }
    }
}
