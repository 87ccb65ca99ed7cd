/*
 * WCF contract for reading, saving and deleting EsriConfiguration records by company, served under
 * EsriConstants.ServicePath.
 */
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.Esri.Shared
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [Nordabex.Ums.Wcf.Infrastructure.Shared.WcfServicePath(EsriConstants.ServicePath)]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface IEsriService
    {
        #region Methods

        [OperationContract]
        EsriConfiguration GetConfiguration(int companyId, int esriConfigurationId = 0);

        [OperationContract]
        void SaveConfiguration(EsriConfiguration config, int companyId, int userAltered, byte[] rowVersion);

        /// <summary>
        /// Unlike save, delete takes only the altering user's ID, with no company ID or row
        /// version.
        /// </summary>
        [OperationContract]
        void DeleteConfiguration(EsriConfiguration config, int userAltered);

        #endregion
    }
}
