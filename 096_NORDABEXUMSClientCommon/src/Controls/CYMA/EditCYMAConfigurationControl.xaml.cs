/*
 * Code-behind that only loads the control's XAML-defined content in its constructor and holds no
 * C# logic of its own.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.CYMA;

namespace NORDABEX.UMS.Client.Common.Controls.CYMA
{
    public partial class EditCYMAConfigurationControl
    {
        public EditCYMAConfigurationControl()
        {
            InitializeComponent();
        }
    }
}
