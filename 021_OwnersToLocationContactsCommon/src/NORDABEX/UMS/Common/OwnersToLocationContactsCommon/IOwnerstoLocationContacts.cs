/*
 * Declares the WCF service contract through which a client fetches location owners and then
 * submits a chosen set to be copied into location contacts, receiving a Guid back; it also
 * inherits the members of IProcessBase.
 */
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.ServiceModel;

namespace NORDABEX.UMS.Common.OwnersToLocationContactsCommon
{
    /// <summary>
    /// Both collection types, including the error-record one, are registered as known types with
    /// the contract's serializer.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ServiceKnownType(typeof(ModelCollection<LocationOwner>))]
    [ServiceKnownType(typeof(ModelCollection<OwnersToLocationContactsErrorRecord>))]
    [WcfServicePath(OwnersToLocationContactsConstants.EndPointSite)]
    [ExceptionMarshallingBehavior]
    public interface IOwnerstoLocationContacts : IProcessBase
    {
        [OperationContract]
        ModelCollection<LocationOwner> GetLocationOwners();

        [OperationContract]
        Guid CopyOwnersToLocationContacts(ModelCollection<LocationOwner> ownersToCopy, int contactTypeID, int userAlteredID);
    }
}
