using System;
using System.Windows;
using NORDABEX.UMS.Client.Common.ViewModels.UI;

namespace NORDABEX.UMS.Client.Common.Windows.UI
{
    /// <summary>
    /// Represents a window to customize the user interface
    /// </summary>
    public partial class CustomizeUserInterfaceWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomizeUserInterfaceWindow"/> class.
        /// </summary>
        public CustomizeUserInterfaceWindow()
        {
            // Customization is bound through XAML and the base window, so no close wiring is added
            // here.
            InitializeComponent();

            // The view model asks for a page of the selected group's editor: the options after Add
            // or Clone (so the new group gets its name) or for an invalid group, the main menu or
            // tool bar for an invalid entry. The window answers by selecting that tab.
            DataContextChanged += CustomizeUserInterfaceWindow_DataContextChanged;
        }

        private void CustomizeUserInterfaceWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is CustomizeUserInterfaceViewModel oldViewModel)
            {
                oldViewModel.RequestViewOptions -= ViewModel_RequestViewOptions;
                oldViewModel.RequestViewMainMenu -= ViewModel_RequestViewMainMenu;
                oldViewModel.RequestViewToolBar -= ViewModel_RequestViewToolBar;
            }

            if (e.NewValue is CustomizeUserInterfaceViewModel newViewModel)
            {
                newViewModel.RequestViewOptions += ViewModel_RequestViewOptions;
                newViewModel.RequestViewMainMenu += ViewModel_RequestViewMainMenu;
                newViewModel.RequestViewToolBar += ViewModel_RequestViewToolBar;
            }
        }

        private void ViewModel_RequestViewOptions(object sender, EventArgs e)
        {
            MenuGroupControl.OptionsTab.IsSelected = true;
        }

        private void ViewModel_RequestViewMainMenu(object sender, EventArgs e)
        {
            MenuGroupControl.MainMenuTab.IsSelected = true;
        }

        private void ViewModel_RequestViewToolBar(object sender, EventArgs e)
        {
            MenuGroupControl.ToolBarTab.IsSelected = true;
        }
    }
}
