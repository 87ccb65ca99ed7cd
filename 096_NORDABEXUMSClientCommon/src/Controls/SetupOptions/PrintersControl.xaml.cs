/*
 * Code-behind for a NordabexUserControl whose constructor only loads its XAML markup.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.SetupOptions
{
    public partial class PrintersControl : NordabexUserControl
    {
        public PrintersControl()
        {
            InitializeComponent();
        }
    }
}
