/*
 * Data contract linking a company to a voice configuration, marked for both DataContract and
 * binary serialization; these rows are what the service lists and saves per company.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared
{
	[Serializable]
	[DataContract]
	public class CompanyTwilioVoiceConfiguration : ModelBase
	{
		#region Properties

		[DataMember]
		public virtual int CompanyID { get; set; }

		[DataMember]
		public virtual String Company { get; set; }

		/// <summary>
		/// Nullable, so a company row can carry no voice configuration link.
		/// </summary>
		[DataMember]
		public virtual long? CompanyVoiceConfigurationID { get; set; }

		[DataMember]
		public virtual long? VoiceConfigurationID { get; set; }

		[DataMember]
		public virtual String VoiceConfigurationName { get; set; }

		#endregion
	}
}
