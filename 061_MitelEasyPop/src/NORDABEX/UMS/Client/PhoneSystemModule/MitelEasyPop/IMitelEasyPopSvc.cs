/*
 * Declares the REST contract: an HTTP GET to launch/{phonenumber}?name={name} under the host's
 * base address maps to Get.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace NORDABEX.UMS.Client.PhoneSystemModule.MitelEasyPop
{
    [ServiceContractAttribute(Namespace ="http://schemas.umsnet.example/easypop/api")]

    public interface IMitelEasyPopSvc
    {
        [OperationContract]
        [WebGet(UriTemplate = @"launch/{phonenumber}?name={name}")]
        void Get(string phonenumber, string name);
    }
}
