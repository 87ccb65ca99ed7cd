using System;
using System.ServiceModel;
using System.Reflection;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel.Composition.Hosting;
using NLog;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;


namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces {
    /// <summary>
    /// Marker attributes, applied at assembly level, that carry no data. The client and service
    /// variants derive from the base so that a query for the base attribute also finds assemblies
    /// marked with either one.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, Inherited=true)]
    public class ExternalInterfaceAssemblyAttribute : System.Attribute {

        public ExternalInterfaceAssemblyAttribute() {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Assembly, Inherited=true)]
    public class ExternalInterfaceClientAssemblyAttribute : ExternalInterfaceAssemblyAttribute {

        public ExternalInterfaceClientAssemblyAttribute() {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Assembly, Inherited=true)]
    public class ExternalInterfaceServiceAssemblyAttribute : ExternalInterfaceAssemblyAttribute {

        public ExternalInterfaceServiceAssemblyAttribute() {
        }
    }

    /// <summary>
    /// Specifies an Export Contract of External Interface Provider(s).
    /// Use on a derived class of an IExternalInterfaceProvider.
    /// The ExportContractType is one of the IExternalInterfaceXXXXXProviders.
    /// One or more External Interface Providers can export a given contract to specific Provider Name(s) (Environment and/or Client actually).
    /// The Attributes Usage is restricted to classes as they are intended to be exports of a one or more External Interface Providers.
    /// </summary>
    [global::System.ComponentModel.Composition.MetadataAttribute()]
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ExternalInterfaceProviderExportAttribute : System.ComponentModel.Composition.ExportAttribute, IExternalInterfaceProviderExportMetadata {

        /// <value>Returns an array of External Provider Names is returned.</value>
        public string[] ProviderNames { get; private set; }

        /// <summary>
        /// Specify the External Interface Contract that is exported and the Provider(s) that will export it.
        /// </summary>
        /// <param name="contractType">Specifies the External Interface Provider service that is exported.
        /// Must not be null. Must be an IExternalInterfaceXXXXXProviders, such as IExternalInterfaceTaxProviders.</param>
        /// <param name="providerNames">An array of provider name strings that identify the Interface Providers that will export the contract.</param>
        public ExternalInterfaceProviderExportAttribute(Type contractType, params string[] providerNames)
            : base(contractType)
        {
            // The params array is stored as passed. With no names it is an empty array, but an
            // explicit null argument stays null.
            ProviderNames = providerNames;
        }
    }
}
