/*
 * Declares the MEF export attribute that marks a class as a WCF service implementation, exported
 * under the IWcfService contract. Because it is a metadata attribute, its public properties travel
 * as export metadata, and ServicesController reads them through IWcfServiceMetadata to pick the
 * contract, path and address overrides.
 */
using System;
using System.ComponentModel.Composition;
using System.ServiceModel;
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.Common.WcfServices.Interfaces;

namespace NORDABEX.UMS.Server.Services.Common
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class WcfServiceExportAttribute : ExportAttribute
    {
        public Type ServiceContractType { get; private set; }
        public string BasePath { get; private set; }
        public string OverrideBaseAddress { get; set; }
        public UInt16 OverridePort { get; set; }
        public ServiceBindingType OverrideBindingType { get; set; }

        /// <summary>
        /// Both checks run before any assignment, so a bad argument leaves no half-built attribute.
        /// The override defaults (null address, port 0, binding None) each mean "use the
        /// controller's start parameters".
        /// </summary>
        public WcfServiceExportAttribute(Type ServiceContractType, string BasePath) : base(typeof(IWcfService))
        {
            this.EnsureContractType(ServiceContractType);
            this.EnsureBasePath(BasePath);
            
            this.ServiceContractType = ServiceContractType;
            this.BasePath = BasePath;
            this.OverrideBaseAddress = null;
            this.OverridePort = 0;
            this.OverrideBindingType = ServiceBindingType.None;
        }

        private void EnsureContractType(Type ContractType)
        {
            if (ContractType == null)
                throw new ArgumentNullException("ContractType");
            else if (Attribute.IsDefined(ContractType, typeof(ServiceContractAttribute)) == false)
                throw new ArgumentException(String.Format("ContractType '{0}' is not a service contract.", ContractType.Name), "ContractType");
        }

        private void EnsureBasePath(string BasePath)
        {
            // An empty string is rejected too and is reported as ArgumentNullException, so every
            // export has a non-empty path to detect duplicates on.
            if (String.IsNullOrEmpty(BasePath))
                throw new ArgumentNullException("BasePath");
        }
    }
}
