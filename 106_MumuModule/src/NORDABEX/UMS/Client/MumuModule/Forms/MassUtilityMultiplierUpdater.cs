/*
 * Windows Forms window that hosts the WPF MassUtilityMultiplierUpdaterControl in its ElementHost
 * and gives the form a new MassUtilityMultiplierUpdaterViewModel. It also guards closing while
 * that view model reports work in progress. When the form is closed and a view model that
 * implements IProcessing is busy, a Yes/No prompt appears. Yes cancels the work and lets the form
 * close, and any other answer keeps the form open.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.MumuModule.Controls;
using NORDABEX.UMS.Client.MumuModule.ViewModels;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Common.MUMUCommon.Interfaces;

namespace NORDABEX.UMS.Client.MumuModule.Forms
{
    public class MassUtilityMultiplierUpdater : NordabexBaseElementHostForm
    {
        private IContainer components;
        private readonly MassUtilityMultiplierUpdaterControl MassUtilityMultiplierUpdaterControl;

        public MassUtilityMultiplierUpdater()
        {
            InitializeComponent();

           MassUtilityMultiplierUpdaterControl = new MassUtilityMultiplierUpdaterControl();

            ElementHost.Child = MassUtilityMultiplierUpdaterControl;
            ViewModel = new MassUtilityMultiplierUpdaterViewModel();

            FormClosing += MassUtilityMultiplierUpdater_FormClosing;
        }
        
        private void MassUtilityMultiplierUpdater_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                var viewModel = ViewModel as IProcessing;
                // A view model that does not implement IProcessing, or one that is not processing,
                // lets the form close with no prompt.
                if (viewModel != null && viewModel.IsProcessing)
                {
                    e.Cancel = MessageBox.Show(@"The form is still processeing are you sure you wish to close?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes;
                    if (!e.Cancel)
                    {
                        viewModel.DoCancel();
                    }
                }
            }
            catch
            {
                // Any exception thrown by the prompt or by DoCancel keeps the form open rather
                // than letting it close in the middle of the work.
                e.Cancel = true;
                MessageBox.Show(string.Format(@"The form is still processing and unable to be closed at this time."));
            }
        }

        protected override void SetManualDataBindings(NORDABEX.UMS.Client.ViewModels.IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
        }

        protected override void ClearManualDataBindings(NORDABEX.UMS.Client.ViewModels.IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);
        }
        
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MassUtilityMultiplierUpdater
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(675, 576);
            Name = "MassUtilityMultiplierUpdater";
            Text = "Mass Utility Multiplier Updater";
            ResumeLayout(false);
        }
    }
}
