/*
 * WCF contract for managing voice configurations and which company uses each; its path comes from
 * TwilioVoiceUtils.ServicePath. Callers list the configurations, save or delete one by ID, then
 * list company assignments and save them back in bulk.
 */
using System;
using System.ServiceModel;

using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared
{
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath(TwilioVoiceUtils.ServicePath)]
	[ExceptionMarshallingBehavior]
	public interface ITwilioVoiceService
	{
		// Gets all available Twilio Voice configurations
		[OperationContract]
		ModelCollection<TwilioVoiceConfiguration> GetConfiguration();

		[OperationContract]
		void SaveConfiguration(long voiceConfigurationID, String voiceConfigurationName,
			String voiceConfiguration, int userAltered, byte[] rowVersion);

		[OperationContract]
		void DeleteConfiguration(long voiceConfigurationID, byte[] rowVersion);

		[OperationContract]
		ModelCollection<CompanyTwilioVoiceConfiguration> ListCompanyConfigurations();

		/// <summary>
		/// The whole collection goes in one call, with a single userAltered value for every entry.
		/// </summary>
		[OperationContract]
		void SaveCompanyConfigurations(ModelCollection<CompanyTwilioVoiceConfiguration> companyConfigurations,
			int userAltered);
	}
}
