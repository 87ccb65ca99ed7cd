/*
 * WPF code-behind for the lockbox import task settings. The task's settings arrive as a serialized
 * string in SerializedData. When the control loads, it builds a LockboxImportTaskConfigVM from
 * that string, or a new one when the string is blank, makes it the data context of tabControl, and
 * publishes it through ScheduledTaskViewModel. Both dependency properties bind two-way by default,
 * so a binding on ScheduledTaskViewModel receives the instance created here.
 */
using System.Windows;

using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for LockboxImportTaskConfigControl.xaml
    /// </summary>
    public partial class LockboxImportTaskConfigControl : NordabexUserControl
    {
        /// <summary>
        /// Defaults to null; it is read only in the Loaded handler, so a later change does not
        /// rebuild the view model by itself.
        /// </summary>
        public static readonly DependencyProperty SerializedDataProperty = DependencyProperty.Register(
            nameof(SerializedData), typeof(string), typeof(LockboxImportTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ScheduledTaskViewModelProperty = DependencyProperty.Register(
            nameof(ScheduledTaskViewModel), typeof(LockboxImportTaskConfigVM), typeof(LockboxImportTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public LockboxImportTaskConfigControl()
        {
            InitializeComponent();
        }

        public LockboxImportTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as LockboxImportTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }

        public string SerializedData
        {
            get { return (string)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LockboxImportTaskConfigVM viewModel = null;

            // Null, empty or whitespace-only data all produce a default view model instead of a
            // deserialized one.
            if (string.IsNullOrWhiteSpace(SerializedData))
            {
                viewModel = new LockboxImportTaskConfigVM();
            }
            else
            {
                viewModel = LockboxImportTaskConfigVM.FromSerializedData(SerializedData);
            }

            // The tab control gets the view model as its data context before it is published, so
            // its bindings are in place when listeners see the new value.
            tabControl.DataContext = viewModel;

            ScheduledTaskViewModel = viewModel;
        }
    }
}
