/*
 * The base shape of a work order provider configuration: provider ID and name, configuration text
 * and name, its own ID, an active flag and a row version. No serialization attributes are applied.
 */
using System;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    public class ServiceOrderInterfaceConfigurationBase:ModelBase
    {
        public int WorkOrderProviderID { get; set; }

        public String WorkOrderProvider { get; set; }

        public String ProviderConfiguration { get; set; }

        public String ConfigurationName { get; set; }

        public int ServiceOrderProviderConfigurationID { get; set; }

        public bool IsActive { get; set; }

        public byte[] ConfigurationRowVersion { get; set; }
    }
}
