/*
 * Shows a modal dialog that lists notification items under a group title. Show creates the dialog,
 * centres it on its owner (or on the screen when there is no owner), copies Items into a new list
 * that becomes ItemsSource, applies the size and then blocks in ShowDialog until the dialog
 * closes.
 */
using System.Collections;
using System.Collections.Generic;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Common
{
    public partial class NotificationDialog : NordabexWindow
    {
        /// <summary>
        /// The constructor is internal, so code outside the assembly has to open the dialog through
        /// Show.
        /// </summary>
        internal NotificationDialog()
        {
            InitializeComponent();
        }

        public static void Show(Window Owner, string Title, string GroupTitle, IEnumerable<INotificationItem> Items,
            double Width, double Height)
        {
            var windowDialog = new NotificationDialog();
            windowDialog.Owner = Owner;

            if (Owner != null)
                windowDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            else
                windowDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            windowDialog.Title = Title;
            windowDialog.GroupTitle = GroupTitle;

            // Copying into a new list means later changes to the caller's sequence do not show in
            // the dialog; a null Items makes AddRange throw.
            List<INotificationItem> notificationItems = new List<INotificationItem>();
            notificationItems.AddRange(Items);

            windowDialog.ItemsSource = notificationItems;
            windowDialog.Width = Width;
            windowDialog.Height = Height;
            // ShowDialog blocks until the window closes; its result is discarded.
            windowDialog.ShowDialog();
        }


        public static DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(NotificationDialog),
                new FrameworkPropertyMetadata(null));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }


        public static DependencyProperty GroupTitleProperty =
            DependencyProperty.Register("GroupTitle", typeof(string), typeof(NotificationDialog),
                new FrameworkPropertyMetadata(string.Empty));

        public string GroupTitle
        {
            get => (string)GetValue(GroupTitleProperty);
            set => SetValue(GroupTitleProperty, value);
        }
    }
}
