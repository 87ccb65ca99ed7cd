/*
 * Starts the UMS client. It sets up settings, WinForms rendering, number formats and the WPF
 * language, then shows the splash screen. Only if that dialog succeeds does it run the main MDI
 * window inside a UmsApplicationContext. The splash view model hands over add-ins and init modules
 * through events, and they are kept in static fields along with the menu it built. When the main
 * window loads, the add-ins are activated and the menu is passed in once; when it closes, add-ins
 * and then init modules are deactivated and the fields are cleared. Global handlers publish
 * unhandled UI exceptions and log the user out on exit.
 */
using System;
using System.Linq;
using System.Threading;
using System.Text;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using System.Globalization;
using NORDABEX.UMS.Client.Utils;
using System.Windows.Forms;
using NLog;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Commands;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.FWK.UI;
using System.Windows;
using System.Windows.Markup;
using NORDABEX.UMS.SDK.Common.Interfaces;
using System.Collections.Generic;
using NORDABEX.UMS.SDK.Common.Utils.Taskbar;
using NORDABEX.UMS.SDK.Common.Utils;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace NORDABEX.UMS.Client.Forms
{
    public class UMSMain
    {
        #region Private Fields

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        /// Menu produced by the splash screen; set only when the dialog succeeds, and cleared once
        /// it has been handed to the main form on load.
        /// </summary>
        private static UmsMenu StartupUmsMenu;
        /// <summary>
        /// Filled as arrays by the splash view model's events and set back to null when the main
        /// window closes.
        /// </summary>
        private static IEnumerable<IInitModule> InitModules;
        private static IEnumerable<IUMSClientAddin> Addins;
        #endregion

        #region Props

        /// <summary>
        /// Null before the splash screen reports add-ins and again after the main window closes;
        /// otherwise a new array of each add-in's display name.
        /// </summary>
        public static IEnumerable<string> AddinDisplayNames => Addins?.Select(o => o.DisplayName).ToArray();

        #endregion

        #region Main

        /// <summary>
        /// WinForms and the WPF splash window both need a single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        private static void Main(params string[] args)
        {
            logger.Info("UMS Client starting with args: {@args}", args);
            TaskbarUtils.AllowTaskbarWindowMessagesThroughUIPI();
            
            #region Settings

            // Settings are initialized and made the default before any later startup code can read
            // them.
            UMSClientSettingsModule.Initialize(true);
            UMSClientSettingsModule.SetAsDefault();

            #endregion
            // Both calls must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws once any window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Setup number formats to avoid misrepresentation
            var CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            // The culture is cloned because the thread's current culture may be read-only. On the
            // writable copy, the "N" format shows five decimals, so 1.5 prints as 1.50000, while
            // "C" shows two.
            CurrentCulture.NumberFormat.NumberDecimalDigits = 5;
            CurrentCulture.NumberFormat.CurrencyDecimalDigits = 2;
            // Assigned back so later formatting on this thread uses the adjusted copy. The same
            // culture's IETF tag then becomes the default Language of WPF elements, and that
            // override can be made only once per type.
            Thread.CurrentThread.CurrentCulture = CurrentCulture;

            //Apply UI culture setting of the main thread to all translated resources
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CurrentCulture.IetfLanguageTag)));

            // Registered before Application.Run so UI-thread exceptions reach the custom dialog
            // instead of the default WinForms one.
            Application.ThreadException += Application_ThreadException;
            Application.ApplicationExit += Application_ApplicationExit;

            try
            {
                // A failed browser emulation upgrade is only published, so startup continues.
                SharedUtilities.UpgradeBrowserEmulation();
            }
            catch (Exception BrowserUpgradeException)
            {
                // catch any exceptions for now
                Publisher.Publish(BrowserUpgradeException);
            }

            #region Load ViewModels

            ViewModels.Mappings.Create();

            #endregion

            // A false result means the dialog did not return true or an error was shown; Main then
            // ends without starting the message loop.
            if (!ShowSplashScreen(args))
                return;

            try
            {
                // Creating the CUSIMDI form installs the WinForms synchronization context on this
                // thread, so the context captured next is the UI context rather than null.
                var UmsAppContext = new UmsApplicationContext(new CUSIMDI());
                ThreadingHelper.Initialize(SynchronizationContext.Current);
                // Attached before Run because the form's Load event, which raises MDILoaded, fires
                // once Run shows the form.
                UmsAppContext.MDILoaded += Context_MDILoaded;
                UmsAppContext.MDIClosed += Context_MDIClosed;
                System.Windows.Forms.Application.Run(UmsAppContext);
            }
            catch (Exception ex)
            {
                // Errors escaping the main loop are logged as fatal before being thrown again.
                logger.Fatal(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Shows the splash window and returns true only when it closes with a true dialog result,
        /// keeping the menu it built. The switches /forcelogin, /verbose and /skipupdate are
        /// matched case-insensitively. Any exception is shown in a message box and yields false;
        /// facade errors are formatted without an error type.
        /// </summary>
        private static bool ShowSplashScreen(string[] args)
        {
            UMSSplashScreenViewModel ViewModel = null;
            UMSSplashScreenWindow ViewWindow = null;

            try
            {
                ViewModel = new UMSSplashScreenViewModel();
                ViewModel.ForceUserLogin = args.Contains("/forcelogin", StringComparer.OrdinalIgnoreCase);
                ViewModel.VerboseMessaging = args.Contains("/verbose", StringComparer.OrdinalIgnoreCase);
                ViewModel.SkipUpdateCheck = args.Contains("/skipupdate", StringComparer.OrdinalIgnoreCase);

                // Subscribed before InitializeAsync so loaded add-ins and init modules reach the
                // static fields, and removed in the inner finally so no handler stays on the view
                // model disposed below.
                ViewModel.AddinsLoaded += SplashViewModel_AddinsLoaded;
                ViewModel.InitModulesLoaded += SplashViewModel_InitModulesLoaded;

                try
                {
                    ViewModel.InitializeAsync();

                    ViewWindow = new UMSSplashScreenWindow();
                    ViewWindow.ViewModel = ViewModel;
                    // WPF ShowDialog returns a nullable bool, so a null result is treated like
                    // false.
                    if (ViewWindow.ShowDialog() == true)
                        StartupUmsMenu = ViewModel.UmsMenu;
                    else
                        return false;
                }
                finally
                {
                    ViewModel.AddinsLoaded -= SplashViewModel_AddinsLoaded;
                    ViewModel.InitModulesLoaded -= SplashViewModel_InitModulesLoaded;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(CustomMessage.Get(ex), "UMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(CustomMessage.Get(ex, ErrorType.Error), "UMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Window and view model are disposed on every path, including success, after the
                // menu reference has been copied out.
                ViewWindow?.Dispose();
                ViewModel?.Dispose();
            }

            return true;
        }

        private static void SplashViewModel_AddinsLoaded(object sender, NORDABEX.UMS.SDK.Common.EventArgs<IEnumerable<IUMSClientAddin>> e)
        {
            // Copied to an array so later enumerations don't re-run the sender's sequence.
            Addins = e.Value.ToArray();
        }

        private static void SplashViewModel_InitModulesLoaded(object sender, NORDABEX.UMS.SDK.Common.EventArgs<IEnumerable<IInitModule>> e)
        {
            InitModules = e.Value.ToArray();
        }

        /// <summary>
        /// The sender must be a UmsApplicationContext whose MainForm is a CUSIMDI, or nothing
        /// happens. Add-ins are activated against the form's interface manager before the menu is
        /// assigned. StartupUmsMenu is cleared even if activation throws, so the menu is handed
        /// over at most once.
        /// </summary>
        private static void Context_MDILoaded(object sender, InterfaceManagerEventArgs e)
        {
            var UmsAppContext = sender as UmsApplicationContext;
            if (UmsAppContext == null) return;

            var MainForm = UmsAppContext.MainForm as CUSIMDI;
            if (MainForm == null) return;

            try
            {
                InitializationUtils.ActivateAddins(Addins, e.InterfaceManager);
                MainForm.UmsMenu = StartupUmsMenu;
            }
            finally
            {
                StartupUmsMenu = null;
            }
        }

        /// <summary>
        /// Add-ins are deactivated before init modules, and each field is cleared right after, so
        /// AddinDisplayNames returns null from then on.
        /// </summary>
        private static void Context_MDIClosed(object sender, InterfaceManagerEventArgs e)
        {
            InitializationUtils.DeactivateAddins(Addins, e.InterfaceManager);
            Addins = null;
            InitializationUtils.DeactivateInitModules(InitModules);
            InitModules = null;
        }

        #endregion

        #region Events
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // The exception is published first; the localized template then gets the newline, the
            // message and the stack trace as format arguments 0, 1 and 2.
            Publisher.Publish(e.Exception);

            StringBuilder MessageBuilder = new StringBuilder();
            MessageBuilder.AppendFormat(Globalization.GetMessage(ClientExceptionName.Application_ThreadException), Environment.NewLine, e.Exception.Message, e.Exception.StackTrace);

            if (MessageBox.Show(Form.ActiveForm, MessageBuilder.ToString(), "Application Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // On Yes, this builds a mailto URI with the support address from settings, a
                // subject naming the company, and a quoted Attach path of StartupPath joined to
                // the settings file name, then hands it to Help.ShowHelp.
                MessageBuilder = new StringBuilder();
                MessageBuilder.AppendFormat("mailto:{0}", ClientSettingsManager.Instance.SupportEmail);
                MessageBuilder.AppendFormat("?subject=Error in Application {0}", NORDABEXInit.Company);
                MessageBuilder.AppendFormat("&Attach=\"{0}\\{1}\"", Application.StartupPath, ClientSettingsManager.Instance.FileName);
                Help.ShowHelp(Form.ActiveForm, MessageBuilder.ToString());
            }
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // A logout is recorded only when a user ID above zero is set. Failures are
                // published and swallowed so the icon stream below still closes.
                if (NORDABEXInit.UserIDNo > 0)
                {
                    RemoteObjects.Invoke<UMS.Interfaces.IAdministration>(objAdmin =>
                    {
                        objAdmin.LogUserAction(NORDABEXInit.UserIDNo, LogAction.Logout);
                    });
                }
            }
            catch (Exception exc)
            {
                Publisher.Publish(exc);
            }

            StateController.CloseIconStream();
        }
        #endregion
    }
}
