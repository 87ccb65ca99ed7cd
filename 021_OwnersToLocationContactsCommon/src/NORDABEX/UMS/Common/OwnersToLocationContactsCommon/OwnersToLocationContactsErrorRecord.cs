/*
 * Pairs a LocationOwner with an error message text, marked for both data contract serialization
 * and classic .NET serialization.
 */
namespace NORDABEX.UMS.Common.OwnersToLocationContactsCommon
{
    using System.Runtime.Serialization;
    using NORDABEX.UMS.Shared.Models;

    [DataContract]
    [System.Serializable]
    public class OwnersToLocationContactsErrorRecord
    {
        [DataMember]
        public LocationOwner OwnerViewRecord { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
