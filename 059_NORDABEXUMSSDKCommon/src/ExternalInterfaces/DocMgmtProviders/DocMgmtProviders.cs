/*
 * Defines a document management provider record, the client-side hooks that configure it and
 * render it as a WinForms control, and a WCF service that lists, saves and fetches providers per
 * company.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common.Models.Providers;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders
{
    public interface IDocMgmtProvider
    {
        int DocMgmtProviderID { get; set; }

        string ProviderName { get; set; }

        bool IsActive { get; set; }

        string ClientModuleType { get; set; }

        string ServerModuleType { get; set; }

        int? CompanyId { get; set; }

        string ProviderConfiguration { get; set; }

        bool IsManagedExternally { get; set; }

        byte[] RowVersion { get; set; }
    }

    public interface IDocMgmtProviderClient
    {
        /// <summary>
        /// These members are set-only, so they can't be read back through this interface.
        /// </summary>
        IWin32Window ClientParent { set; }

        bool ProviderChanged { get; }

        bool ReplacesUmsDocumentInterface { get; }

        int? CustomerId { set; }

        void ConfigureProvider<T>(T provider) where T : IDocMgmtProvider;

        /// <summary>
        /// Besides the provider, takes a handler for DocMgmtProviderEventArgs events and a callback
        /// that is handed a DocMgmtProviderCredential.
        /// </summary>
        Control GetControlToRender<T>(T provider, EventHandler<DocMgmtProviderEventArgs> dataEvent,
            Action<DocMgmtProviderCredential> credCallback) where T : IDocMgmtProvider;
    }

    /// <summary>
    /// The operations pass IDocMgmtProvider, an interface. DocMgmtProvider is listed as a known
    /// type so WCF can serialize the concrete class behind it.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("docmgmtservice")]
    [ServiceKnownType(typeof(DocMgmtProvider))]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IDocMgmtService
    {
        [OperationContract]
        ModelCollection<IDocMgmtProvider> GetDocMgmtProviders(int companyid);

        [OperationContract]
        void SaveDocMgmtProvider(IDocMgmtProvider provider, int userAltered);

        [OperationContract]
        IDocMgmtProvider GetCompanyDocMgmtProvider(int companyid);
    }
}
