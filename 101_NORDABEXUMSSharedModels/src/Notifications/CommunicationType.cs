/*
 * Communication channels at 0, 1, 2, 4 and 8. These are distinct powers of two, although the type
 * has no Flags attribute. The aliases add no values, since each one equals IVR, TextSMS or
 * Printed.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Notifications
{
    [Serializable]
    [DataContract]
    public enum CommunicationType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Email = 1,
        [EnumMember]
        [Description("RoboCall")]
        IVR = 2,
        [EnumMember]
        [Description("Text/SMS")]
        TextSMS = 4,
        [EnumMember]
        [Description("Print")]
        Printed = 8,
        // The entries above under the names their callers use.
        SMS = TextSMS,
        RoboCall = IVR,
        Robocall = IVR,
        /// <summary>
        /// AMR equals IVR (2), so a value read back cannot show which of the voice names was set.
        /// </summary>
        AMR = IVR,
        MobileMessaging = TextSMS,
        PhoneCall = IVR,
        Mail = Printed,
        VoiceMessage = IVR
    }
}
