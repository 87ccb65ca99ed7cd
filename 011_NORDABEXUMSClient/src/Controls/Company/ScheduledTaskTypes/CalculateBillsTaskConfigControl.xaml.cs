/*
 * Builds the view model behind a bill-calculation task's settings panel when the control loads,
 * either new or parsed from the SerializedData text. A failure is published and replaced by a new
 * instance. The chosen view model gets a WinForms owner window, found by walking up the visual
 * tree. It then becomes the DataContext of stackPanel and the value of ScheduledTaskViewModel,
 * which binds two-way by default so an outer binding can pick it up.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.Client.Presentation;

using System.Windows.Forms;
using System.Windows.Media;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for CalculateBillsTaskConfigControl.xaml
    /// </summary>
    public partial class CalculateBillsTaskConfigControl : NordabexUserControl
    {
        /// <summary>
        /// Holds the task's settings as text and is read in the Loaded handler. It is null by
        /// default and two-way by default, so a XAML binding without a Mode still writes back.
        /// </summary>
        public static readonly DependencyProperty SerializedDataProperty =
            DependencyProperty.Register("SerializedData", typeof(String), typeof(CalculateBillsTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public CalculateBillsTaskConfigControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
            DependencyProperty.Register("ScheduledTaskViewModel", typeof(CalculateBillsTaskConfigVM), typeof(CalculateBillsTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public CalculateBillsTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as CalculateBillsTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }
        public string SerializedData
        {
            get { return (String)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CalculateBillsTaskConfigVM vm = null;
            try
            {
                // Whitespace counts as empty, so a value such as "  " yields a new view model
                // instead of reaching the parser.
                if (string.IsNullOrWhiteSpace(SerializedData))
                {
                    vm = new CalculateBillsTaskConfigVM();
                }
                else
                {
                    vm = CalculateBillsTaskConfigVM.FromSerializedData(SerializedData);
                }
            }
            catch(Exception ex)
            {
                // A failure in either branch is published and a default view model takes its
                // place, so the panel still opens.
                Publisher.Publish(ex);
                vm = new CalculateBillsTaskConfigVM();
            }

            // The owner is null when no NordabexWindow sits above this control in the visual tree;
            // it is passed on to the limit options view model.
            IWin32Window owner = FindAncestor< NordabexWindow>(sender as DependencyObject)?.OwnerForm ;
            vm.BaseLimitOptionsViewModel.Owner = owner;
            
            stackPanel.DataContext = vm;
            ScheduledTaskViewModel = vm;
        }

        /// <summary>
        /// Walks up the parents recursively until one is of type T and returns it, or returns null
        /// once GetParent reaches the root.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject dependencyObject) 
            where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(dependencyObject);
            if (parent == null) return null;

            var parentT = parent as T;
            return parentT ?? FindAncestor<T>(parent);
        }
    }
}
