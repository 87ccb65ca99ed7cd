using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.BadDebtExportClient
{
    /// <summary>
    /// Interaction logic for BadDebtExportView.xaml
    /// </summary>
    public partial class BadDebtExportView : NordabexUserControl
    {
        /// <summary>
        /// The host supplies the DataContext.
        /// </summary>
        public BadDebtExportView()
        {
            InitializeComponent();
        }
    }
}
