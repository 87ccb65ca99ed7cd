/*
 * Defines an AMR direct provider that answers every meter request with a success message, and a
 * console entry point that asks MeterReadingProviderManager for the provider registered under
 * NeptuneNSight. The export attribute on the class names that same provider, and the assembly
 * attribute marks where such providers live. Main prints one line per response, or returns 1 when
 * the manager gives no provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.MeterReadingProvider;
using NORDABEX.UMS.Shared.Models.Inventory;

// Marks this assembly as one that holds external interface providers for the server.
[assembly: ExternalInterfaceServiceAssembly]

namespace ServerProviderExample
{
    /// <summary>
    /// An AMR direct provider, exported under the SDK's contract for the provider name the server asks for.
    /// </summary>
    [ExternalInterfaceProviderExport(typeof(IAmrDirectProvider), nameof(AmrDirectProvider.NeptuneNSight))]
    public class ExampleAmrDirectProvider : IAmrDirectProvider
    {
        public IEnumerable<AmrDirectResponse> GetReadings(int companyID, IEnumerable<AmrDirectRequest> requests)
        {
            // ToList builds every response at once, one per request and in request order. For
            // company 7 and meter M-100 the message is "company 7: meter M-100 read".
            return requests.Select(r => new AmrDirectResponse
            {
                Request = r,
                Succeeded = true,
                Message = string.Format("company {0}: meter {1} read", companyID, r.MeterSerialNumber)
            }).ToList();
        }

        public void SaveConfig(int companyID, string configuration, int userAltered, byte[] rowVersion)
        {
        }

        public AmrDirectConfiguration ReadConfig(int companyID)
        {
            return null;
        }
    }

    public static class Program
    {
        public static int Main()
        {
            IAmrDirectProvider provider = MeterReadingProviderManager.Get(AmrDirectProvider.NeptuneNSight);
            if (provider == null)
            {
                Console.WriteLine("No provider exported for {0}.", AmrDirectProvider.NeptuneNSight);
                // A non-zero exit code tells the caller that no provider was found for the name.
                return 1;
            }

            var requests = new[] { new AmrDirectRequest { MeterSerialNumber = "M-100" }, new AmrDirectRequest { MeterSerialNumber = "M-200" } };
            // Both requests go out under company ID 7, so the first line printed reads "ok company
            // 7: meter M-100 read".
            foreach (AmrDirectResponse response in provider.GetReadings(7, requests))
                Console.WriteLine("{0} {1}", response.Succeeded ? "ok" : "failed", response.Message);
            return 0;
        }
    }
}
