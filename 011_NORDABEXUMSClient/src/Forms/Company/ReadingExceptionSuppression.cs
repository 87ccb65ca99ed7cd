/*
 * Hosts a WPF reading exception suppression control inside a WinForms element-host form, pairs it
 * with a new view model, and lets that view model veto closing. On close, any pending grid edit is
 * committed first, then the view model read back from the control's DataContext decides whether
 * the close goes ahead.
 */
using NORDABEX.UMS.Client.Controls.Company;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using System.ComponentModel;
using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Company
{
    public class ReadingExceptionSuppression : NordabexBaseElementHostForm
    {
        private readonly ReadingExceptionSuppressionControl ReadingExceptionSuppressionControl;
        private IContainer components;
        public ReadingExceptionSuppression()
        {
            // Runs first so that the resource-based title set below replaces the placeholder Text
            // it assigns.
            InitializeComponent();
            ReadingExceptionSuppressionControl = new ReadingExceptionSuppressionControl();
            ElementHost.Child = ReadingExceptionSuppressionControl;
            ViewModel = new ReadingExceptionSuppressionViewModel();
            Text = ResourceHolder.GetString("ReadingExceptionSuppression");
            FormClosing += ReadingExceptionSuppression_FormClosing;
        }
        private void ReadingExceptionSuppression_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits an unfinished cell edit so the view model's closing check sees the value
            // just typed rather than the last committed one.
            if (ReadingExceptionSuppressionControl.SuppressExceptionGrid.DataGridView.IsCurrentRowDirty)
            {
                ReadingExceptionSuppressionControl.SuppressExceptionGrid.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            ReadingExceptionSuppressionViewModel viewModel = ReadingExceptionSuppressionControl.DataContext as ReadingExceptionSuppressionViewModel;
            // A false result from the view model sets Cancel and keeps the form open; true lets
            // the close continue.
            e.Cancel = !viewModel.MainFormClosing_EventHandler();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "ReadingExceptionSuppression";
        }
    }
}
