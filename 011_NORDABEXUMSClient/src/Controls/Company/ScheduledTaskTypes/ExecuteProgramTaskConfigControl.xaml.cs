/*
 * Loads an execute-program task's settings into a view model when the control loads. Empty or
 * whitespace SerializedData gives a new instance; any other value goes to FromSerializedData. The
 * result becomes the DataContext of stackPanel and is written to ScheduledTaskViewModel, which
 * binds two-way by default.
 */
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.Client.Presentation;

using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for ExecuteProgramTaskConfigControl.xaml
    /// </summary>
    public partial class ExecuteProgramTaskConfigControl : NordabexUserControl
    {
        /// <summary>
        /// Null by default; a binding declared without a Mode is two-way.
        /// </summary>
        public static readonly DependencyProperty SerializedDataProperty =
            DependencyProperty.Register("SerializedData", typeof(String), typeof(ExecuteProgramTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public ExecuteProgramTaskConfigControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
            DependencyProperty.Register("ScheduledTaskViewModel", typeof(ExecuteProgramTaskConfigVM), typeof(ExecuteProgramTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ExecuteProgramTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as ExecuteProgramTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }
        public string SerializedData
        {
            get { return (String)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ExecuteProgramTaskConfigVM vm = null;

            // There is no try/catch here, so an exception from FromSerializedData leaves this
            // handler before any DataContext is set.
            if (string.IsNullOrWhiteSpace(SerializedData))
            {
                vm = new ExecuteProgramTaskConfigVM();
            }
            else
            {
                vm = ExecuteProgramTaskConfigVM.FromSerializedData(SerializedData);
            }

            // The DataContext drives the panel's bindings, and the dependency property hands the
            // same instance outward.
            stackPanel.DataContext = vm;
            ScheduledTaskViewModel = vm;
        }
    }
}
