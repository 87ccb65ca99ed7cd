using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Nordabex.Ums.Adp.Client;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Licensing;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UiFramework
{
    public class TaxLicenceTests
    {
        // The Adp add-in activates only under the tax interface licence, which the client reads from the
        // server's licence answer with the others; without the server nothing is licensed, and the licence
        // server's refusal is what the add-in then sees. Either way it adds no menu.
        [Fact]
        public void AdpReadsTheTaxLicenceFromTheServersAnswerAndAddsNoMenuWhenRefused()
        {
            var refused = new LicenseResult { ApplicationName = "External Tax Calculation", IsLicensed = false };
            var host = new InterfaceManager();
            try
            {
                using (new ModuleRule.Server())
                {
                    Assert.Throws<NotSupportedException>(() => LicensingManager.Instance.RefreshLicenses());
                    new AdpClientAddIn().OnActivated((IInterfaceManager)host.GetTransparentProxy());
                }
                using (new ModuleRule.Server(("GetAllLicenses", new LicenseModules { TaxInterfaceLicense = refused }), ("GetUMSServerVersion", null)))
                {
                    LicensingManager.Instance.RefreshLicenses();
                    Assert.Same(refused, LicensingManager.Instance.TaxInterface);
                    new AdpClientAddIn().OnActivated((IInterfaceManager)host.GetTransparentProxy());
                }
                Assert.Empty(host.Calls);
            }
            finally
            {
                using (new ModuleRule.Server(("GetAllLicenses", new LicenseModules()), ("GetUMSServerVersion", null)))
                    LicensingManager.Instance.RefreshLicenses();
            }
        }

        /// <summary>Stands where the main window's add-in interface manager stands: notes each call.</summary>
        private sealed class InterfaceManager : RealProxy
        {
            public readonly List<string> Calls = new List<string>();

            public InterfaceManager() : base(typeof(IInterfaceManager)) { }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                Calls.Add(call.MethodName);
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
