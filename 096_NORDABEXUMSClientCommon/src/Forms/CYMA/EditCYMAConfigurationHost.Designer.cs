
 namespace NORDABEX.UMS.Client.Common.Forms.CYMA
{
    partial class EditCYMAConfigurationHost
    {
 
        #region Method

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(250, 250);
            this.Name = "EditCYMADirectConfiguration";
            this.ResumeLayout(false);
            this.Text = "Edit CYMA Direct Configuration";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
        #endregion 
    }
}
