/*
 * A WinForms form that hosts the WPF View in its ElementHost and sets its size limits.
 * Controller.Show creates it, reads the view back from ElementHost.Child and shows it as an MDI
 * child.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.TTechClient
{
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Required to conform to ISS software.")]
    public class Host : NordabexBaseElementHostForm
    {
        #region Constructors

        public Host()
        {
            this.InitializeComponent();

            this.ElementHost.Child = new View();
        }

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.BackgroundImageLayout = ImageLayout.None;
            this.MinimumSize = new System.Drawing.Size(220, 195);
            this.ClientSize = new System.Drawing.Size(400, 195);
            this.MaximumSize = new System.Drawing.Size(2147483647, 245);
            this.Name = "TTech";
            this.ResumeLayout(false);
            this.Text = "T Tech";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }

        #endregion
    }
}
