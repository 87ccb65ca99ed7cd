using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.ListBox;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerArrangementWizard
{
    partial class CAWWelcome
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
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

        private NordabexLabel lblWelcomeArrangement;
        private NordabexLabel lblWelcomeST1;
        private NordabexListBox lstWarnings;
        private NordabexLabel lblInstruction;
        private NordabexLabel lblArrangementWarningDesc1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblWelcomeArrangement = new NordabexLabel(components);
            this.lblWelcomeST1 = new NordabexLabel(components);
            this.lstWarnings = new NordabexListBox(components);
            this.lblArrangementWarningDesc1 = new NordabexLabel(components);
            this.lblInstruction = new NordabexLabel(components);
            this.SuspendLayout();
            // 
            // lblWelcomeArrangement
            // 
            this.lblWelcomeArrangement.AutoSize = true;
            this.lblWelcomeArrangement.FlatStyle = FlatStyle.System;
            this.lblWelcomeArrangement.Location = new Point(10, 20);
            this.lblWelcomeArrangement.Name = "lblWelcomeArrangement";
            this.lblWelcomeArrangement.Size = new System.Drawing.Size(268, 21);
            this.lblWelcomeArrangement.TabIndex = 5;
            this.lblWelcomeArrangement.Tag = "lblWelcomeArrangement";
            this.lblWelcomeArrangement.Text = "Arrangement Setup Warnings";
            // 
            // lblWelcomeST1
            // 
            this.lblWelcomeST1.AutoSize = true;
            this.lblWelcomeST1.FlatStyle = FlatStyle.System;
            this.lblWelcomeST1.Location = new Point(10, 63);
            this.lblWelcomeST1.Name = "lblWelcomeST1";
            this.lblWelcomeST1.Size = new System.Drawing.Size(349, 13);
            this.lblWelcomeST1.TabIndex = 110;
            this.lblWelcomeST1.Tag = "lblWelcomeCA1";
            this.lblWelcomeST1.Text = "Some arrangement setup warnings have been detected for this customer.";
            // 
            // lstWarnings
            // 
            this.lstWarnings.FormattingEnabled = true;
            this.lstWarnings.Location = new System.Drawing.Point(13, 144);
            this.lstWarnings.Name = "lstWarnings";
            this.lstWarnings.SelectionMode = SelectionMode.MultiExtended;
            this.lstWarnings.Size = new System.Drawing.Size(397, 225);
            this.lstWarnings.TabIndex = 111;
            this.lstWarnings.WillNotifyStateChange = true;
            // 
            // lblArrangementWarningDesc1
            // 
            this.lblArrangementWarningDesc1.AutoSize = false;
            this.lblArrangementWarningDesc1.FlatStyle = FlatStyle.System;
            this.lblArrangementWarningDesc1.Location = new Point(11, 95);
            this.lblArrangementWarningDesc1.Name = "lblArrangementWarningDesc1";
            this.lblArrangementWarningDesc1.Size = new System.Drawing.Size(390, 30);
            this.lblArrangementWarningDesc1.TabIndex = 112;
            this.lblArrangementWarningDesc1.Tag = "lblArrangementWarningDesc1";
            this.lblArrangementWarningDesc1.Text = "Please review these warnings to determine if it is appropriate to continue setting up the payment arrangement.";
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.FlatStyle = FlatStyle.System;
            this.lblInstruction.Location = new Point(11, 380);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(255, 13);
            this.lblInstruction.TabIndex = 113;
            this.lblInstruction.Tag = "lblInstruction";
            this.lblInstruction.Text = "Click Next to continue with setting up the arrangement.";
            // 
            // CAWWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.lblArrangementWarningDesc1);
            this.Controls.Add(this.lstWarnings);
            this.Controls.Add(this.lblWelcomeST1);
            this.Controls.Add(this.lblWelcomeArrangement);
            this.Location = new System.Drawing.Point(175, 0);
            this.Name = "CAWWelcome";
            this.Size = new System.Drawing.Size(425, 403);
            this.Load += new System.EventHandler(CAWWelcome_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
