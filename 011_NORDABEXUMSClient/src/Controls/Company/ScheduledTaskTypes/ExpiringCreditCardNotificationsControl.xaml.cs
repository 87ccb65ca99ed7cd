/*
 * Creates a view model for expiring credit card notifications from the raw SerializedData text
 * when the control loads, and shows it through stackPanel and ScheduledTaskViewModel. Validation
 * stays live through templatesPanel's BindingGroup. After every property change the group is
 * committed, and an edit is reopened when the commit fails or the view model reports itself
 * invalid.
 */
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;


namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for ExpiringCreditCardNotificationsControl.xaml
    /// </summary>
    public partial class ExpiringCreditCardNotificationsControl : NordabexUserControl
    {
        #region : Dependency Properties :

        public static readonly DependencyProperty SerializedDataProperty =
         DependencyProperty.Register("SerializedData", typeof(string), typeof(ExpiringCreditCardNotificationsControl),
         new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        
        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
         DependencyProperty.Register("ScheduledTaskViewModel", typeof(ExpiringCCNotificationsVM), typeof(ExpiringCreditCardNotificationsControl),
         new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ExpiringCCNotificationsVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as ExpiringCCNotificationsVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }
        public string SerializedData
        {
            get { return GetValue(SerializedDataProperty) as string; }
            set { SetValue(SerializedDataProperty, value); }
        }

        #endregion

        public ExpiringCreditCardNotificationsControl()
        {
            this.InitializeComponent();
        }

        #region : Events :

        private void OnExpiringCCControlLoaded(object sender, RoutedEventArgs e)
        {
            // The text, which may be null, goes straight to the constructor; no blank check is
            // made here.
            ExpiringCCNotificationsVM viewModel = new ExpiringCCNotificationsVM(SerializedData);

            viewModel.PropertyChanged += (vm, eventArgs) =>
            {
                // CommitEdit runs the group's validation and returns false if it fails. The ||
                // short-circuits, so IsValid is checked only after a successful commit.
                if (!templatesPanel.BindingGroup.CommitEdit()
                    || !viewModel.IsValid)
                {
                    templatesPanel.BindingGroup.BeginEdit();
                }
            };

            stackPanel.DataContext = viewModel;
            ScheduledTaskViewModel = viewModel;

            // Commits once after the DataContext is set, so validation runs on load before any
            // property has changed.
            templatesPanel.BindingGroup.CommitEdit();
        }

        #endregion
    }
}
