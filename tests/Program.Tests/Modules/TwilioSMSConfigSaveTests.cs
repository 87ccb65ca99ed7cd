/*
 * Checks that pressing OK on the Twilio SMS setup screen, when the save call fails, shows the
 * failure and leaves the screen open. The controller is built over a presenter that counts
 * unloads. It is initialized while ModuleRule.Server answers the two list calls with one company
 * assignment, and that assignment is then edited. DoOk runs while Unreachable replaces the WCF
 * factory instance, so every service call throws CommunicationException. The test then reads the
 * shown messages and the unload count.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Controllers;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Shared.Models;
using Program.Tests.ClientCommon;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The Twilio SMS setup screen's OK: company assignments are saved before the screen closes.
    /// </summary>
    public class TwilioSMSConfigSaveTests
    {
        [Fact]
        public void OK_whose_save_fails_shows_the_error_and_keeps_the_screen_open()
        {
            var presenter = new Presenter();
            var messages = new ModuleRule.Messages();
            var controller = new TwilioSMSConfigController(new ModuleRule.View { Presenter = presenter }, messages, new PersistControllerTests.NamingErrorService());
            using (new ModuleRule.Server(("ListConfigurations", new ModelCollection<TwilioSMSConfiguration>()),
                ("ListCompanyConfigurations", new ModelCollection<CompanyTwilioSMSConfiguration> { new CompanyTwilioSMSConfiguration { CompanyID = 1, Company = "Water" } })))
                controller.Initialize();
            // Single() also checks that initialization loaded exactly the one company assignment
            // served above, and throws otherwise.
            controller.ViewModel.CompanyConfigurations.Single().SMSConfigurationID = 4;

            // Unreachable is disposed right after DoOk, so only OK runs against the failing
            // factory, and the saved instance is put back even if DoOk throws.
            using (new Unreachable())
                ModuleRule.Run(controller, "DoOk");

            // The exception's message reaches the messages list unchanged, and it is the only
            // message shown.
            Assert.Equal(new[] { "no server" }, messages.Shown);
            // Zero means UnloadPresenter was never called, so the screen was not closed.
            Assert.Equal(0, presenter.Unloads);
        }

        /// <summary>Every call fails as with the server down.</summary>
        private sealed class Unreachable : IWcfFactoryController, IDisposable
        {
            /// <summary>
            /// GetField returns null if the private static field is renamed, and the first
            /// Unreachable would then fail on Instance.GetValue.
            /// </summary>
            private static readonly FieldInfo Instance = typeof(WcfFactoryController).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            /// <summary>
            /// The field initializer reads the current instance before the constructor swaps in
            /// this object, so Dispose can put the old one back.
            /// </summary>
            private readonly object saved = Instance.GetValue(null);

            public Unreachable() => Instance.SetValue(null, this);

            /// <summary>
            /// Both Invoke overloads throw the same exception whatever the call, so no service call
            /// reaches a server.
            /// </summary>
            public void Invoke<T>(Action<T> action) => throw new CommunicationException("no server");

            public TResult Invoke<T, TResult>(Func<T, TResult> func) => throw new CommunicationException("no server");

            public void Dispose() => Instance.SetValue(null, saved);
        }

        private sealed class Presenter : NORDABEX.UMS.FWK.UI.Views.IUmsViewPresenter
        {
            /// <summary>
            /// Counts UnloadPresenter calls; the test expects none.
            /// </summary>
            public int Unloads;
            /// <summary>
            /// These events discard their handlers, so nothing subscribed to them is ever raised.
            /// </summary>
            public event EventHandler<System.ComponentModel.CancelEventArgs> PresenterUnloading { add { } remove { } }
            public event EventHandler<System.ComponentModel.CancelEventArgs> RequestRefresh { add { } remove { } }
            public void UnloadPresenter(bool? result) => Unloads++;
            public string Text { get; set; }
        }
    }
}
