using System;
using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.Client.ViewModels;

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
        }

        /// <summary>
        /// The view model asks for a page of the selected group's editor: the options after Add or
        /// Clone (so the new group gets its name) or for an invalid group, the main menu or tool bar
        /// for an invalid entry. The window answers by selecting that tab.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            if (ViewModel is CustomizeUserInterfaceViewModel customizeViewModel)
            {
                customizeViewModel.RequestViewOptions += ViewModel_RequestViewOptions;
                customizeViewModel.RequestViewMainMenu += ViewModel_RequestViewMainMenu;
                customizeViewModel.RequestViewToolBar += ViewModel_RequestViewToolBar;
            }
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            if (ViewModel is CustomizeUserInterfaceViewModel customizeViewModel)
            {
                customizeViewModel.RequestViewOptions -= ViewModel_RequestViewOptions;
                customizeViewModel.RequestViewMainMenu -= ViewModel_RequestViewMainMenu;
                customizeViewModel.RequestViewToolBar -= ViewModel_RequestViewToolBar;
            }
            base.ClearManualDataBindings(ViewModel);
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
