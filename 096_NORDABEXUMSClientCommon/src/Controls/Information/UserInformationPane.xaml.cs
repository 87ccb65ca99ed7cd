using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.ViewModel;
using NORDABEX.UMS.Client.UMSFramework;
using NORDABEX.UMS.SDK.Shared.Extensions;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.UI.ResourceManager;

namespace NORDABEX.UMS.Client.Common.Controls.Information
{
    public partial class UserInformationPane
    {
        /// <summary>
        /// Builds the visual tree declared in the XAML.
        /// </summary>
        public UserInformationPane()
        {
            InitializeComponent();
        }
    }
}
