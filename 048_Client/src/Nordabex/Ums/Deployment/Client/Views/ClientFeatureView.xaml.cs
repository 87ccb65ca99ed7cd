/*
 * Feature selection view in which a static routed command, given a Ctrl+M gesture in the
 * constructor, shows or hides the custom add-in selection panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Nordabex.Ums.Deployment.Client.Views
{
    /// <summary>
    /// Interaction logic for ClientFeatureView.xaml
    /// </summary>
    public partial class ClientFeatureView : UserControl
    {
        public ClientFeatureView()
        {
            InitializeComponent();
            // The gesture is added to the shared static command each time a view instance is
            // constructed.
            ToggleCustomAddinsCommand.InputGestures.Add(new KeyGesture(Key.M, System.Windows.Input.ModifierKeys.Control));
        }

        private void ToggleCustomAddinsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Switches only between Collapsed and Visible, so a panel that is Hidden becomes
            // Collapsed.
            CustomAddinSelections.Visibility = CustomAddinSelections.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        }

        public static RoutedCommand ToggleCustomAddinsCommand = new RoutedCommand();
    }
}
