/*
 * Edit form for one service category record, with an abbreviation, a name and an active flag.
 * PreLoadData prepares the form from DataSource. Save stamps the editing user into the first row
 * of the dataset's first table, turns the whole dataset into XML and sends it to the remote
 * ICompany service as a create or an edit, chosen by FormMode. Each step catches its own
 * exceptions, shows a message box and returns false instead of throwing.
 */
#region Project Namespaces

using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;

#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class EditServiceType : NordabexBaseEditForm
    {
        private System.ComponentModel.Container components;
        private NordabexGroupBox grpServiceTypeDetails;
        private NordabexLblStrTxtGrp ltgServiceTypeAbv;
        private NordabexLblStrTxtGrp ltgServiceType;
        private NordabexCheckBox chkIsActive;
        private System.Data.DataTable dtbServiceType = new System.Data.DataTable("ServiceType");
        private int intServiceTypeID = new int();

        public EditServiceType()
        {
            InitializeComponent();
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        public int ServiceTypeID
        {
            set { this.intServiceTypeID = value; }
            get { return this.intServiceTypeID; }

        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpServiceTypeDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgServiceType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgServiceTypeAbv = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpServiceTypeDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 137);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpServiceTypeDetails
            // 
            this.grpServiceTypeDetails.Controls.Add(this.ltgServiceType);
            this.grpServiceTypeDetails.Controls.Add(this.ltgServiceTypeAbv);
            this.grpServiceTypeDetails.Controls.Add(this.chkIsActive);
            this.grpServiceTypeDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServiceTypeDetails.Location = new System.Drawing.Point(10, 10);
            this.grpServiceTypeDetails.Name = "grpServiceTypeDetails";
            this.grpServiceTypeDetails.Size = new System.Drawing.Size(276, 112);
            this.grpServiceTypeDetails.TabIndex = 1;
            this.grpServiceTypeDetails.TabStop = false;
            this.grpServiceTypeDetails.Tag = "grpServiceTypeDetails";
            this.grpServiceTypeDetails.Text = "Service Category Details";
            // 
            // ltgServiceType
            // 
            this.ltgServiceType.Expression = "";
            this.ltgServiceType.IsMandatory = true;
            this.ltgServiceType.IsRequired = true;
            this.ltgServiceType.LabelTabIndex = 0;
            this.ltgServiceType.LabelText = "Service type:";
            this.ltgServiceType.LabelWidth = 36;
            this.ltgServiceType.Length = 0;
            this.ltgServiceType.Location = new System.Drawing.Point(10, 66);
            this.ltgServiceType.Name = "ltgServiceType";
            this.ltgServiceType.Size = new System.Drawing.Size(256, 36);
            this.ltgServiceType.TabIndex = 30;
            this.ltgServiceType.Tag = "lcgServiceTypeID";
            this.ltgServiceType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgServiceType.TextBoxCausesValidation = true;
            this.ltgServiceType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgServiceType.TextBoxEnabled = true;
            this.ltgServiceType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgServiceType.TextBoxHeight = 20;
            this.ltgServiceType.TextBoxMaxLength = 50;
            this.ltgServiceType.TextBoxMultiline = false;
            this.ltgServiceType.TextBoxPasswordChar = '\0';
            this.ltgServiceType.TextBoxReadOnly = false;
            this.ltgServiceType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgServiceType.TextBoxTabIndex = 20;
            this.ltgServiceType.TextBoxText = "";
            this.ltgServiceType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgServiceType.TextBoxWidth = 256;
            this.ltgServiceType.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumAllSpecialCharacter;
            this.ltgServiceType.ViewEnabled = false;
            // 
            // ltgServiceTypeAbv
            // 
            this.ltgServiceTypeAbv.Expression = "";
            this.ltgServiceTypeAbv.IsMandatory = true;
            this.ltgServiceTypeAbv.IsRequired = true;
            this.ltgServiceTypeAbv.LabelTabIndex = 0;
            this.ltgServiceTypeAbv.LabelText = "Abbreviation:";
            this.ltgServiceTypeAbv.LabelWidth = 68;
            this.ltgServiceTypeAbv.Length = 0;
            this.ltgServiceTypeAbv.Location = new System.Drawing.Point(10, 20);
            this.ltgServiceTypeAbv.Name = "ltgServiceTypeAbv";
            this.ltgServiceTypeAbv.Size = new System.Drawing.Size(86, 36);
            this.ltgServiceTypeAbv.TabIndex = 10;
            this.ltgServiceTypeAbv.Tag = "ltgAbv";
            this.ltgServiceTypeAbv.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgServiceTypeAbv.TextBoxCausesValidation = true;
            this.ltgServiceTypeAbv.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgServiceTypeAbv.TextBoxEnabled = true;
            this.ltgServiceTypeAbv.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgServiceTypeAbv.TextBoxHeight = 20;
            this.ltgServiceTypeAbv.TextBoxMaxLength = 6;
            this.ltgServiceTypeAbv.TextBoxMultiline = false;
            this.ltgServiceTypeAbv.TextBoxPasswordChar = '\0';
            this.ltgServiceTypeAbv.TextBoxReadOnly = false;
            this.ltgServiceTypeAbv.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgServiceTypeAbv.TextBoxTabIndex = 10;
            this.ltgServiceTypeAbv.TextBoxText = "";
            this.ltgServiceTypeAbv.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgServiceTypeAbv.TextBoxWidth = 67;
            this.ltgServiceTypeAbv.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumAllSpecialCharacter;
            this.ltgServiceTypeAbv.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(96, 41);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(104, 15);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "IsActive";
            // 
            // EditServiceType
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 167);
            this.Controls.Add(this.grpServiceTypeDetails);
            this.Name = "EditServiceType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Service Category";
            this.Controls.SetChildIndex(this.grpServiceTypeDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpServiceTypeDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public override bool PreLoadData()
        {
            try
            {
                // Runs on both paths below; only the abbreviation text box switches to upper case,
                // and the service type name keeps normal casing.
                DisplayTextInUpperCase();
                // A null DataSource means no data was supplied, so the form builds its own;
                // otherwise the supplied data goes through SetDataBindings.
                if (this.DataSource == null)
                    BuildDataSource();
                else
                    SetDataBindings();
                return true;
            }
            catch (FacadeException exp)
            {
                // Facade errors show their own message unchanged; any other exception becomes a
                // generic get-operation message from CustomMessage.
                MessageBox.Show(this, exp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.GetOperation), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        protected override bool Save()
        {
            try
            {
                // Save expects DataSource to be a DataSet whose first table has at least one row.
                // An empty table makes Rows[0] throw, which the general catch reports as a
                // put-operation error, and Save then returns false. The column is added only when
                // missing, so repeated saves reuse it.
                if (((System.Data.DataSet)DataSource).Tables[0].Columns.Contains("UserAltered") == false)
                {
                    ((System.Data.DataSet)DataSource).Tables[0].Columns.Add("UserAltered");

                }
                ((System.Data.DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                ((System.Data.DataSet)DataSource).Tables[0].AcceptChanges();
                // Changes are accepted first, and the XML carries the current values of every
                // table in the dataset.
                string strServiceTypexml = ((System.Data.DataSet)DataSource).GetXml();
                if (this.FormMode == FormModes.Create)
                {
                    RemoteObjects.Invoke<ICompany>(objCompany => objCompany.CreateServiceType(strServiceTypexml));
                }
                else
                {
                    RemoteObjects.Invoke<ICompany>(objCompany => objCompany.EditServiceType(strServiceTypexml));
                }
                return true;
            }

            catch (FacadeException exp)
            {
                // Facade errors on save go to CustomMessage along with eprValidate and the form,
                // unlike the load path, which shows the raw message.
                MessageBox.Show(this, CustomMessage.Get(exp, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.PutOperation), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgServiceTypeAbv.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
    }
}
