/*
 * A flat row linking a company to a work order provider configuration. It holds the IDs and names
 * of both, active and externally managed flags, configuration text and name, and separate row
 * versions for the association and the configuration. It has no serialization attributes.
 */
using System;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    public class CompanyServiceOrderInterfaceConfigurationAssociation:ModelBase
    {
        public int CompanyID { get; set; }
        
        public String Company { get; set; }

        public int WorkOrderProviderID { get; set; }

        public String WorkOrderProvider { get; set; }

        public bool IsActive { get; set; }

        public bool IsManagedExternally { get; set; }

        public String ProviderConfiguration { get; set; }

        public String ConfigurationName { get; set; }

        public int ServiceOrderProviderConfigurationID { get; set; }

        public byte[] AssociationRowVersion { get; set; }

        public byte[] ConfigurationRowVersion { get; set; }
    }
}
