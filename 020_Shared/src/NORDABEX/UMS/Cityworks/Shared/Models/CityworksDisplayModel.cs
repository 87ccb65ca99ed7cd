/*
 * Defines the data-contract model that displays one Cityworks work order or service request, along
 * with internal enums used for priority labels and for JSON property renaming. Assigning Type or
 * Priority also fills the matching description property, so each description follows the last
 * value assigned.
 */
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.ServiceOrders;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Cityworks.Shared.Models
{
    internal enum CityworksPriority
    {
        High = 1,

        [Description("Medium High")]
        MediumHigh = 2,

        Medium = 3,

        [Description("Medium Low")]
        MediumLow = 4,

        Low = 5,
    }

    /// <summary>
    /// CityworksModelContractResolver uses the member names of this enum and WorkOrderProperty, not
    /// their numeric values, as JSON property names for Id and Address.
    /// </summary>
    internal enum ServiceRequestProperty
    {
        RequestId = 0,
        ProbAddress = 1
    }

    internal enum WorkOrderProperty
    {
        WorkOrderId = 0,
        WOAddress = 1
    }

    [DataContract]
    [Serializable]
    public class CityworksDisplayModel : IDataErrorInfo, INotifyPropertyChanged
    {
        [DataMember]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public ServiceOrderType Type
        {
            get => _entityType;
            set
            {
                _entityType = value;
                // The field initializer sets _entityType without going through this setter, so
                // TypeDescription stays unset until Type is assigned.
                TypeDescription = DescriptiveEnum<ServiceOrderType>.Entries[_entityType];
            }
        }

        [DataMember]
        [JsonIgnore]
        public string TypeDescription { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Description { get; set; }
        
        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Priority
        {
            get => _priority;
            set
            {
                // Only a whole number that names a CityworksPriority is accepted. For example, "2"
                // is kept, and the description becomes the DescriptiveEnum entry for MediumHigh.
                // Values such as "7", "abc" or null clear both properties to empty.
                if (!string.IsNullOrWhiteSpace(value) && int.TryParse(value, out var toParse)
                    && Enum.IsDefined(typeof(CityworksPriority), toParse))
                {
                    _priority = value;
                    PriorityDescription = DescriptiveEnum<CityworksPriority>.Entries[(CityworksPriority)toParse];
                }
                else
                {
                    _priority = PriorityDescription = string.Empty;
                }
            }
        }

        [DataMember]
        [JsonIgnore]
        public string PriorityDescription { get; set; }

        [DataMember]
        public string InitiatedBy { get; set; }

        [DataMember]
        public DateTime DateSubmitTo { get; set; }

        /// <summary>
        /// Error and the indexer always return empty, so data-binding validation never reports a
        /// problem.
        /// </summary>
        [JsonIgnore]
        public string Error => string.Empty;

        [JsonIgnore]
        public string this[string columnName] => string.Empty;


        private ServiceOrderType _entityType = ServiceOrderType.WorkOrder;
        private string _priority;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
