/*
 * Pairs one communication activity with one communication type and an IsChecked flag, serialized
 * as a data contract with no logic.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class ContactTypeDefaultCommPref : ModelBase
    {
        [DataMember]
        public CommunicationPreferenceActivity CommunicationPreferenceActivity { get; set; }

        [DataMember]
        public CommunicationPreferenceType CommunicationPreferenceType { get; set; }

        [DataMember]
        public bool IsChecked { get; set; }
    }
}
