using NLog;
using System;
using System.Windows;
using System.Windows.Threading;

namespace Nordabex.Ums.BrilaTix
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created with initial ownership, so the first process holds the mutex from the moment the
        /// type is initialised.
        /// </summary>
        private static readonly System.Threading.Mutex mutex = new System.Threading.Mutex(true, "{93D72CC7-5F56-4415-8089-224145DF196E}");

        protected override void OnStartup(StartupEventArgs e)
        {
            // WaitOne(0) fails only when another process owns the mutex; this instance then asks
            // for shutdown with exit code 1984.
            if (!mutex.WaitOne(0, true))
            {
                logger.Info("Another instance is already running; shutting down this process");
                Shutdown(1984);
            }

            base.OnStartup(e);

            //Set up custom exception handler
            this.DispatcherUnhandledException += this.App_DispatcherUnhandledException;
        }

        /// <summary>
        /// Handles the DispatcherUnhandledException event of the App control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DispatcherUnhandledExceptionEventArgs"/> instance containing the event data.</param>
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Exception ex = e.Exception;

            logger.Error(ex);

            //Flag handled so that the application keeps running.
            e.Handled = true;
        }
    }
}
