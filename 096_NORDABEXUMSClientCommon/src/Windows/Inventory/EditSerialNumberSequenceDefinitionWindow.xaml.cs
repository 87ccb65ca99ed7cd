using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Inventory
{
    /// <summary>
    /// Edits the serial number sequence of one item type in the mass-add inventory item wizard;
    /// its DataContext is an EditSerialNumberSequenceDefinitionViewModel, whose OK closes it.
    /// </summary>
    public partial class EditSerialNumberSequenceDefinitionWindow : NordabexWindow
    {
        public EditSerialNumberSequenceDefinitionWindow()
        {
            InitializeComponent();
        }
    }
}
