using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public class ExportGLFindAndReplace : NordabexBaseEditForm
    {
        private System.ComponentModel.IContainer components;
        private NordabexGroupBox grpFindReplace;
        private NordabexLblComboGrp lcgFind;
        private NordabexLblComboGrp lcgReplace;

        public ExportGLFindAndReplace()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lcgFind = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgReplace = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpFindReplace = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpFindReplace.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(127, 124);
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // lcgFind
            // 
            this.lcgFind.AddBlankRow = false;
            this.lcgFind.ComboBoxCausesValidation = false;
            this.lcgFind.ComboBoxDataSource = null;
            this.lcgFind.ComboBoxDisplayMember = "";
            this.lcgFind.ComboBoxEnabled = true;
            this.lcgFind.ComboBoxItemHeight = 13;
            this.lcgFind.ComboBoxMaxDropDownItems = 8;
            this.lcgFind.ComboBoxMaxLength = 0;
            this.lcgFind.ComboBoxSelectedIndex = -1;
            this.lcgFind.ComboBoxSelectedItem = null;
            this.lcgFind.ComboBoxSelectedText = "";
            this.lcgFind.ComboBoxSelectedValue = null;
            this.lcgFind.ComboBoxSorted = false;
            this.lcgFind.ComboBoxTabIndex = 1;
            this.lcgFind.ComboBoxText = "";
            this.lcgFind.ComboBoxValueMember = "";
            this.lcgFind.ComboBoxWidth = 250;
            this.lcgFind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgFind.IsMandatory = false;
            this.lcgFind.IsRequired = false;
            this.lcgFind.LabelTabIndex = 0;
            this.lcgFind.LabelText = "Find what:";
            this.lcgFind.LabelWidth = 56;
            this.lcgFind.Location = new System.Drawing.Point(10, 10);
            this.lcgFind.Name = "lcgFind";
            this.lcgFind.Size = new System.Drawing.Size(252, 37);
            this.lcgFind.TabIndex = 20;
            this.lcgFind.Tag = "lcgFind";
            // 
            // lcgReplace
            // 
            this.lcgReplace.AddBlankRow = false;
            this.lcgReplace.ComboBoxCausesValidation = false;
            this.lcgReplace.ComboBoxDataSource = null;
            this.lcgReplace.ComboBoxDisplayMember = "";
            this.lcgReplace.ComboBoxEnabled = true;
            this.lcgReplace.ComboBoxItemHeight = 13;
            this.lcgReplace.ComboBoxMaxDropDownItems = 8;
            this.lcgReplace.ComboBoxMaxLength = 0;
            this.lcgReplace.ComboBoxSelectedIndex = -1;
            this.lcgReplace.ComboBoxSelectedItem = null;
            this.lcgReplace.ComboBoxSelectedText = "";
            this.lcgReplace.ComboBoxSelectedValue = null;
            this.lcgReplace.ComboBoxSorted = false;
            this.lcgReplace.ComboBoxTabIndex = 1;
            this.lcgReplace.ComboBoxText = "";
            this.lcgReplace.ComboBoxValueMember = "";
            this.lcgReplace.ComboBoxWidth = 250;
            this.lcgReplace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgReplace.IsMandatory = false;
            this.lcgReplace.IsRequired = false;
            this.lcgReplace.LabelTabIndex = 0;
            this.lcgReplace.LabelText = "Replace with:";
            this.lcgReplace.LabelWidth = 70;
            this.lcgReplace.Location = new System.Drawing.Point(10, 57);
            this.lcgReplace.Name = "lcgReplace";
            this.lcgReplace.Size = new System.Drawing.Size(252, 37);
            this.lcgReplace.TabIndex = 20;
            this.lcgReplace.Tag = "lcgReplace";
            // 
            // grpFindReplace
            // 
            this.grpFindReplace.Controls.Add(this.lcgFind);
            this.grpFindReplace.Controls.Add(this.lcgReplace);
            this.grpFindReplace.FlatStyle = FlatStyle.System;
            this.grpFindReplace.Location = new System.Drawing.Point(10, 10);
            this.grpFindReplace.Name = "grpFindReplace";
            this.grpFindReplace.Size = new System.Drawing.Size(272, 104);
            this.grpFindReplace.TabIndex = 1;
            this.grpFindReplace.TabStop = false;
            this.grpFindReplace.Tag = "grpFindReplace";
            // 
            // ExportGLFindAndReplace
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 154);
            this.Controls.Add(this.grpFindReplace);
            this.Name = "ExportGLFindAndReplace";
            this.Tag = "FindAndReplace";
            this.Text = "Find and Replace";
            this.Load += new System.EventHandler(this.ExportGLFindAndReplace_Load);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpFindReplace, 0);
            this.grpFindReplace.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        DataTable dtbGLAccountsFind;
        DataTable dtbGLAccountsReplace;

        private void ExportGLFindAndReplace_Load(object sender, EventArgs e)
        {
            this.lcgFind.Bind(this.dtbGLAccountsFind, "GLAccountNo", "GLAccountID");
            this.lcgReplace.Bind(this.dtbGLAccountsReplace, "GLAccountNo", "GLAccountID");

            this.lcgFind.ComboBoxSelectedIndex = 0;
            this.lcgReplace.ComboBoxSelectedIndex = 0;
        }

        #region Properties
        public DataTable GLAccountList
        {
            set
            {
                this.dtbGLAccountsFind = value.Copy();
                this.dtbGLAccountsReplace = value.Copy();
            }
        }

        public string FindGLAccountId
        {
            get { return this.lcgFind.ComboBoxSelectedValue.ToString(); }
        }

        public string ReplaceGLAccountId
        {
            get { return this.lcgReplace.ComboBoxSelectedValue.ToString(); }
        }

        public string FindGLAccountNo
        {
            get { return ((DataRowView)this.lcgFind.ComboBoxSelectedItem).Row[1].ToString(); }
        }

        public string ReplaceGLAccountNo
        {
            get { return ((DataRowView)this.lcgReplace.ComboBoxSelectedItem).Row[1].ToString(); }
        }
        #endregion
    }
}
