/*
 * Gathers fixed Twilio values: machine detection defaults, provider and service names, and
 * fallbacks for chunk size and SMS client timeout.
 */
using System;
using System.Runtime.CompilerServices;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.AMS.UMSTwilio.Shared
{
    public static class TwilioUtils
    {
        /// <summary>
        /// These defaults are properties read at run time. The const members below are copied into
        /// calling assemblies at compile time, so those assemblies must be rebuilt when the
        /// constants change.
        /// </summary>
        public static String MachineDetectionDefault { get { return "DetectMessageEnd"; } }
        public static Int32 MachineDetectionTimeoutDefault { get { return 30; } }
        public static Int32 MachineDetectionSpeechThresholdDefault { get { return 2400; } }
        public static Int32 MachineDetectionSpeechEndThresholdDefault { get { return 1200; } }
        public static Int32 MachineDetectionSilenceTimeoutDefault { get { return 5000; } }

        public const String ProviderName = "Twilio";

        public const String ServicePath = "Twilio";

        public const Int32 LookupAndSubscribeChunkSizeFallback = 50;

        public const Int32 SmsClientTimeoutFallback = 100000;
    }
}
