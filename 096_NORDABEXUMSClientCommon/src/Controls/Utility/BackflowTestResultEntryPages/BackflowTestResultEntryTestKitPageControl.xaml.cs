/*
 * Code-behind for a markup-defined control that loads its markup and then creates one
 * TestKitGridColumns set, exposed through GridColumns.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.Controls.Testing;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Controls.Utility.BackflowTestResultEntryPages
{
    /// <summary>
    /// Interaction logic for BackflowTestResultEntryTestKitPageControl.xaml
    /// </summary>
    public partial class BackflowTestResultEntryTestKitPageControl
    {
        /// <summary>
        /// Created in the constructor and not replaced afterwards, since the setter is private. It
        /// is null until InitializeComponent returns.
        /// </summary>
        public TestKitGridColumns GridColumns { get; private set; }

        public BackflowTestResultEntryTestKitPageControl()
        {
            InitializeComponent();
            GridColumns = new TestKitGridColumns();
        }
    }
}
