/*
 * Code-behind that only loads the pane's XAML-defined content in its constructor and holds no C#
 * logic.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Common.Controls.Information
{
    public partial class UserInformationPane
    {
        public UserInformationPane()
        {
            InitializeComponent();
        }
    }
}
