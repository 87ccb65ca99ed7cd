/*
 * Dialog form with one labelled text box for a path and filename and a Browse button that fills
 * that box from a file-open dialog. The OK/Cancel group comes from the base edit form and is only
 * placed and named here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Payments {
	public class EnterPathAndFilename: NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm {
		public EnterPathAndFilename() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox1;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnBrowse;
		private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgPathFilename;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.nordabexGroupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.btnBrowse = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.ltgPathFilename = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.nordabexGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(216, 91);
			this.ocgOKCancel.Name = "ocgOKCancel";
			// 
			// nordabexGroupBox1
			// 
			this.nordabexGroupBox1.Controls.Add(this.btnBrowse);
			this.nordabexGroupBox1.Controls.Add(this.ltgPathFilename);
			this.nordabexGroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.nordabexGroupBox1.Location = new System.Drawing.Point(10, 10);
			this.nordabexGroupBox1.Name = "nordabexGroupBox1";
			this.nordabexGroupBox1.Size = new System.Drawing.Size(361, 66);
			this.nordabexGroupBox1.TabIndex = 1;
			this.nordabexGroupBox1.TabStop = false;
			this.nordabexGroupBox1.Text = "File details";
			// 
			// btnBrowse
			// 
			this.btnBrowse.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnBrowse.Image = null;
			this.btnBrowse.Location = new System.Drawing.Point(276, 33);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 20;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// ltgPathFilename
			// 
			this.ltgPathFilename.IsMandatory = false;
			this.ltgPathFilename.IsRequired = false;
			this.ltgPathFilename.LabelTabIndex = 0;
			this.ltgPathFilename.LabelText = "Path and filename:";
			this.ltgPathFilename.LabelWidth = 96;
			this.ltgPathFilename.Location = new System.Drawing.Point(10, 20);
			this.ltgPathFilename.Name = "ltgPathFilename";
			this.ltgPathFilename.Size = new System.Drawing.Size(256, 36);
			this.ltgPathFilename.TabIndex = 10;
			this.ltgPathFilename.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgPathFilename.TextBoxCausesValidation = true;
			this.ltgPathFilename.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgPathFilename.TextBoxEnabled = true;
			this.ltgPathFilename.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgPathFilename.TextBoxHeight = 20;
			this.ltgPathFilename.TextBoxMaxLength = 32767;
			this.ltgPathFilename.TextBoxMultiline = false;
			this.ltgPathFilename.TextBoxPasswordChar = '\0';
			this.ltgPathFilename.TextBoxReadOnly = false;
			this.ltgPathFilename.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgPathFilename.TextBoxTabIndex = 1;
			this.ltgPathFilename.TextBoxText = "";
			this.ltgPathFilename.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgPathFilename.TextBoxWidth = 256;
			// 
			// EnterPathAndFilename
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(381, 121);
			this.Controls.Add(this.nordabexGroupBox1);
			this.Name = "EnterPathAndFilename";
			this.Text = "Enter Path And Filename";
			this.Controls.SetChildIndex(this.nordabexGroupBox1, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.nordabexGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void nordabexOKCancelBtnGrp1_CancelClicked() {
			this.Close();
		}

		private void btnBrowse_Click(object sender, System.EventArgs e) {
			using (OpenFileDialog dlg = new OpenFileDialog()) {
				// Lets the user pick a name that does not exist yet, such as a new file to be
				// written.
				dlg.CheckFileExists = false;
				// Only an OK result replaces the text box contents; cancelling the dialog leaves
				// whatever was typed.
				if (dlg.ShowDialog(this) == DialogResult.OK) {
					this.ltgPathFilename.TextBoxText = dlg.FileName;
				}
			}
		}

	}
}
