/*
 * Code-behind with only a constructor, which loads the XAML markup for choosing report properties
 * and adds no state or members.
 */
#region

using System.Windows.Controls;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Security
{
    /// <summary>
    /// Interaction logic for ChooseReportPropertiesControl.xaml
    /// </summary>
    public partial class ChooseReportPropertiesControl : UserControl
    {
        #region Constructors and Destructors

        public ChooseReportPropertiesControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
