/*
 * Runs the generated ServiceSoapClient against DecliningGatewayStandIn, a local listener that
 * answers every request with the fixed RecordNotFound envelope. The test calls
 * DeleteCustomerProfile once. It then checks both the SOAP body the client sent, as the listener
 * kept it, and the error result the client read from the reply.
 */
using System.ServiceModel;
using NORDABEX.Utilities.PCI.AuthorizeNet;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The Authorize.Net SOAP client and its data classes against a stand-in that answers with the
    /// gateway's "record not found" error.
    /// </summary>
    public class AuthorizeNetServiceTests
    {
        /// <summary>
        /// A SOAP 1.1 envelope, the format BasicHttpBinding uses, whose result carries resultCode
        /// Error and exactly one message.
        /// </summary>
        private const string RecordNotFound =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
            "<DeleteCustomerProfileResponse xmlns=\"https://api.authorize.net/soap/v1/\"><DeleteCustomerProfileResult>" +
            "<resultCode>Error</resultCode><messages><MessagesTypeMessage><code>E00040</code>" +
            "<text>The record cannot be found.</text></MessagesTypeMessage></messages>" +
            "</DeleteCustomerProfileResult></DeleteCustomerProfileResponse></soap:Body></soap:Envelope>";

        [Fact]
        public void DeleteCustomerProfile_SendsTheMerchantLogin_AndReadsTheErrorMessages()
        {
            // text/xml is the content type BasicHttpBinding expects on a SOAP 1.1 reply.
            using (var gateway = new DecliningGatewayStandIn("text/xml; charset=utf-8", RecordNotFound))
            {
                // The path appended to the listener's URL is not checked, because the listener
                // answers every path alike.
                var client = new ServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(gateway.Url + "soap/Service.asmx"));
                var auth = new MerchantAuthenticationType { name = "LOGIN-ID", transactionKey = "TRANS-KEY" };

                // 1234 is the customer profile ID, and the third argument is passed as null.
                DeleteCustomerProfileResponseType response = client.DeleteCustomerProfile(auth, 1234, null);
                // The assertions after Close read only what the listener and the response already
                // hold.
                client.Close();

                // LastBody is the raw request XML, so these checks match serialized element text.
                Assert.Contains("<name>LOGIN-ID</name>", gateway.LastBody);
                Assert.Contains("<transactionKey>TRANS-KEY</transactionKey>", gateway.LastBody);
                Assert.Contains("<customerProfileId>1234</customerProfileId>", gateway.LastBody);
                Assert.Equal(MessageTypeEnum.Error, response.resultCode);
                Assert.Single(response.messages);
                Assert.Equal("E00040", response.messages[0].code);
                Assert.Equal("The record cannot be found.", response.messages[0].text);
            }
        }
    }
}
