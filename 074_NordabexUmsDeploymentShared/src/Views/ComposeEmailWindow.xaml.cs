/*
 * Loads the window's XAML and lets the user move the window by dragging with the left mouse
 * button.
 */
using System.Windows;
using System.Windows.Input;

namespace Nordabex.Ums.Deployment.Shared.Views
{
    public partial class ComposeEmailWindow : Window
    {
        #region : Costructor :
        public ComposeEmailWindow()
        {
            InitializeComponent();
        }
        #endregion : Costructor :

        #region : Event Hadlers :
        /// <summary>
        /// DragMove requires the left button to be pressed, which holds inside this handler.
        /// </summary>
        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion : Event Hadlers :
    }
}
