/*
 * Code-behind whose constructor only loads the view's XAML content.
 */
namespace NORDABEX.UMS.Client.Views.Inventory
{
    public partial class ReadMeasurementTypeView
    {
        public ReadMeasurementTypeView()
        {
            InitializeComponent();
        }
    }
}
