/*
 * Inserts bracketed placeholder tags into the Message editor from context menu clicks, and
 * re-raises the editor's ContentChanged as this control's MessageContentChanged. The relay is
 * attached only between Loaded and Unloaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.Views.AMS
{
    public partial class EditEmailTemplateView : NordabexUserControl
    {
        public event EventHandler MessageContentChanged;

        public EditEmailTemplateView()
        {
            InitializeComponent();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = (sender as MenuItem);
            if (menuItem != null)
            {
                ContextMenuViewModel menuItemViewModel = menuItem.DataContext as ContextMenuViewModel;
                if (menuItemViewModel != null)
                {
                    // A menu item whose view model Tag is "Name" inserts "[[Name]]"; clicks from
                    // other senders or data contexts are ignored.
                    string parameter = $"[[{menuItemViewModel.Tag}]]";

                    Message.InsertText(parameter);
                }
            }
        }

        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded fires again after the
            // control re-enters the tree.
            Message.ContentChanged -= OnMessageContentChanged;
            Message.ContentChanged += OnMessageContentChanged;
        }

        private void NordabexUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Message.ContentChanged -= OnMessageContentChanged;
        }

        private void OnMessageContentChanged(object sender, EventArgs eventArgs)
        {
            MessageContentChanged?.Invoke(sender, eventArgs);
        }
    }
}
