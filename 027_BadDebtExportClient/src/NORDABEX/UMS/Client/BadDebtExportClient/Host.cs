/*
 * Windows Forms window that hosts the WPF export view and wires it to a new controller, whose
 * message and error services are bound to this form.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;

namespace NORDABEX.UMS.Client.BadDebtExportClient
{
    public class Host : NordabexBaseElementHostForm
    {
        public Host()
        {
            InitializeComponent();

            var view = new BadDebtExportView();
            // Presenter is set before the controller is built, because its constructor uses it as
            // the owner form for the limit options.
            view.Presenter = this;
            var messageService = new UmsMessageService(this);
            var errorService = new UmsErrorService(this);

            var viewModel = new BadDebtExportController(view, messageService, errorService);

            ElementHost.Child = view;
            view.DataContext = viewModel;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(450, 450);
            Name = "Host";
            Text = "Bad Debt Export";
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
