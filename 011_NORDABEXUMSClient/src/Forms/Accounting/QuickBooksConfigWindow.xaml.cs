using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Accounting {
    /// <summary>
    /// Interaction logic for QuickBooksConfigWindow.xaml
    /// </summary>
    public partial class QuickBooksConfigWindow : NORDABEX.UMS.Client.Presentation.NordabexWindow {
        public QuickBooksConfigWindow() {
            // Builds the window and its view from the XAML.
            InitializeComponent();
        }
    }
}
