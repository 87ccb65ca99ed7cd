/*
 * Registers the client bootstrapper application with the WiX bootstrapper engine through the
 * assembly attribute, and overrides the shared base class's two factory methods to supply the
 * client view model and main window. If creating the window fails, the error is written to the
 * engine log and shown to the user rather than thrown.
 */
using System;
using System.Windows;

using Nordabex.Ums.Deployment.Shared;
using Nordabex.Ums.Deployment.Shared.Factories;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Nordabex.Ums.Deployment.Shared.ViewModels;

[assembly: BootstrapperApplication(typeof(Nordabex.Ums.Deployment.Client.ClientDeploymentManager))]

namespace Nordabex.Ums.Deployment.Client
{
    /// <summary>
    /// Deployment manager specific for the client product
    /// </summary>
    public class ClientDeploymentManager : UmsBootstrapperApplicationBase
    {
        public ClientDeploymentManager()
        {
        }

        /// <summary>
        /// The display value may be null and is passed to the client view model unchanged.
        /// </summary>
        protected override MainViewModel CreateViewModel(Display? display)
        {
            return new ViewModels.ClientMainViewModel(display);
        }

        protected override Window CreateView(MainViewModel vm)
        {
            try
            {
                return base.CreateView<MainWindow>(vm);
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to the engine log
                // before the general error message is shown.
                Model.Engine.Log(LogLevel.Error, ex.ToString());
                MessageServiceFactory.ShowError(Resources.Text_GeneralError);
                // A null window means no view could be created, so callers of CreateView must
                // handle null.
                return null;
            }
        }
    }
}
