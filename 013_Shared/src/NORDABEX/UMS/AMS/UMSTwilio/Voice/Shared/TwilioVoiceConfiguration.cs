/*
 * Data contract for one named voice configuration, whose settings travel as a single string in
 * VoiceConfiguration.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared
{
	[Serializable]
	[DataContract]
	public class TwilioVoiceConfiguration : ModelBase
	{
		#region Properties

		/// <summary>
		/// Not nullable here, unlike the company link's nullable ID.
		/// </summary>
		[DataMember]
		public virtual long VoiceConfigurationID { get; set; }

		[DataMember]
		public virtual String VoiceConfigurationName { get; set; }

		[DataMember]
		public virtual String VoiceConfiguration { get; set; }

		#endregion
	}
}
