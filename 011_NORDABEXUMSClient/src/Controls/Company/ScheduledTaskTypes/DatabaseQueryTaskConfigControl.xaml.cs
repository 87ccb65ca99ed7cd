/*
 * Builds the view model for a database-query task's settings when the control loads, and makes it
 * the DataContext of tabControl and the value of ScheduledTaskViewModel. Empty or whitespace
 * SerializedData gives a new view model; anything else is parsed. The control also subscribes to
 * the view model's PropertyChanged, so switching DecryptPersonalInfo on needs the user's
 * confirmation.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Controls.Company.ScheduledTaskTypes
{
    /// <summary>
    /// Interaction logic for DatabaseQueryTaskConfigControl.xaml
    /// </summary>
    public partial class DatabaseQueryTaskConfigControl : NordabexUserControl
    {
        /// <summary>
        /// Holds the settings text read on load; it is null by default and binds two-way by
        /// default.
        /// </summary>
        public static readonly DependencyProperty SerializedDataProperty =
            DependencyProperty.Register("SerializedData", typeof(String), typeof(DatabaseQueryTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public DatabaseQueryTaskConfigControl()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty ScheduledTaskViewModelProperty =
            DependencyProperty.Register("ScheduledTaskViewModel", typeof(DatabaseQueryTaskConfigVM), typeof(DatabaseQueryTaskConfigControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DatabaseQueryTaskConfigVM ScheduledTaskViewModel
        {
            get { return GetValue(ScheduledTaskViewModelProperty) as DatabaseQueryTaskConfigVM; }
            set { SetValue(ScheduledTaskViewModelProperty, value); }
        }
        public string SerializedData
        {
            get { return (String)GetValue(SerializedDataProperty); }
            set { SetValue(SerializedDataProperty, value); }
        }

        /// <summary>
        /// Like the other panels, settings that FromSerializedData cannot read fall back to a new
        /// view model.
        /// </summary>
        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            DatabaseQueryTaskConfigVM vm = null;

            if (string.IsNullOrWhiteSpace(SerializedData))
            {
                vm = new DatabaseQueryTaskConfigVM();
            }
            else
            {
                // Only the parse is guarded: a blank value never reaches FromSerializedData, and a
                // failure there is published before the default is used.
                try
                {
                    vm = DatabaseQueryTaskConfigVM.FromSerializedData(SerializedData);
                }
                catch (Exception ex)
                {
                    Publisher.Publish(ex);
                    vm = new DatabaseQueryTaskConfigVM();
                }
            }

            // The subscription is made after the view model is chosen, so the fallback instance is
            // watched too.
            vm.PropertyChanged += Vm_PropertyChanged;

            tabControl.DataContext = vm;
            ScheduledTaskViewModel = vm;
        }

        /// <summary>
        /// Acts only when DecryptPersonalInfo turns true. It shows a warning with OK and Cancel and
        /// writes the answer back, so Cancel sets the flag to false and OK leaves it true. A sender
        /// of another type, or a false value, falls through via the null-conditional and ?? false.
        /// </summary>
        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DecryptPersonalInfo")
            {
                if ((sender as DatabaseQueryTaskConfigVM)?.DecryptPersonalInfo ?? false)
                {
                    (sender as DatabaseQueryTaskConfigVM).DecryptPersonalInfo =
                        MessageBox.Show(Globalization.GetMessage(Utils.Enumerations.ClientMessageName.MSG_SENSITIVE_DATA_WARNING),
                                        Globalization.GetMessage(Utils.Enumerations.ClientMessageName.MSG_SENSITIVE_DATA_TITLE),
                                        MessageBoxButton.OKCancel) == MessageBoxResult.OK;
                }
            }
        }
    }
}
