using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for AgedReceivablesTaskConfigControl.xaml
    /// </summary>
    public partial class AgedReceivablesTaskConfigControl : NordabexUserControl
    {
        /// <summary>
        /// Two-way by default, so the configuration text written by the view model flows back to
        /// whatever owns the task.
        /// </summary>
        public static readonly DependencyProperty SerializedDataProperty = DependencyProperty.Register("SerializedData", typeof(string), typeof(AgedReceivablesTaskConfigControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
        DependencyProperty.Register("ScheduledTaskViewModel", typeof(AgedReceivablesTaskConfigVM), typeof(AgedReceivablesTaskConfigControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public AgedReceivablesTaskConfigControl()
        {
            InitializeComponent();
        }

        public AgedReceivablesTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as AgedReceivablesTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }

        public string SerializedData
        {
            get { return (string)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        /// <summary>
        /// Builds the view model from the stored text; empty text or text that cannot be read
        /// yields a default configuration, and the error is published instead of stopping the
        /// screen.
        /// </summary>
        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            AgedReceivablesTaskConfigVM atvm = null;
            try
            {
                if (string.IsNullOrWhiteSpace(SerializedData))
                {
                    atvm = new AgedReceivablesTaskConfigVM();
                }
                else
                {
                    atvm = AgedReceivablesTaskConfigVM.FromSerializedData(SerializedData);
                }
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                atvm = new AgedReceivablesTaskConfigVM();
            }

            // The owner may be null when no NordabexWindow is found above this control; that null
            // is passed on as the dialog owner.
            IWin32Window owner = FindAncestor<NordabexWindow>(sender as DependencyObject)?.OwnerForm;

            atvm.BaseLimitOptionsViewModel.Owner = owner;

            // The view model is set on the tab control and also published through the dependency
            // property so the host can read it.
            stackPanel.DataContext = atvm;
            ScheduledTaskViewModel = atvm;
        }

        /// <summary>
        /// Finds the Visual inside the tree for the first Visual of type <typeparam name="T"/>
        /// </summary>
        /// <typeparam name="T">The type of the Visual in which we are searching</typeparam>
        /// <param name="dependencyObject">The dependency object in which we are searching for the Visual</param>
        /// <returns>the Visual of type <typeparam name="T"/></returns>
        public static T FindAncestor<T>(DependencyObject dependencyObject)
            where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(dependencyObject);

            if (parent == null)
                return null;

            var parentT = parent as T;

            return parentT ?? FindAncestor<T>(parent);
        }
    }
}
