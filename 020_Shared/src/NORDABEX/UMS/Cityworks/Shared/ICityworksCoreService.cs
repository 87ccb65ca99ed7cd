/*
 * Declares the WCF contract that returns Cityworks work orders and service orders as display
 * models for an account, using a Cityworks configuration. The attributes set the contract's
 * hosting path, namespace, exception marshalling and the known types for serialization.
 */
using System.Collections.Generic;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Cityworks.Shared.Models;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ServiceModel;

namespace NORDABEX.UMS.Cityworks.Shared
{
    [ExceptionMarshallingBehavior]
    [WcfServicePath(CityworksConstants.ServicePath)]
    [ServiceContract(Namespace = CityworksConstants.Namespace)]
    [ServiceKnownType(typeof(string))]
    [ServiceKnownType(typeof(CityworksDisplayModel))]
    [ServiceKnownType(typeof(List<CityworksDisplayModel>))]
    [ServiceKnownType(typeof(CityworksConfiguration))]
    public interface ICityworksCoreService
    {
        /// <summary>
        /// Both operations take the configuration, which carries the BaseUrl and ApiToken as data
        /// members, together with the account they query for.
        /// </summary>
        [OperationContract]
        List<CityworksDisplayModel> GetWorkOrders(CityworksConfiguration configuration, Account account);

        [OperationContract]
        List<CityworksDisplayModel> GetAllServiceOrders(CityworksConfiguration configuration, Account account);
    }
}
