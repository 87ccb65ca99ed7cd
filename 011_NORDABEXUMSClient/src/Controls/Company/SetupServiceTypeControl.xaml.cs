/*
 * Hosts the setup service type view. The code-behind only loads the XAML and adds no bindings,
 * columns or event handlers of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Linq.Expressions;

using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.Client.Presentation.Controls.Button;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;

using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Controls.Company
{
    /// <summary>
    /// Interaction logic for SetupServiceTypeControl.xaml
    /// </summary>
    public partial class SetupServiceTypeControl : NordabexUserControl
    {
        #region constructors

        /// <summary>
        /// All layout and behavior of this control come from the markup that InitializeComponent
        /// loads.
        /// </summary>
        public SetupServiceTypeControl()
        {
            InitializeComponent();
        }
        #endregion

    }
}
