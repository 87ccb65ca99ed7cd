/*
 * Provides a dialog for entering a permit number and description for a location. When a data
 * source is set, FormLoad binds it to the fields. Save copies the trimmed text of both fields, the
 * parent location ID and the current user into the first row of the data set's LocationPermit
 * table. It then passes the form's XML to the remote location service. ParentID must be set before
 * Save, because it becomes the row's LocationID.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Common
{
    public class AddEditLocationPermit : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Designer Values
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPermitDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPermitNo;
        private string strPermitNo;
        private string strDescription;
        /// <summary>
        /// Backs ParentID; Save writes it to the row's LocationID column, so it stays 0 unless the
        /// caller sets ParentID first.
        /// </summary>
        private int intParentID;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDescription;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox NordabexTextBox;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        #endregion
        /// <summary>
        /// Company and user are read from NORDABEXInit once, when the form is constructed. Later
        /// changes to those values do not reach this form.
        /// </summary>
        private int intCompanyID = NORDABEXInit.CompanyID;
        private int intUserID = NORDABEXInit.UserIDNo;
        /// <summary>
        /// Created with the form and released in Dispose together with the designer components.
        /// </summary>
        private DataTable dtbUdcValue = new DataTable();

        public AddEditLocationPermit()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (dtbUdcValue != null)
                {
                    dtbUdcValue.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpPermitDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgPermitNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDescription = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpPermitDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 132);
            this.ocgOKCancel.TabIndex = 1;
            // 
            // grpPermitDetails
            // 
            this.grpPermitDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPermitDetails.Controls.Add(this.ltgPermitNo);
            this.grpPermitDetails.Controls.Add(this.ltgDescription);
            this.grpPermitDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPermitDetails.Location = new System.Drawing.Point(10, 10);
            this.grpPermitDetails.Name = "grpPermitDetails";
            this.grpPermitDetails.Size = new System.Drawing.Size(298, 115);
            this.grpPermitDetails.TabIndex = 0;
            this.grpPermitDetails.TabStop = false;
            this.grpPermitDetails.Tag = "grpPermitDetails";
            this.grpPermitDetails.Text = "Permit details";
            this.grpPermitDetails.ViewEnabled = false;
            // 
            // ltgPermitNo
            // 
            this.ltgPermitNo.Expression = "";
            this.ltgPermitNo.IsMandatory = true;
            this.ltgPermitNo.IsRequired = false;
            this.ltgPermitNo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgPermitNo.LabelTabIndex = 0;
            this.ltgPermitNo.LabelText = "Permit No.:";
            this.ltgPermitNo.LabelWidth = 59;
            this.ltgPermitNo.Length = 0;
            this.ltgPermitNo.Location = new System.Drawing.Point(10, 20);
            this.ltgPermitNo.Name = "ltgPermitNo";
            this.ltgPermitNo.Size = new System.Drawing.Size(278, 36);
            this.ltgPermitNo.TabIndex = 0;
            this.ltgPermitNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPermitNo.TextBoxCausesValidation = true;
            this.ltgPermitNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPermitNo.TextBoxEnabled = true;
            this.ltgPermitNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPermitNo.TextBoxHeight = 20;
            this.ltgPermitNo.TextBoxMaxLength = 50;
            this.ltgPermitNo.TextBoxMultiline = false;
            this.ltgPermitNo.TextBoxPasswordChar = '\0';
            this.ltgPermitNo.TextBoxReadOnly = false;
            this.ltgPermitNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPermitNo.TextBoxTabIndex = 1;
            this.ltgPermitNo.TextBoxText = "";
            this.ltgPermitNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPermitNo.TextBoxWidth = 278;
            this.ltgPermitNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgPermitNo.ViewEnabled = false;
            this.ltgPermitNo.Load += new System.EventHandler(this.ltgPermitNo_Load);
            // 
            // ltgDescription
            // 
            this.ltgDescription.Expression = "";
            this.ltgDescription.IsMandatory = true;
            this.ltgDescription.IsRequired = false;
            this.ltgDescription.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgDescription.LabelTabIndex = 0;
            this.ltgDescription.LabelText = "Description:";
            this.ltgDescription.LabelWidth = 63;
            this.ltgDescription.Length = 0;
            this.ltgDescription.Location = new System.Drawing.Point(10, 62);
            this.ltgDescription.Name = "ltgDescription";
            this.ltgDescription.Size = new System.Drawing.Size(278, 36);
            this.ltgDescription.TabIndex = 1;
            this.ltgDescription.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDescription.TextBoxCausesValidation = true;
            this.ltgDescription.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDescription.TextBoxEnabled = true;
            this.ltgDescription.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDescription.TextBoxHeight = 20;
            this.ltgDescription.TextBoxMaxLength = 50;
            this.ltgDescription.TextBoxMultiline = false;
            this.ltgDescription.TextBoxPasswordChar = '\0';
            this.ltgDescription.TextBoxReadOnly = false;
            this.ltgDescription.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDescription.TextBoxTabIndex = 1;
            this.ltgDescription.TextBoxText = "";
            this.ltgDescription.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDescription.TextBoxWidth = 278;
            this.ltgDescription.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgDescription.ViewEnabled = false;
            // 
            // NordabexTextBox
            // 
            this.NordabexTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NordabexTextBox.IsMandatory = false;
            this.NordabexTextBox.IsValid = true;
            this.NordabexTextBox.IsValidated = false;
            this.NordabexTextBox.Location = new System.Drawing.Point(0, 16);
            this.NordabexTextBox.MaxLength = 50;
            this.NordabexTextBox.MessageKey = null;
            this.NordabexTextBox.Name = "NordabexTextBox";
            this.NordabexTextBox.Size = new System.Drawing.Size(278, 20);
            this.NordabexTextBox.TabIndex = 2;
            this.NordabexTextBox.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.IsValueFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(56, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Permit No:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.IsValueFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(56, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // AddEditLocationPermit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 162);
            this.Controls.Add(this.grpPermitDetails);
            this.Name = "AddEditLocationPermit";
            this.Text = "Add / Edit Location Permit";
            this.Controls.SetChildIndex(this.grpPermitDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpPermitDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Bindings are set only when a data source has been assigned; with none, the fields start
        /// empty.
        /// </summary>
        public override void FormLoad()
        {
            if (DataSource is object)
            {
                this.SetDataBindings();
            }
        }

        /// <summary>
        /// Always reports success, so nothing is loaded before the form opens.
        /// </summary>
        public override bool PreLoadData()
        {
            return true;
        }

        /// <summary>
        /// Returns true only after the remote call finishes. Any exception shows a message and
        /// returns false, and a form with no parent also returns false without saving anything.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (this.FormParent is object)
                {
                    // The data source must be a DataSet holding a table named LocationPermit; a
                    // wrong type or a missing table throws and lands in the general catch below.
                    DataTable dtbLocationPermitTable = ((System.Data.DataSet)DataSource).Tables["LocationPermit"];
                    // With an empty table no row is edited, but the XML is still built and sent.
                    if (dtbLocationPermitTable.Rows.Count > 0)
                    {
                        var dr = dtbLocationPermitTable.Rows[0];
                        dr.BeginEdit();

                        // Both values are trimmed, so text that is only spaces is stored as an
                        // empty string.
                        dr["PermitNo"] = this.ltgPermitNo.TextBoxText.ToString().Trim();
                        dr["Description"] = this.ltgDescription.TextBoxText.ToString().Trim();
                        dr["LocationID"] = this.ParentID;
                        dr["UserAltered"] = intUserID;

                        // In add mode the alteration date and the Mode column keep whatever the
                        // row already holds.
                        if (FormMode == (int)NordabexFormMode.EditMode)
                        {
                            dr["DateAltered"] = DateTime.Now;
                            dr["Mode"] = (int)NordabexFormMode.EditMode;
                        }
                        dr.EndEdit();
                    }


                    // The row edit is ended before this call, so the XML is built after the row's
                    // changes are committed.
                    string strLocationUDCXml = this.GetXML();
                    RemoteObjects.Invoke<ILocation>(objLocation =>
                    {
                        objLocation.AssociateLocationPermit(strLocationUDCXml);
                    });

                    return true;
                }
            }
            catch (FacadeException ex)
            {
                // Facade errors are formatted with the form's error provider and the form passed
                // in; any other exception is formatted from the exception alone.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        #region public property
        public string PermitNo
        {
            get
            {
                return strPermitNo;
            }
            set
            {
                this.strPermitNo = value;
            }
        }
        public string Description
        {
            get
            {
                return strDescription;
            }
            set
            {
                this.strDescription = value;
            }
        }
        public int ParentID
        {
            get
            {
                return intParentID;
            }
            set
            {
                this.intParentID = value;
            }
        }
        #endregion

        private void ltgPermitNo_Load(object sender, EventArgs e)
        {

        }
    }
}
