/*
 * Code-behind that only loads the window's XAML; behavior comes from NordabexWindow and the
 * markup.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Accounting
{
    /// <summary>
    /// Interaction logic for EditConditionWindow.xaml
    /// </summary>
    public partial class EditConditionWindow : NordabexWindow
    {
        public EditConditionWindow()
        {
            InitializeComponent();
        }
    }
}
