/*
 * Code-behind for the relay server editor. The constructor loads the XAML, and a
 * TestButtonVisibility dependency property lets a host pass a Visibility value down to the markup
 * by setting it or binding it.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for EditRelayServerControl.xaml
    /// </summary>
    public partial class EditRelayServerControl : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Defaults to Visibility.Visible, so nothing is hidden unless a host sets Hidden or
        /// Collapsed.
        /// </summary>
        public static readonly DependencyProperty TestButtonVisibilityProperty =
            DependencyProperty.Register("TestButtonVisibility", typeof(Visibility), typeof(EditRelayServerControl), new PropertyMetadata(Visibility.Visible));

        public Visibility TestButtonVisibility
        {
            get { return (Visibility)GetValue(TestButtonVisibilityProperty); }
            set { SetValue(TestButtonVisibilityProperty, value); }
        }

        public EditRelayServerControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
