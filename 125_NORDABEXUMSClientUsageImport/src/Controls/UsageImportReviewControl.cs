using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.UsageImport.ViewModels;
using NORDABEX.UMS.Common.UsageImport.Models;
using Microsoft.Win32;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// Control for the page reviewing the usage import results.
    /// </summary>
    public partial class UsageImportReviewControl : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportReviewControl class.
        /// </summary>
        public UsageImportReviewControl()
        {
            // All bindings and layout come from the XAML. The data context is expected to be the
            // review view model, which supplies the lists, SelectedTabIndex and Export.
            InitializeComponent();
        }
    }
}
