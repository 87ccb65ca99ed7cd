/*
 * Code-behind for the processing step's WPF content. DataExtractProcessPage creates it, sets its
 * OwnerForm and ViewModel, and hosts it.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;

namespace NORDABEX.UMS.Client.DataExtractModule.Controls {
    /// <summary>
    /// Interaction logic for DataProcessPage.xaml
    /// </summary>
    public partial class DataExtractProcessPageControl : NordabexUserControl {
        public DataExtractProcessPageControl() {
            InitializeComponent();
        }
    }
}
