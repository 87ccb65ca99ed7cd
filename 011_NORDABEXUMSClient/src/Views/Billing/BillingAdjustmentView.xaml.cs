using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers;

namespace NORDABEX.UMS.Client.Views.Billing
{
    /// <summary>
    /// The bill correction view: the bill's header, its detail lines and the comment, with save and cancel.
    /// </summary>
    public partial class BillingAdjustmentView
    {
        public BillingAdjustmentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A reading or date committed on a detail line runs the controller's command for that
        /// column with the line, which copies the value to the other lines sharing the read.
        /// </summary>
        private void Readings_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (!(DataContext is AdjustedBillController controller)) return;

            ICommand command;
            switch (BindingOperations.GetBinding(e.TargetObject, e.Property)?.Path.Path)
            {
                case "CurrentRead": command = controller.CurrentReadChangedCommand; break;
                case "CurrentReadDate": command = controller.CurrentDateChangedCommand; break;
                case "PriorRead": command = controller.StartReadChangedCommand; break;
                case "PriorReadDate": command = controller.StartDateChangedCommand; break;
                default: return;
            }

            var line = (e.TargetObject as FrameworkElement)?.DataContext;
            if (command.CanExecute(line)) command.Execute(line);
        }
    }
}
