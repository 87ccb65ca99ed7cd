/*
 * Calls deleteCustomer on the USAePay SOAP client with its Url aimed at a local server that
 * answers with status 500 and a SOAP fault. It checks that the fault comes back as a SoapException
 * and that the request carried the action, the token parts and the customer number.
 */
using System.Web.Services.Protocols;
using NORDABEX.Shared.Payments.PaymentProcessing.com.usaepay.secure;
using NORDABEX.Utilities.PCI.USAePay;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The USAePay web-service client with its security token, pointed (through its Url) at a
    /// stand-in that refuses.
    /// </summary>
    public class UsaEPayServiceTests
    {
        /// <summary>
        /// The 40030 prefix of the faultstring is what the test later looks for in the exception
        /// message.
        /// </summary>
        private const string CustomerNotFoundFault =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
            "<SOAP-ENV:Body><SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode>" +
            "<faultstring>40030: Customer Not Found</faultstring></SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>";

        [Fact]
        public void DeleteCustomer_SendsTheTokenAndHash_AndSurfacesTheGatewayFault()
        {
            using (var gateway = new DecliningGatewayStandIn("text/xml; charset=utf-8", CustomerNotFoundFault, status: 500))
            {
                var token = new ueSecurityToken
                {
                    SourceKey = "SOURCE-KEY",
                    PinHash = new ueHash { Type = "md5", Seed = "SEED", HashValue = "0123abcd" }
                };
                var service = new usaepayService { Url = gateway.Url + "soap/gate/" };

                // ThrowsAny also accepts a subclass of SoapException.
                var fault = Assert.ThrowsAny<SoapException>(() => service.deleteCustomer(token, "42"));

                Assert.Contains("40030", fault.Message);
                Assert.Equal("/soap/gate/", gateway.LastPath);
                Assert.Contains("urn:ueSoapServerAction", gateway.LastSoapAction);
                Assert.Contains("deleteCustomer", gateway.LastBody);
                Assert.Contains("SOURCE-KEY", gateway.LastBody);
                Assert.Contains("0123abcd", gateway.LastBody);
                // The angle brackets make this match only an element whose whole text is 42.
                Assert.Contains(">42<", gateway.LastBody);
            }
        }
    }
}
