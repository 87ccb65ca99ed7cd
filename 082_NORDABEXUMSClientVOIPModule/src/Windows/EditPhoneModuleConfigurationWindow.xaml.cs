using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.VOIPModule.Windows
{
    /// <summary>
    /// Interaction logic for EditPhoneModuleConfigurationWindow.xaml
    /// </summary>
    public partial class EditPhoneModuleConfigurationWindow : NordabexWindow
    {
        /// <summary>
        /// This builds the window from its XAML markup, which adds nothing to the base window.
        /// </summary>
        public EditPhoneModuleConfigurationWindow()
        {
            this.InitializeComponent();
        }
    }
}
