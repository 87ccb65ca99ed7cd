/*
 * Builds the close-batches task configuration view model from the SerializedData string when the
 * control loads. It exposes that view model both as the data context of stackPanel and through
 * ScheduledTaskViewModel. Both dependency properties bind two-way by default, so a binding on
 * ScheduledTaskViewModel receives the instance created here.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for CloseBatchesTaskConfigControl.xaml
    /// </summary>
    public partial class CloseBatchesTaskConfigControl : NordabexUserControl
    {
        public static readonly DependencyProperty SerializedDataProperty = DependencyProperty.Register("SerializedData", typeof(string), typeof(CloseBatchesTaskConfigControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
        DependencyProperty.Register("ScheduledTaskViewModel", typeof(CloseBatchesTaskConfigVM), typeof(CloseBatchesTaskConfigControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public CloseBatchesTaskConfigControl()
        {
            InitializeComponent();
        }

        public CloseBatchesTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as CloseBatchesTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }

        public string SerializedData
        {
            get { return (string)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        /// <summary>
        /// SetDefaults runs before Deserialize, so the stored data is read into an instance that
        /// already holds its default values. If any step throws, the exception is published and a
        /// fresh instance is used instead, without SetDefaults, so loading goes on rather than
        /// failing.
        /// </summary>
        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CloseBatchesTaskConfigVM closeBatchesTaskConfigVM;
            try
            {
                closeBatchesTaskConfigVM = new CloseBatchesTaskConfigVM();
                closeBatchesTaskConfigVM.SetDefaults();
                closeBatchesTaskConfigVM.Deserialize(SerializedData);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                closeBatchesTaskConfigVM = new CloseBatchesTaskConfigVM();
            }

            // The same instance feeds the panel's bindings and the outward ScheduledTaskViewModel
            // property, so edits made in the panel are visible through that property.
            stackPanel.DataContext = closeBatchesTaskConfigVM;
            ScheduledTaskViewModel = closeBatchesTaskConfigVM;
        }
    }
}
