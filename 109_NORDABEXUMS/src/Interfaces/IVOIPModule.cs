using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ServiceModel;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Operation used to provide business logic associated with
    /// the VOIP module
    /// </summary>
    [ExceptionMarshallingBehavior]
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("voipmodule")]
    public interface IVOIPModule
    {
        /// <summary>
        /// Attempts to verify the customer based on the SSN/BD/ACCT.
        /// </summary>
        /// <param name="verificationType">The customer verification type.</param>
        /// <param name="account">A populated account object to use for the verification process.</param>
        /// <returns>A collection of CustomerVerification objects that are populated with the result of the verification.</returns>
        [OperationContract]
        ModelCollection<CustomerVerification> GetCustomerVerification(
            CustomerVerificationType verificationType, Account account);

        /// <summary>
        /// Attempts to log the specified call in the UMS Database.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        /// <param name="customer">The customer object to use for the log.</param>
        /// <param name="location">The location object to use for the log.</param>
        /// <param name="noteText">The call note text.</param>
        /// <param name="noteSubject">The call note subject.</param>
        /// <param name="phoneNumber">The phone number the call was recorded from.</param>
        /// <param name="lineExtension">The line on which the call was recorded from.</param>
        /// <param name="userAltered">The user that is recording the call.</param>
        [OperationContract]
        void CreateCallNote(int companyID, Customer customer, Location location, string noteText, string noteSubject,
            string phoneNumber, string lineExtension, User userAltered);

        /// <summary>
        /// Gets one company's phone configuration; GetAllPhoneConfigurations returns every
        /// company's.
        /// </summary>
        [OperationContract]
        VOIPConfiguration GetPhoneConfiguration(int companyID);

        [OperationContract]
        ModelCollection<VOIPConfiguration> GetAllPhoneConfigurations();

        /// <summary>
        /// Saves the whole collection in one call.
        /// </summary>
        [OperationContract]
        void SavePhoneConfigurations(ModelCollection<VOIPConfiguration> phoneConfigurations);
        /// <summary>
        /// Tells the client whether it may set up call recording on its own side.
        /// </summary>
        [OperationContract]
        bool GetSupportsClientSideCallRecorderConfiguration();
    }
}
