/*
 * Code-behind with only a constructor, which loads the XAML markup for choosing report companies
 * and adds no state or members.
 */
#region

using System.Windows.Controls;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Security
{
    /// <summary>
    /// Interaction logic for ChooseReportCompaniesControl.xaml
    /// </summary>
    public partial class ChooseReportCompaniesControl : UserControl
    {
        #region Constructors and Destructors

        public ChooseReportCompaniesControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
