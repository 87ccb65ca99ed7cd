/*
 * Runs the bootstrapper's UI lifecycle. It builds a shared BootstrapperModel, captures the current
 * dispatcher into static properties, creates and refreshes the main view model through an
 * overridable factory, then polls up to 12 times at 5 second intervals for detection to finish. If
 * detection fails or times out, it quits the engine with an error code and shuts the dispatcher
 * down. In passive or full display mode it builds a window through CreateView and shows it, then
 * pumps the dispatcher until shutdown and quits the engine with Model.Result. The static
 * properties let other code reach the model, dispatcher, window and view model.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using Nordabex.Ums.Deployment.Shared.Models;
using Nordabex.Ums.Deployment.Shared.ViewModels;

namespace Nordabex.Ums.Deployment.Shared
{
    public class UmsBootstrapperApplicationBase : BootstrapperApplication
    {
        #region : Data Members :
        private static MainViewModel _MainViewModel;
        #endregion : Data Members :

        #region : Properties :
        public static Window View { get; private set; }
        public static Dispatcher Dispatcher { get; private set; }
        public static BootstrapperModel Model { get; private set; }
        public static MainViewModel MainViewModel { get { return _MainViewModel; } }
        #endregion : Properties :

        #region : Methods :
        /// <summary>
        /// Sealed, so subclasses customise through CreateViewModel and CreateView rather than by
        /// replacing the run sequence.
        /// </summary>
        protected sealed override void Run()
        {
            this.RunCore();
        }

        private void RunCore()
        {
            Engine.Log(LogLevel.Verbose, string.Format("Executing the Bootstrapper Application - {0}", this.GetType().FullName));

            Model = new BootstrapperModel(this);
            // Captured on the thread that later calls Dispatcher.Run, so shutdown requests made
            // here stop that same message loop.
            Dispatcher = Dispatcher.CurrentDispatcher;

            try
            {
                _MainViewModel = this.CreateViewModel(Model.Command.Display);
                _MainViewModel.Refresh();
            }
            catch(Exception ex)
            {
                Engine.Log(LogLevel.Error, ex.ToString());
                // A view model that cannot be built ends the run with -1 before the dispatcher
                // ever starts.
                Engine.Quit(-1);

                return;
            }

            try
            {
                // Worst case wait is 12 × 5000 ms = 60 seconds; if detection is already complete,
                // the loop does not sleep at all.
                int sleepMilliseconds = 5000;
                int tries = 12;
                int x = 0;

                while (!MainViewModel.InstallationViewModel.IsDetectComplete && (x++ < tries))
                {
                    Engine.Log(LogLevel.Verbose, "Waiting for Detect to complete");
                    Thread.Sleep(sleepMilliseconds);
                }

                if (!MainViewModel.InstallationViewModel.IsDetectComplete)
                {
                    throw new Exception("Detect phase timed out");
                }
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, ex.ToString());

                // When shutdown has already begun, the exception is only logged and execution
                // falls through to the checks below.
                if (!Dispatcher.HasShutdownStarted)
                {
                    Engine.Log(LogLevel.Verbose, "Post-detect exception handling: quitting and invoking shutdown");

                    if (Model.Command.Display == Display.Full)
                    {
                        Engine.Log(LogLevel.Verbose, "Something broke; this should never happen");
                    }

                    // A Result of 0 becomes -1, so this error path never reports success; a
                    // non-zero Result is passed through unchanged.
                    Engine.Quit(Model.Result == 0 ? -1 : Model.Result);
                    Dispatcher.InvokeShutdown();

                    return;
                }
            }

            if (MainViewModel.State == InstallationState.Failed)
            {
                // In full display mode a failed state is left for the window to present; other
                // modes quit here.
                if (Model.Command.Display != Display.Full)
                {
                    if (!Dispatcher.HasShutdownStarted)
                    {
                        Engine.Log(LogLevel.Verbose, "Detected installation failure state in non-full installer mode: quitting and invoking shutdown");
                        Engine.Quit(Model.Result == 0 ? -1 : Model.Result);
                        Dispatcher.InvokeShutdown();

                        return;
                    }
                }
            }

            // Modes other than passive and full get no window but still enter Dispatcher.Run
            // below.
            if (MainViewModel.InstallationViewModel.IsDetectComplete)
            {
                if (Model.Command.Display == Display.Passive || Model.Command.Display == Display.Full)
                {
                    this.DoUi();
                }
            }

            // Blocks until something shuts the dispatcher down, such as the window's Closed
            // handler or a queued shutdown from DoUi.
            Dispatcher.Run();
            Engine.Quit(Model.Result);
        }

        protected virtual MainViewModel CreateViewModel(Display? display)
        {
            return new MainViewModel(display);
        }

        /// <summary>
        /// The base version throws, and DoUi's outer catch turns that into a quit with -1.
        /// </summary>
        protected virtual Window CreateView(MainViewModel vm)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Helper for overrides that creates a window through its parameterless constructor and
        /// binds the view model as its DataContext.
        /// </summary>
        protected Window CreateView<TDeploymentWindow>(MainViewModel vm) where TDeploymentWindow : Window, new()
        {
            var view = new TDeploymentWindow();
            view.DataContext = vm;

            return view;
        }

        private void DoUi()
        {
            try
            {
                Engine.Log(LogLevel.Verbose, "Creating UI");
                View = CreateView(_MainViewModel);

                if (View != null)
                {
                    View.Loaded += (object s, RoutedEventArgs a) =>
                        {
                            Model.Engine.CloseSplashScreen();
                        };

                    View.Closed += (object s, EventArgs a) =>
                        {
                            // The window was created on this thread, so this is the dispatcher
                            // that RunCore is pumping, and closing the window ends Dispatcher.Run.
                            View.Dispatcher.InvokeShutdown();
                        };

                    try
                    {
                        Engine.Log(LogLevel.Verbose, "Showing UI");
                        View.Show();
                    }
                    catch (Exception ex)
                    {
                        Engine.Log(LogLevel.Error, ex.ToString());
                        Engine.Quit(-1);
                        // Shutdown is queued rather than immediate, so Dispatcher.Run, which
                        // starts after DoUi returns, picks it up and exits.
                        Dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
                    }
                }
                else
                {
                    // A null window is treated as a failure, just as an exception would be.
                    Engine.Quit(-1);
                    Dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
                }

            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Error, ex.ToString());
                Engine.Quit(-1);
                Dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
            }
        }
        #endregion : Methods :
    }
}
