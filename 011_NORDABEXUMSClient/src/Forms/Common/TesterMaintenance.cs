/*
 * Hosts a TesterMaintenanceControl inside this WinForms window through the base class's
 * ElementHost and connects the form to its view model. When a view model is bound, the form
 * becomes its owner and closes itself when the view model raises RequestClose. Unbinding reverses
 * both steps before the base class clears its own bindings.
 */
using NORDABEX.UMS.Client.Controls.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Testers;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Forms.Common
{
    /// <summary>
    /// WPF based form built around <see cref="TesterMaintenanceControl"/> for tester maintenance.
    /// </summary>
    public class TesterMaintenance : NordabexBaseElementHostForm
    {
        private readonly TesterMaintenanceControl? ContentControl;
        private IContainer? components;

        /// <summary>
        /// Initializes a new instance of the <see cref="TesterMaintenance"/> class.
        /// </summary>
        public TesterMaintenance()
        {
            InitializeComponent();

            ContentControl = new();

            // Set as the host's child once, so the same control lives as long as the form.
            ElementHost.Child = ContentControl;
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            // A view model of any other type throws instead of being bound.
            if (ViewModel is not TesterMaintenanceViewModel _ViewModel)
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            _ViewModel.Owner = this;
            _ViewModel.RequestClose += TesterMaintenance_RequestClose;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            if (ViewModel is not TesterMaintenanceViewModel _ViewModel)
                throw new ArgumentException("Type mismatch", nameof(ViewModel));

            // Undone in the reverse order of binding, and before the base class clears its own
            // bindings.
            _ViewModel.RequestClose -= TesterMaintenance_RequestClose;
            _ViewModel.Owner = null;

            base.ClearManualDataBindings(ViewModel);
        }

        /// <summary>
        /// Lets the view model end the window through the form's normal Close.
        /// </summary>
        private void TesterMaintenance_RequestClose(object? sender, RequestCloseEventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(694, 422);
            Name = "TesterMaintenance";
            Text = "Tester Maintenance";
            ResumeLayout(false);
        }
    }
}
