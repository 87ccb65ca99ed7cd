/*
 * Turns the export task's stored settings into a view model on load. It creates one, applies
 * defaults, then deserializes SerializedData over them. Any exception in these steps is published
 * and a new view model is used instead. The result becomes the DataContext of stackPanel and the
 * value of ScheduledTaskViewModel.
 */
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for ExportGLTransactionDetailTaskConfigControl.xaml
    /// </summary>
    public partial class ExportGLTransactionDetailTaskConfigControl : NordabexUserControl
    {
        /// <summary>
        /// Null by default and two-way by default.
        /// </summary>
        public static readonly DependencyProperty SerializedDataProperty =
            DependencyProperty.Register("SerializedData", typeof(String), typeof(ExportGLTransactionDetailTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

       
        public ExportGLTransactionDetailTaskConfigControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
         DependencyProperty.Register("ScheduledTaskViewModel", typeof(ExportGLTransactionDetailTaskConfigVM), typeof(ExportGLTransactionDetailTaskConfigControl),
         new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ExportGLTransactionDetailTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as ExportGLTransactionDetailTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }
        public string SerializedData
        {
            get { return (String)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ExportGLTransactionDetailTaskConfigVM vm;
            try
            {
                vm = new ExportGLTransactionDetailTaskConfigVM();
                // Defaults come first, so whatever Deserialize assigns overrides them.
                vm.SetDefaults();
                // SerializedData is passed on even when it is null or blank, since there is no
                // blank check here.
                vm.Deserialize(SerializedData);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                // The fallback instance skips SetDefaults, so it starts from the constructor's
                // values only.
                vm = new ExportGLTransactionDetailTaskConfigVM();
            }

            stackPanel.DataContext = vm;
            ScheduledTaskViewModel = vm;
        }
    }
}
