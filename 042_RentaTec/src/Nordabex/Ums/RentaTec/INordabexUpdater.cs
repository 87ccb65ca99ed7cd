/*
 * WCF service contract through which a client checks an updater service's liveness and version and
 * starts, resumes or cancels an update, with status returned as UpdateStatus.
 */
namespace Nordabex.Ums.RentaTec
{
    using System;
    using System.ServiceModel;

    [ServiceContract]
    [ServiceKnownType(typeof(UpdateStatus))]
    public interface INordabexUpdater
    {
        [OperationContract]
        bool Alive();

        [OperationContract]
        bool IsUpdateInProgress();

        [OperationContract]
        Version AvailableVersion();

        [OperationContract]
        UpdateStatus CheckUpdateAvailability(Guid applicationId, Version installedVersion, Uri updateUri);

        [OperationContract]
        UpdateStatus DoUpdate(Guid applicationId, Version installedVersion, Uri updateUri);

        /// <summary>
        /// Resume and Cancel take no application id, version or URI, so they can only act on state
        /// the service itself keeps.
        /// </summary>
        [OperationContract]
        UpdateStatus Resume();

        [OperationContract]
        UpdateStatus Cancel();
    }
}
