using NORDABEX.UMS.Client.Presentation;
using System.Windows;

namespace NORDABEX.UMS.Client.Forms
{
    /// <summary>
    /// Interaction logic for UMSSplashScreenWindow.xaml
    /// </summary>
    public partial class UMSSplashScreenWindow : NordabexWindow
    {
        /// <summary>
        /// Splash window with no logic of its own; its view model is assigned by the caller.
        /// </summary>
        public UMSSplashScreenWindow()
        {
            InitializeComponent();
        }
    }
}
