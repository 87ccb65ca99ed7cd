/*
 * Keeps a quick launch panel in step with its QuickLaunchViewModel. On DataContext changes it
 * moves the RequestScrollToMenuItem subscription from the old view model to the new one. It
 * scrolls the menu list to each requested item, and when keyboard focus leaves the panel it runs
 * HideQuickLaunchCommand, unless focus went to a context menu opened from inside the panel.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Common.Controls.Information
{
    public partial class QuickLaunchControl
    {
        public QuickLaunchControl()
        {
            InitializeComponent();

            this.DataContextChanged += new DependencyPropertyChangedEventHandler(UserInformationPane_DataContextChanged);
            this.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(QuickLaunchControl_LostKeyboardFocus);
        }

        private void UserInformationPane_DataContextChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing from the old view model stops a replaced one from still scrolling this
            // list, and a null or foreign DataContext is simply skipped.
            var prevViewModel = e.OldValue as QuickLaunchViewModel;
            if (prevViewModel != null)
            {
                prevViewModel.RequestScrollToMenuItem -= QuickLaunchViewModel_RequestScrollToMenuItem;
            }

            var newViewModel = e.NewValue as QuickLaunchViewModel;
            if (newViewModel != null)
            {
                newViewModel.RequestScrollToMenuItem += QuickLaunchViewModel_RequestScrollToMenuItem;
            }
        }

        private void QuickLaunchViewModel_RequestScrollToMenuItem(Object sender, SDK.Common.EventArgs<MenuItemCommandViewModel> e)
        {
            // Note: 1) Attempt to scroll into view BEFORE the visual handling for 'MouseDown' has completed
            //       will result in no UI response. 2) Wait until rendering has completed.
            Dispatcher.BeginInvoke((Action<object>)MenuItemListBox.ScrollIntoView, DispatcherPriority.Input, e.Value);
        }

        private void QuickLaunchControl_LostKeyboardFocus(Object sender, KeyboardFocusChangedEventArgs e)
        {
            var hideHandler = DataContext as QuickLaunchViewModel;
            if (hideHandler == null)
            {
                return;
            }

            var keyboardFocusedElement = Keyboard.FocusedElement as UIElement; 
            
            // Example: when focus moves to nothing that is a UIElement, keepOpen stays false and
            // the panel hides.
            var keepOpen = false;

            if (keyboardFocusedElement != null)
            {
                // A context menu sits in its own popup tree outside this control, so
                // IsKeyboardFocusWithin would be false. Instead its PlacementTarget is searched
                // upward for a QuickLaunchControl ancestor.
                if (keyboardFocusedElement is ContextMenu)
                {
                    keepOpen = ((keyboardFocusedElement as ContextMenu).PlacementTarget).FindVisualParent<QuickLaunchControl>() != null;
                }
                else
                {
                    keepOpen = IsKeyboardFocusWithin;
                }
            }

            if (!keepOpen)
            {
                hideHandler.HideQuickLaunchCommand.Execute();
            }
        }
    }
}
