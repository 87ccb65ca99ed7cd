/*
 * Loads an ACH scheduling task's settings into a view model when the control loads. Empty or
 * whitespace SerializedData gives a new instance, and anything else goes to FromSerializedData. A
 * failure in either branch is published and replaced by a new instance. The view model then
 * becomes the DataContext of stackPanel and the value of ScheduledTaskViewModel, which binds
 * two-way by default.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for ScheduleACHTaskConfigControl.xaml
    /// </summary>
    public partial class ScheduleACHTaskConfigControl : NordabexUserControl
    {
        public static readonly DependencyProperty SerializedDataProperty =
          DependencyProperty.Register("SerializedData", typeof(String), typeof(ScheduleACHTaskConfigControl),
          new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public ScheduleACHTaskConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed as ScheduledACHTaskConfigVM, so the getter's as-cast returns null for a value of
        /// any other type.
        /// </summary>
        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
            DependencyProperty.Register("ScheduledTaskViewModel", typeof(ScheduledACHTaskConfigVM), typeof(ScheduleACHTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ScheduledACHTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as ScheduledACHTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }
        public string SerializedData
        {
            get { return (String)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ScheduledACHTaskConfigVM vm = null;
            try
            {
                // For example, null, an empty string or a lone tab all take this branch and never
                // reach the parser.
                if (string.IsNullOrWhiteSpace(SerializedData))
                {
                    vm = new ScheduledACHTaskConfigVM();
                }
                else
                {
                    vm = ScheduledACHTaskConfigVM.FromSerializedData(SerializedData);
                }
            }
            catch(Exception ex)
            {
                Publisher.Publish(ex);
                vm = new ScheduledACHTaskConfigVM();
            }
            
            // Runs on every Loaded event, so a later load replaces the view model with a new one
            // built from SerializedData.
            stackPanel.DataContext = vm;
            ScheduledTaskViewModel = vm;
        }
    }
}
