/*
 * Shared names; ServicePath feeds the contract's WcfServicePath attribute.
 */
using System;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared
{
	public static class TwilioVoiceUtils
	{
		public const String ProviderName = "TwilioVoice";
		public const String ServicePath = "TwilioVoice";
	}
}
