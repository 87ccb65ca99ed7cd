using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.VOIPModule.Windows
{
    /// <summary>
    /// Interaction logic for EditPhoneModuleConfigurationWindow.xaml
    /// </summary>
    public partial class EditPhoneModuleConfigurationWindow : NordabexWindow
    {
        /// <summary>
        /// This builds the window from its XAML markup.
        /// </summary>
        public EditPhoneModuleConfigurationWindow()
        {
            this.InitializeComponent();
        }
    }
}
