/*
 * Code-behind for the options step's WPF content. DataExtractOptionsPage creates it, sets its
 * OwnerForm and ViewModel, and hosts it.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;

namespace NORDABEX.UMS.Client.DataExtractModule.Controls {
    /// <summary>
    /// Interaction logic for DataExtractionOptionsPageControl.xaml
    /// </summary>
    public partial class DataExtractOptionsPageControl : NordabexUserControl {
        public DataExtractOptionsPageControl() {
            InitializeComponent();
        }
    }
}
