/*
 * Hosts any report view passed in, taking the window name, caption, client size and border style
 * as arguments; the defaults of 585 by 550 and a sizable border match the fixed report hosts.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class ReportHost : NordabexBaseElementHostForm
    {
        public ReportHost(NordabexUserControl reportView, string name, string text, int width = 585, int height = 550, FormBorderStyle formBorderStyle = FormBorderStyle.Sizable) : base(reportView)
        {
            SuspendLayout();
            Name = name;
            Text = text;
            ShowIcon = false;
            FormBorderStyle = formBorderStyle;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(width, height);
            ResumeLayout(false);
        }
    }
}
