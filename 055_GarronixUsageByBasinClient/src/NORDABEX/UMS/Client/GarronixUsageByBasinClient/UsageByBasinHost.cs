/*
 * WinForms host form for the report, whose ElementHost shows the WPF View inside a resizable,
 * titled window.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.GarronixUsageByBasinClient;

namespace NORDABEX.UMS.Client.GarronixUsageByBasinClient
{
   public class UsageByBasinHost : NordabexBaseElementHostForm
   {
      public UsageByBasinHost() : base()
      {
         InitializeComponent();
         ElementHost.Child = new View();
      }

      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // UsageByBasinHost
         // 
         this.BackgroundImageLayout = ImageLayout.None;
         this.ClientSize = new System.Drawing.Size(600, 460);
         this.FormBorderStyle = FormBorderStyle.Sizable;
         this.Name = "UsageByBasinHost";
         this.ShowIcon = false;
         this.Text = "Usage By Basin Report";
         this.ResumeLayout(false);
      }
   }
}
