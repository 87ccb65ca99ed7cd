/*
 * Carries one extract request across the service boundary. It holds the chosen fields, meter
 * sizes, manufacturers and UDCs, an installation date, the limit option, consumption flags with a
 * date range, and a street-name filter. Every property is a DataMember, so all of it is serialized
 * along with the inherited LimitOption state.
 */
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.DataExtractModule.Models
{
    [Serializable]
    [DataContract]
    public class DataExtractLimitOption : LimitOption
    {
        #region Constructor
        public DataExtractLimitOption()
            : base()
        { }
        #endregion
        #region Properties
        /// <summary>
        /// Each collection is null until a caller assigns one.
        /// </summary>
        [DataMember]
        public ModelCollection<IncludeFieldsModel> Fields { get; set; }
        [DataMember]
        public ModelCollection<MeterSize> MeterSizes { get; set; }
        [DataMember]
        public ModelCollection<Manufacturer> Manufacturers { get; set; }
        /// <summary>
        /// DateTime cannot be null, so an unset date serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime InstallationDate { get; set; }
        [DataMember]
        public DataExtractOptions Option { get; set; }
        [DataMember]
        public bool IsAverageCons { get; set; }
        [DataMember]
        public bool IsActualCons { get; set; }
        [DataMember]
        public DateTime ConsFromDate { get; set; }
        [DataMember]
        public DateTime ConsToDate { get; set; }
        [DataMember]
        public string StreetNameFilter { get; set; }
        [DataMember]
        public ModelCollection<IncludeUDCsModel> UDCs { get; set; }

        #endregion
    }
}
