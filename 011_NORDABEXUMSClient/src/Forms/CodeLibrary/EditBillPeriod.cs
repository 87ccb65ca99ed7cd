/*
 * Edits a bill period record in a dialog with a description and three day counts, then sends it to
 * the code library service. PreLoadData prepares the controls and binds them to the DataSource,
 * IsValidData checks the day counts against each other, and Save stamps the company and user onto
 * the first row of tblBillPeriod before submitting GetXML(). Each of these methods catches its own
 * exceptions, shows a message box and returns false rather than rethrowing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using EditMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class EditBillPeriod : NordabexBaseEditForm
    {
        #region Member Variables

        /// <summary>
        /// Owns grpBillPeriod, so disposing the form also disposes the group box.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NordabexGroupBox grpBillPeriod;
        private NordabexLblIntTxtGrp ltgMinDays;
        private NordabexLblIntTxtGrp ltgMaxDays;
        private NordabexLblStrTxtGrp ltgBillPeriod;
        /// <summary>
        /// Shown with the label "Average days:"; IsValidData treats it as the value that must lie
        /// between the minimum and maximum day counts.
        /// </summary>
        private NordabexLblIntTxtGrp ltgMedianDays;

        #endregion

        #region Constructor

        public EditBillPeriod()
        {
            // After the controls exist, setting CancelButton makes the Escape key click the cancel
            // button of ocgOKCancel.
            InitializeComponent();

            //Remap buttons
            this.CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose call, not when called from
            // a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillPeriod = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMinDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgMaxDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgBillPeriod = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgMedianDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.grpBillPeriod.SuspendLayout();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 229);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            //
            // grpBillPeriod
            //
            this.grpBillPeriod.Controls.Add(this.ltgMinDays);
            this.grpBillPeriod.Controls.Add(this.ltgMaxDays);
            this.grpBillPeriod.Controls.Add(this.ltgBillPeriod);
            this.grpBillPeriod.Controls.Add(this.ltgMedianDays);
            this.grpBillPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillPeriod.Location = new System.Drawing.Point(10, 10);
            this.grpBillPeriod.Name = "grpBillPeriod";
            this.grpBillPeriod.Size = new System.Drawing.Size(276, 204);
            this.grpBillPeriod.TabIndex = 1;
            this.grpBillPeriod.TabStop = false;
            this.grpBillPeriod.Tag = "grpBillPeriod";
            //
            // ltgMinDays
            //
            this.ltgMinDays.AllowLeadingZero = false;
            this.ltgMinDays.AllowNegative = false;
            this.ltgMinDays.compareValidation = false;
            this.ltgMinDays.ControlToCompare = null;
            this.ltgMinDays.IsMandatory = true;
            this.ltgMinDays.IsRequired = false;
            this.ltgMinDays.LabelTabIndex = 0;
            this.ltgMinDays.LabelText = "Minimum days:";
            this.ltgMinDays.LabelWidth = 80;
            this.ltgMinDays.Location = new System.Drawing.Point(10, 158);
            this.ltgMinDays.MaximumValue = ((long)(365));
            this.ltgMinDays.MinimumValue = ((long)(1));
            this.ltgMinDays.Name = "ltgMinDays";
            this.ltgMinDays.Size = new System.Drawing.Size(90, 36);
            this.ltgMinDays.TabIndex = 40;
            this.ltgMinDays.Tag = "ltgMinDays";
            this.ltgMinDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMinDays.TextBoxCausesValidation = true;
            this.ltgMinDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinDays.TextBoxEnabled = true;
            this.ltgMinDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMinDays.TextBoxHeight = 20;
            this.ltgMinDays.TextBoxMaxLength = 3;
            this.ltgMinDays.TextBoxMultiline = false;
            this.ltgMinDays.TextBoxPasswordChar = '\0';
            this.ltgMinDays.TextBoxReadOnly = false;
            this.ltgMinDays.TextBoxTabIndex = 1;
            this.ltgMinDays.TextBoxText = "";
            this.ltgMinDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMinDays.TextBoxWidth = 87;
            this.ltgMinDays.ValueToCompare = null;
            //
            // ltgMaxDays
            //
            this.ltgMaxDays.AllowLeadingZero = false;
            this.ltgMaxDays.AllowNegative = false;
            this.ltgMaxDays.compareValidation = false;
            this.ltgMaxDays.ControlToCompare = null;
            this.ltgMaxDays.IsMandatory = true;
            this.ltgMaxDays.IsRequired = false;
            this.ltgMaxDays.LabelTabIndex = 0;
            this.ltgMaxDays.LabelText = "Maximum days:";
            this.ltgMaxDays.LabelWidth = 83;
            this.ltgMaxDays.Location = new System.Drawing.Point(10, 112);
            this.ltgMaxDays.MaximumValue = ((long)(545));
            this.ltgMaxDays.MinimumValue = ((long)(1));
            this.ltgMaxDays.Name = "ltgMaxDays";
            this.ltgMaxDays.Size = new System.Drawing.Size(90, 36);
            this.ltgMaxDays.TabIndex = 30;
            this.ltgMaxDays.Tag = "ltgMaxDays";
            this.ltgMaxDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMaxDays.TextBoxCausesValidation = true;
            this.ltgMaxDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxDays.TextBoxEnabled = true;
            this.ltgMaxDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMaxDays.TextBoxHeight = 20;
            this.ltgMaxDays.TextBoxMaxLength = 3;
            this.ltgMaxDays.TextBoxMultiline = false;
            this.ltgMaxDays.TextBoxPasswordChar = '\0';
            this.ltgMaxDays.TextBoxReadOnly = false;
            this.ltgMaxDays.TextBoxTabIndex = 1;
            this.ltgMaxDays.TextBoxText = "";
            this.ltgMaxDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMaxDays.TextBoxWidth = 87;
            this.ltgMaxDays.ValueToCompare = null;
            //
            // ltgBillPeriod
            //
            this.ltgBillPeriod.Expression = "";
            this.ltgBillPeriod.IsMandatory = true;
            this.ltgBillPeriod.IsRequired = false;
            this.ltgBillPeriod.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgBillPeriod.LabelTabIndex = 0;
            this.ltgBillPeriod.LabelText = "Description:";
            this.ltgBillPeriod.LabelWidth = 64;
            this.ltgBillPeriod.Length = 0;
            this.ltgBillPeriod.Location = new System.Drawing.Point(10, 20);
            this.ltgBillPeriod.Name = "ltgBillPeriod";
            this.ltgBillPeriod.Size = new System.Drawing.Size(256, 36);
            this.ltgBillPeriod.TabIndex = 10;
            this.ltgBillPeriod.Tag = "ltgDescription";
            this.ltgBillPeriod.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillPeriod.TextBoxCausesValidation = true;
            this.ltgBillPeriod.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillPeriod.TextBoxEnabled = true;
            this.ltgBillPeriod.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillPeriod.TextBoxHeight = 20;
            this.ltgBillPeriod.TextBoxMaxLength = 25;
            this.ltgBillPeriod.TextBoxMultiline = false;
            this.ltgBillPeriod.TextBoxPasswordChar = '\0';
            this.ltgBillPeriod.TextBoxReadOnly = false;
            this.ltgBillPeriod.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillPeriod.TextBoxTabIndex = 1;
            this.ltgBillPeriod.TextBoxText = "";
            this.ltgBillPeriod.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBillPeriod.TextBoxWidth = 256;
            this.ltgBillPeriod.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Characters;
            this.ltgBillPeriod.ViewEnabled = false;
            //
            // ltgMedianDays
            //
            this.ltgMedianDays.AllowLeadingZero = false;
            this.ltgMedianDays.AllowNegative = false;
            this.ltgMedianDays.compareValidation = false;
            this.ltgMedianDays.ControlToCompare = null;
            this.ltgMedianDays.IsMandatory = true;
            this.ltgMedianDays.IsRequired = false;
            this.ltgMedianDays.LabelTabIndex = 0;
            this.ltgMedianDays.LabelText = "Average days:";
            this.ltgMedianDays.LabelWidth = 76;
            this.ltgMedianDays.Location = new System.Drawing.Point(10, 66);
            this.ltgMedianDays.MaximumValue = ((long)(365));
            this.ltgMedianDays.MinimumValue = ((long)(0));
            this.ltgMedianDays.Name = "ltgMedianDays";
            this.ltgMedianDays.Size = new System.Drawing.Size(90, 36);
            this.ltgMedianDays.TabIndex = 20;
            this.ltgMedianDays.Tag = "ltgAvgDays";
            this.ltgMedianDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMedianDays.TextBoxCausesValidation = true;
            this.ltgMedianDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMedianDays.TextBoxEnabled = true;
            this.ltgMedianDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMedianDays.TextBoxHeight = 20;
            this.ltgMedianDays.TextBoxMaxLength = 3;
            this.ltgMedianDays.TextBoxMultiline = false;
            this.ltgMedianDays.TextBoxPasswordChar = '\0';
            this.ltgMedianDays.TextBoxReadOnly = false;
            this.ltgMedianDays.TextBoxTabIndex = 1;
            this.ltgMedianDays.TextBoxText = "";
            this.ltgMedianDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMedianDays.TextBoxWidth = 87;
            this.ltgMedianDays.ValueToCompare = null;
            //
            // EditBillPeriod
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 259);
            this.Controls.Add(this.grpBillPeriod);
            this.Name = "EditBillPeriod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditBillPeriod";
            this.Text = "Edit Bill Period";
            this.Controls.SetChildIndex(this.grpBillPeriod, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpBillPeriod.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public override bool PreLoadData()
        {
            try
            {
                // Only the description is locked in Modify mode; the three day counts stay
                // editable in every mode.
                if (FormMode == EditMode.Modify)
                {
                    //Description cannot be changed on an existing bill period
                    ltgBillPeriod.EnableControl(false);
                }
                // There is no branch here that builds a DataSource, unlike EditCountry, so a bound
                // DataSource is expected to be supplied already.
                SetDataBindings();
                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors are shown with their own message text; any other exception is
                // formatted through CustomMessage.
                MessageBox.Show(this, ex.Message,  Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Undefined), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        protected override bool Save()
        {
            try
            {

                // Each column is added only when it is absent, because adding a column name the
                // table already has throws; this lets Save run again on the same dataset.
                if (!((DataSet)DataSource).Tables["tblBillPeriod"].Columns.Contains("CompanyID"))
                {
                    ((DataSet)DataSource).Tables["tblBillPeriod"].Columns.Add(new DataColumn("CompanyID", typeof(int)));
                }

                if (!((DataSet)DataSource).Tables["tblBillPeriod"].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables["tblBillPeriod"].Columns.Add(new DataColumn("UserAltered", typeof(int)));
                }

                ((DataSet)DataSource).Tables["tblBillPeriod"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                ((DataSet)DataSource).Tables["tblBillPeriod"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                // The same EditBillPeriod call is made whatever the form mode, and no value is
                // read back from the service.
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
                {
                    objCodeLibrary.EditBillPeriod(GetXML());
                });

                return true;
            }
            catch (FacadeException ex)
            {
                // Unlike PreLoadData, facade errors here go through CustomMessage together with
                // eprValidate and this form.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Undefined), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public override bool IsValidData()
        {
            // Both checks run even when the first one fails, so both fields can be flagged at
            // once. Together they require min ≤ average ≤ max: for example min 10, average 30, max
            // 20 fails only the first check, because 20 < 30.
            bool IsValid = true;

            // An empty or non-numeric box makes Convert.ToInt32 throw FormatException. That lands
            // in the catch, which returns false without calling SetError.
            try
            {                
                // Check the ltgMaxDays range value
                if (Convert.ToInt32(ltgMaxDays.TextBoxText) < Convert.ToInt32(ltgMedianDays.TextBoxText))
                {
                    SetError(ltgMaxDays, Globalization.GetMessage(Convert.ToString(488)));
                    IsValid = false;
                }
                // Check the ltgMinDays has the right value
                if (Convert.ToInt32(ltgMinDays.TextBoxText) > Convert.ToInt32(ltgMedianDays.TextBoxText))
                {
                    SetError(ltgMinDays, Globalization.GetMessage(Convert.ToString(489)));
                    IsValid = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.SystemException), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return IsValid;
        }

        #endregion
    }
}
