/*
 * Shows a given view in a resizable window. On the form's first Load, if the hosted child is an
 * AmrDirectConfigView, the window is sized to that view's rendered content. The constructor sets
 * the window chrome inside a suspended layout and subscribes the one-time Load handler.
 */
using System;

using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Inventory;

namespace NORDABEX.UMS.Client.Forms.Inventory
{
    public class AmrDirectConfigHost : NordabexBaseElementHostForm
    {
        public AmrDirectConfigHost(Presentation.NordabexUserControl configView, string name, string text, FormBorderStyle formBorderStyle = FormBorderStyle.Sizable) : base(configView)
        {
            SuspendLayout();
            Name = name;
            Text = text;
            ShowIcon = false;
            FormBorderStyle = formBorderStyle;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            Load += AmrDirectConfigHost_Load;

            ResumeLayout(false);
        }

        private void AmrDirectConfigHost_Load(object sender, EventArgs e)
        {
            // Only an AmrDirectConfigView child resizes the form; any other view keeps the default
            // size.
            if (ElementHost.Child is AmrDirectConfigView view)
            {
                var contentSize = view.GetContentPanelRenderSize();
                // Adds a 50-pixel margin to each dimension, and the int cast drops any fraction:
                // content rendered at 400.6×300 gives a 450×350 form.
                this.Width = (int)contentSize.Width + 50;
                this.Height = (int)contentSize.Height + 50;
            }

            // Unsubscribing makes the sizing run on the first load only.
            Load -= AmrDirectConfigHost_Load;
        }
    }
}
