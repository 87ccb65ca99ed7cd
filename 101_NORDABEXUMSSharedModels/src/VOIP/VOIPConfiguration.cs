/*
 * Serializable VOIP settings for one Company: start and verify page scripts, whether an
 * end-customer note is required, the verification type, and whether the wizard starts when a call
 * is offered.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.VOIP
{
    [Serializable]
    [DataContract]
    public class VOIPConfiguration : ModelBase
    {
/*<remarks>Company this VOIP Setting is associated with</remarks>*/
        [DataMember] public Company Company { get; set; }
        [DataMember] public bool IsEndCustomerNoteRequired { get; set; }
        [DataMember] public String StartPageScript { get; set; }
        [DataMember] public String VerifyPageScript { get; set; }
        [DataMember] public CustomerVerificationType VerificationType { get; set; }
        [DataMember] public bool StartWizardOnCallOffered { get; set; }
    }
}
