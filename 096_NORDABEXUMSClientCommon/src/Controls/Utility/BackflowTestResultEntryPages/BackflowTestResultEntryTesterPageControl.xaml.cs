/*
 * Code-behind for a markup-defined control that loads its markup and then creates one
 * TesterGridColumns set, exposed through GridColumns.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.Controls.Testing;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Controls.Utility.BackflowTestResultEntryPages
{
    /// <summary>
    /// Interaction logic for BackflowTestResultEntryTesterPageControl.xaml
    /// </summary>
    public partial class BackflowTestResultEntryTesterPageControl
    {
        /// <summary>
        /// Assigned once after InitializeComponent and fixed afterwards by the private setter, so
        /// it is null while the markup loads.
        /// </summary>
        public TesterGridColumns GridColumns { get; private set; }

        public BackflowTestResultEntryTesterPageControl()
        {
            InitializeComponent();
            GridColumns = new TesterGridColumns();
        }
    }
}
