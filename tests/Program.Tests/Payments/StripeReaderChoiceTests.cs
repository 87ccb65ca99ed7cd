using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Settings;
using Nordabex.Ums.PaymentProviders.LormeRex.Client;
using Nordabex.Ums.PaymentProviders.LormeRex.Client.ViewModels;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The Stripe reader picker: the reader the clerk chooses is kept in the user's client settings,
    /// and the LormeRex client provider takes that reader for the card-present payment.
    /// </summary>
    public class StripeReaderChoiceTests : IDisposable
    {
        // One reply for the payment service stand-in: the account (card present, a location, a
        // non-Miura reader type) and its location's two readers.
        private const string AccountAndReaders = "{\"account_id\":\"acct_1\",\"acceptCardPresent\":true,\"readerType\":\"bbpos_wisepos_e\","
            + "\"location\":{\"id\":\"tml_1\"},\"data\":[{\"id\":\"tmr_1\",\"label\":\"Counter\"},{\"id\":\"tmr_2\",\"label\":\"Drive-up\"}]}";

        private static readonly FieldInfo ManagerField = typeof(UMSClientSettingsModule).GetField("_UMSSettingsManager", BindingFlags.Static | BindingFlags.NonPublic);

        private readonly string _applicationName = "ProgramTests-" + Guid.NewGuid().ToString("N");
        private readonly string _location = Path.Combine(Path.GetTempPath(), "ums-stripe-settings");
        private readonly object _previousManager = ManagerField.GetValue(null);
        private readonly User _previousUser = AccessManager.User;
        private readonly SettingsManager _settings;

        private string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _applicationName);

        public StripeReaderChoiceTests()
        {
            // The client's settings store as a first run leaves it (Mono can't set the folder's
            // access rules that a first run adds), in place of the one the client starts with.
            Directory.CreateDirectory(Folder);
            string hash;
            using (var sha = SHA256.Create())
            {
                hash = string.Concat(sha.ComputeHash(Encoding.Unicode.GetBytes(_location.ToUpper())).Select(b => b.ToString("X2")));
            }
            File.WriteAllText(Path.Combine(Folder, "Application Settings [" + hash + "].xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><configuration application=\"" + _applicationName + "\" location=\"" + _location + "\"><initializers /><settings /></configuration>");
            _settings = new SettingsManager { InitializeDirectoryNameOverride = _location };
            _settings.Initialize(_applicationName);
            ManagerField.SetValue(null, _settings);
            AccessManager.User = new User { UserIDNo = 7 };
        }

        public void Dispose()
        {
            AccessManager.User = _previousUser;
            ManagerField.SetValue(null, _previousManager);
            ((IDisposable)_settings).Dispose();
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }

        [Fact]
        public void ReaderChosenInThePicker_IsTheReaderOfTheCardPresentPayment()
        {
            using (var service = new DecliningGatewayStandIn("application/json", AccountAndReaders))
            {
                var parameter = new PaymentGatewayParameter
                {
                    Type = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType.CreditCard,
                    CardPresent = true,
                    Amount = 20m,
                    Settings = new GatewaySettings { HostAddress = service.Url, AccountID = "acct_1" }
                };
                var provider = new LormeRexProvider();
                var readers = new[] { new TerminalReader { id = "tmr_1" }, new TerminalReader { id = "tmr_2" } }.ToList();

                // The picker's choice, as its OK button saves it.
                Assert.True(new StripeTerminalViewModel(readers) { SelectedReader = readers[1] }.SaveSelection());

                // With two readers and the saved one among them, the provider asks no more (the
                // picker would need WPF) and sends that reader to the payment page.
                Assert.True(provider.Initialize(parameter));
                Assert.Equal("/api/accounts/acct_1/terminal/readers", service.LastPath);
                Assert.Equal("tmr_2", provider.CreateHostedFormParameter(parameter).HiddenFields["readerId"]);
            }
        }
    }
}
