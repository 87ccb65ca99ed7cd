/*
 * The constructor only loads the page's markup-defined content through InitializeComponent and
 * adds no behavior to NordabexUserControl.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.DataExtractModule.Controls {
    /// <summary>
    /// Interaction logic for DataExtractFieldSelectionPageControl.xaml
    /// </summary>
    public partial class DataExtractFieldSelectionPageControl : NordabexUserControl {
        public DataExtractFieldSelectionPageControl() {
            InitializeComponent();
        }
    }
}
