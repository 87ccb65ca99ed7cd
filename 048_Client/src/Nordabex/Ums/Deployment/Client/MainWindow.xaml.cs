/*
 * Main installer window for the client. Pressing the left mouse button on the background drags the
 * window. When the data context is set, the window's height is chosen: a client view model with a
 * passive display gets a fixed 420-unit height, and every other case uses MaxHeight.
 */
using System.Windows;
using System.Windows.Input;

using Nordabex.Ums.Deployment.Client.Views;
using Nordabex.Ums.Deployment.Shared.Views;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Nordabex.Ums.Deployment.Client
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, which holds because this handler runs
            // on MouseLeftButtonDown.
            DragMove();
        }

        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any exception raised while sizing is swallowed, so the window keeps its current
            // height.
            try
            {
                // The fixed height applies only on the first assignment (old value null) of a
                // passive client view model, so replacing the context later resets the height to
                // MaxHeight.
                if (e.OldValue == null
                    && e.NewValue is ViewModels.ClientMainViewModel
                    && (DataContext as ViewModels.ClientMainViewModel).IsPassiveDisplay)
                {
                    // Set a specific height when passive
                    Height = passiveHeight;
                }
                else
                {
                    Height = this.MaxHeight;
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Height in device-independent units used for a passive display.
        /// </summary>
        private readonly double passiveHeight = 420;
    }
}
