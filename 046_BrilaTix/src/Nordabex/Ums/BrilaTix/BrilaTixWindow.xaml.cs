/*
 * Hosts the update window and hands all update logic to a ViewModel set as its data context. The
 * window closes itself when the ViewModel raises RequestClose, and the run-update handler starts
 * ApplyUpdates. Dragging the background moves the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using NLog;

namespace Nordabex.Ums.BrilaTix
{
    /// <summary>
    /// Interaction logic for UpdateProcessorWindow.xaml
    /// </summary>
    public partial class UpdateProcessorWindow : Window
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private readonly ViewModel vm;

        public UpdateProcessorWindow()
        {
            // If construction throws, the error is only logged and vm stays null. A later
            // RunUpdate then throws, and that error is logged too.
            try
            {
                this.InitializeComponent();
                this.vm = new ViewModel();
                this.DataContext = this.vm;
                this.vm.RequestClose += (sender, e) =>
                {
                    this.Close();
                };
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        private void RunUpdate(object sender, RoutedEventArgs e)
        {
            try
            {
                // RunWorkerAsync inside ApplyUpdates throws when a run is already active, so a
                // second click is logged here.
                this.vm.ApplyUpdates();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
