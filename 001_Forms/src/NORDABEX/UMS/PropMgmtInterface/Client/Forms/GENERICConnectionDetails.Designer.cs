using NORDABEX.UMS.FWK.UI.GroupBox;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace NORDABEX.UMS.PropMgmtInterface.Client.Forms
{
    partial class GENERICConnectionDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDetails = new NordabexGroupBox(this.components);
            this.ofdOutputFolder = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            //
            // grpDetails
            //
            this.grpDetails.BackgroundImageLayout = ImageLayout.None;
            this.grpDetails.Controls.Add(this.ofdOutputFolder);
            this.grpDetails.FlatStyle = FlatStyle.System;
            this.grpDetails.Location = new System.Drawing.Point(0, 0);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(527, 420);
            this.grpDetails.TabIndex = 0;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Details";
            //
            // ofdOutputFolder
            //
            this.ofdOutputFolder.BrowseButtonHeight = 23;
            this.ofdOutputFolder.BrowseButtonLocationX = 260;
            this.ofdOutputFolder.BrowseButtonLocationY = 16;
            this.ofdOutputFolder.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofdOutputFolder.BrowseButtonTag = "btnBrowse";
            this.ofdOutputFolder.BrowseButtonText = "Browse";
            this.ofdOutputFolder.HeaderLabelText = "Output Folder:";
            this.ofdOutputFolder.HeaderLabelWidth = 74;
            this.ofdOutputFolder.Location = new System.Drawing.Point(11, 19);
            this.ofdOutputFolder.MessageKey = "";
            this.ofdOutputFolder.Name = "ofdOutputFolder";
            this.ofdOutputFolder.Size = new System.Drawing.Size(510, 48);
            this.ofdOutputFolder.TabIndex = 0;
            this.ofdOutputFolder.Tag = "ofdOutputFolder";
            this.ofdOutputFolder.TextBoxHeight = 20;
            this.ofdOutputFolder.TextBoxWidth = 250;
            //
            // GENERICConnectionDetails
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpDetails);
            this.Name = "AMSIConnectionDetails";
            this.Size = new System.Drawing.Size(527, 420);
            this.grpDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private NordabexGroupBox grpDetails;
        private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog ofdOutputFolder;
    }
}
