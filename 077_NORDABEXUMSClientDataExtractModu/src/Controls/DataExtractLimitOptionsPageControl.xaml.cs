/*
 * The constructor only loads this page's markup-defined content through InitializeComponent and
 * adds nothing else to NordabexUserControl.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.DataExtractModule.Controls {
    /// <summary>
    /// Interaction logic for DataExtractLimitOptionsPageControl.xaml
    /// </summary>
    public partial class DataExtractLimitOptionsPageControl : NordabexUserControl {
        public DataExtractLimitOptionsPageControl() {
            InitializeComponent();
        }
    }
}
