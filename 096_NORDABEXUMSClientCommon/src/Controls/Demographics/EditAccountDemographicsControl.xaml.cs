/*
 * Code-behind for two demographics controls: a plain WPF user control with a bindable setting for
 * its refresh button's visibility, and a wizard-embedded variant deriving from NordabexUserControl
 * whose constructor only loads its markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Demographics
{
    public partial class EditAccountDemographicsControl : UserControl
    {
        public Visibility RefreshButtonVisibility
        {
            get => (Visibility)GetValue(RefreshButtonVisibilityProperty);
            set => SetValue(RefreshButtonVisibilityProperty, value);
        }

        /// <summary>
        /// Registered as a dependency property so XAML can bind or style it, and it defaults to
        /// Visible when never set.
        /// </summary>
        public static readonly DependencyProperty RefreshButtonVisibilityProperty =
            DependencyProperty.Register("RefreshButtonVisibility", typeof(Visibility), typeof(EditAccountDemographicsControl), new PropertyMetadata(Visibility.Visible));

        public EditAccountDemographicsControl()
        {
            InitializeComponent();
        }
    }

    public partial class EditAccWizEmbeddedAccountDemographicsControl : NordabexUserControl
    {
        public EditAccWizEmbeddedAccountDemographicsControl()
        {
            InitializeComponent();
        }
    }
}
