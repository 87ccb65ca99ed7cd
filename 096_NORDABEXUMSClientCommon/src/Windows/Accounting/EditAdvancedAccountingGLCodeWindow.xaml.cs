/*
 * Window code-behind that only loads its XAML layout; all behavior comes from NordabexWindow and
 * the markup.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Accounting
{
    /// <summary>
    /// Interaction logic for EditAdvancedAccountingGLCodeWindow.xaml
    /// </summary>
    public partial class EditAdvancedAccountingGLCodeWindow : NordabexWindow
    {
        public EditAdvancedAccountingGLCodeWindow()
        {
            InitializeComponent();
        }
    }
}
