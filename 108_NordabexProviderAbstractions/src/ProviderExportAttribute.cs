using System;
using System.ComponentModel.Composition;

namespace Nordabex.Provider.Abstractions
{
    /// <summary>
    /// Identifies the exportable class and the providers it supports.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ProviderExportAttribute : ExportAttribute, IProviderExportMetadata
    {
        /// <summary>
        /// Gets the providers supported by the class.
        /// </summary>
        public string[] Providers { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ProviderExportAttribute class.
        /// </summary>
        /// <param name="contractType">The class that implements the type being exported.</param>
        /// <param name="providers">The unique names of the provider.</param>
        public ProviderExportAttribute(Type contractType, params string[] providers)
            : base(contractType)
        {
            // The array is stored as given, so with no names it is empty rather than null. MEF
            // reads this property through the metadata attribute and passes it to ProviderMetadata
            // under the key "Providers".
            this.Providers = providers;
        }
    }
}
