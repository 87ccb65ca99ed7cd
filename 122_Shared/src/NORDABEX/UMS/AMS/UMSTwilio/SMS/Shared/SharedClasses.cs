/*
 * Shared WCF contract for the Twilio SMS provider: two serializable data models and the service
 * interface they travel through. TwilioSMSConfiguration holds a named configuration whose body is
 * a single string. CompanyTwilioSMSConfiguration links a company to one of those configurations by
 * SMSConfigurationID. The interface takes its service path from TwilioSMSUtils. Its operations
 * split into model calls that return or save data directly and background calls that return only a
 * Guid.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Reflection.Emit;
using NORDABEX.UMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.Shared.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;


namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared
{
    public static class TwilioSMSUtils
    {
        /// <summary>
        /// Both constants hold the same text. ServicePath feeds the WcfServicePath attribute on
        /// ITwilioSMSService, so changing it changes the path the contract declares.
        /// </summary>
        public const string ProviderName = "TwilioSMS";
        public const string ServicePath = "TwilioSMS";
    }

    [DataContract]
    [Serializable]
    public class TwilioSMSConfiguration: ModelBase
    {
        [DataMember]
        public virtual long SMSConfigurationID { get; set; }

        [DataMember]
        public virtual string SMSConfigurationName { get; set; }

        [DataMember]
        public virtual string SMSConfiguration { get; set; }
    }

    [DataContract]
    [Serializable]
    public class CompanyTwilioSMSConfiguration : ModelBase
    {
        [DataMember]
        public virtual int CompanyID { get; set; }

        [DataMember]
        public virtual string Company { get; set; }

        /// <summary>
        /// Unlike CompanyID, both of these IDs are nullable, so a company entry can exist with no
        /// configuration linked.
        /// </summary>
        [DataMember]
        public virtual long? CompanySMSConfigurationID { get; set; }

        [DataMember]
        public virtual long? SMSConfigurationID { get; set; }

        [DataMember]
        public virtual string SMSConfigurationName { get; set; }
    }

    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath(TwilioSMSUtils.ServicePath)]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    public interface ITwilioSMSService
    {
        #region Model Services

        [OperationContract]
        ModelCollection<TwilioSMSConfiguration> ListConfigurations();

        [OperationContract]
        void SaveConfiguration(long smsConfigurationID, string smsConfigurationName, string smsConfiguration, int userAltered, byte[] rowVersion);

        [OperationContract]
        void DeleteConfiguration(long smsConfigurationID, byte[] rowVersion);

        [OperationContract]
        ModelCollection<CompanyTwilioSMSConfiguration> ListCompanyConfigurations();

        /// <summary>
        /// Saves the whole collection in one call, together with the ID of the user making the
        /// change, as SaveConfiguration does for a single configuration.
        /// </summary>
        [OperationContract]
        void SaveCompanyConfigurations(ModelCollection<CompanyTwilioSMSConfiguration> companyConfigurations, int userAltered);

        [OperationContract]
        DataSet GetMessagingReportData(int companyID, DateTime fromDate, DateTime toDate);
        #endregion

        #region Background Operations

        /// <summary>
        /// The background operations below return a Guid rather than the data they work on.
        /// </summary>
        [OperationContract]
        Guid Subscribe(TwilioSubscribeModel subs);

        #region Phone Lookups
        [OperationContract]
        Guid LookupMobilePhoneNumbersAsync(int companyID, TwilioPhoneLookupList phoneList);
        #endregion

        /// <summary>
        /// Input arrives as one raw XML string; the contract puts no schema on it.
        /// </summary>
        [OperationContract]
        Guid GetCustomersForTwilioImportAsync(string xml);
    }

    #endregion

}
