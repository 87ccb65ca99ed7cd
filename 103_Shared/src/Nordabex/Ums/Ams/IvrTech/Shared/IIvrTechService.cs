/*
 * WCF contract for reading and saving the IvrTech configuration list, exposed under the path given
 * by IvrTechUtils.ServicePath, with exceptions marshalled by the shared behavior attribute.
 */
using NORDABEX.UMS.Shared.Models;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace Nordabex.Ums.Ams.IvrTech.Shared
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath(IvrTechUtils.ServicePath)]
    public interface IIvrTechService
    {
        [OperationContract]
        ModelCollection<IvrTechConfiguration> GetConfiguration();

        [OperationContract]
        void SaveConfiguration(ModelCollection<IvrTechConfiguration> configs, int userAltered, byte[] rowVersion);
    }
}
