/*
 * Edits one unit-of-measure record (code, description, multiplier and type) in a dialog bound to a
 * one-row "tblMeasureUnit" table. PreLoadData loads the type list from the remote code library,
 * applies the upper-case setting, then either builds a defaulted row for a new item or renames the
 * supplied table, and binds the controls last. Save stamps the current user into the first row and
 * calls the remote edit when FormMode is 2, otherwise the remote create, whose returned ID lands
 * in intMeasureUnitID. Both steps show errors in a message box and report them by returning false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using Common = NORDABEX.UMS.Client.Common;
    public class EditUnitOfMeasure : NordabexBaseEditForm
    {
        private System.ComponentModel.IContainer components = null;

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgMeasureUnit;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgMeasureUnitCode;
        private FWK.UI.GroupBox.NordabexGroupBox grpMeasurementunit;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgMeasureUnitTypeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMultiplier;
 
        /// <summary>
        /// Set by Save only on the create path, from the ID the service returns, and read or preset
        /// through MeasureUnitID.
        /// </summary>
        private int intMeasureUnitID;

        public EditUnitOfMeasure()
        {
            InitializeComponent();
            // Makes the Esc key click the shared cancel button.
            CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Validation ranges live here: code at most 6 characters, description at most 25,
        /// multiplier 1 to 10,000,000 with 5 decimals, and all four fields mandatory.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditUnitOfMeasure));
            this.grpMeasurementunit = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMeasureUnit = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgMeasureUnitCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgMultiplier = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.lcgMeasureUnitTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpMeasurementunit.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 174);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpMeasurementunit
            // 
            this.grpMeasurementunit.Controls.Add(this.lcgMeasureUnitTypeID); 
            this.grpMeasurementunit.Controls.Add(this.ltgMultiplier); 
            this.grpMeasurementunit.Controls.Add(this.ltgMeasureUnit);
            this.grpMeasurementunit.Controls.Add(this.ltgMeasureUnitCode);
            this.grpMeasurementunit.FlatStyle = FlatStyle.System;
            this.grpMeasurementunit.Location = new System.Drawing.Point(10, 10);
            this.grpMeasurementunit.Name = "grpMeasurementunit";
            this.grpMeasurementunit.Size = new System.Drawing.Size(276, 159);
            this.grpMeasurementunit.TabIndex = 1;
            this.grpMeasurementunit.TabStop = false;
            this.grpMeasurementunit.Text = "Measurement unit";
            // 
            // ltgMeasureUnit
            // 
            this.ltgMeasureUnit.Expression = "";
            this.ltgMeasureUnit.IsMandatory = true;
            this.ltgMeasureUnit.IsRequired = false;
            this.ltgMeasureUnit.LabelTabIndex = 0;
            this.ltgMeasureUnit.LabelText = "Description:";
            this.ltgMeasureUnit.LabelWidth = 64;
            this.ltgMeasureUnit.Length = 0;
            this.ltgMeasureUnit.Location = new System.Drawing.Point(10, 66);
            this.ltgMeasureUnit.Name = "ltgMeasureUnit";
            this.ltgMeasureUnit.Size = new System.Drawing.Size(256, 36);
            this.ltgMeasureUnit.TabIndex = 20;
            this.ltgMeasureUnit.Tag = "ltgDescription";
            this.ltgMeasureUnit.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMeasureUnit.TextBoxCausesValidation = true;
            this.ltgMeasureUnit.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMeasureUnit.TextBoxEnabled = true;
            this.ltgMeasureUnit.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMeasureUnit.TextBoxHeight = 20;
            this.ltgMeasureUnit.TextBoxMaxLength = 25;
            this.ltgMeasureUnit.TextBoxMultiline = false;
            this.ltgMeasureUnit.TextBoxPasswordChar = '\0';
            this.ltgMeasureUnit.TextBoxReadOnly = false;
            this.ltgMeasureUnit.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMeasureUnit.TextBoxTabIndex = 1;
            this.ltgMeasureUnit.TextBoxText = "";
            this.ltgMeasureUnit.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgMeasureUnit.TextBoxWidth = 256;
            this.ltgMeasureUnit.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphanumericAndSlash;
            this.ltgMeasureUnit.ViewEnabled = false;
            // 
            // ltgMeasureUnitCode
            // 
            this.ltgMeasureUnitCode.Expression = "";
            this.ltgMeasureUnitCode.IsMandatory = true;
            this.ltgMeasureUnitCode.IsRequired = false;
            this.ltgMeasureUnitCode.LabelTabIndex = 0;
            this.ltgMeasureUnitCode.LabelText = "Code:";
            this.ltgMeasureUnitCode.LabelWidth = 34;
            this.ltgMeasureUnitCode.Length = 0;
            this.ltgMeasureUnitCode.Location = new System.Drawing.Point(10, 20);
            this.ltgMeasureUnitCode.Name = "ltgMeasureUnitCode";
            this.ltgMeasureUnitCode.Size = new System.Drawing.Size(67, 36);
            this.ltgMeasureUnitCode.TabIndex = 10;
            this.ltgMeasureUnitCode.Tag = "ltgCode";
            this.ltgMeasureUnitCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMeasureUnitCode.TextBoxCausesValidation = true;
            this.ltgMeasureUnitCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMeasureUnitCode.TextBoxEnabled = true;
            this.ltgMeasureUnitCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMeasureUnitCode.TextBoxHeight = 20;
            this.ltgMeasureUnitCode.TextBoxMaxLength = 6;
            this.ltgMeasureUnitCode.TextBoxMultiline = false;
            this.ltgMeasureUnitCode.TextBoxPasswordChar = '\0';
            this.ltgMeasureUnitCode.TextBoxReadOnly = false;
            this.ltgMeasureUnitCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMeasureUnitCode.TextBoxTabIndex = 1;
            this.ltgMeasureUnitCode.TextBoxText = "";
            this.ltgMeasureUnitCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgMeasureUnitCode.TextBoxWidth = 67;
            this.ltgMeasureUnitCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphanumericAndSlash;
            this.ltgMeasureUnitCode.ViewEnabled = false;
            // 
            // ltgMultiplier
            // 
            this.ltgMultiplier.AllowNegative = false;
            this.ltgMultiplier.compareValidation = false;
            this.ltgMultiplier.ControlToCompare = null;
            this.ltgMultiplier.IsMandatory = true;
            this.ltgMultiplier.IsRequired = false;
            this.ltgMultiplier.LabelTabIndex = 0;
            this.ltgMultiplier.LabelText = "Multiplier:";
            this.ltgMultiplier.LabelWidth = 53;
            this.ltgMultiplier.Location = new System.Drawing.Point(10, 110);
            this.ltgMultiplier.MaximumValue = 10000000;
            this.ltgMultiplier.MinimumValue = 1;
            this.ltgMultiplier.Name = "ltgMultiplier";
            this.ltgMultiplier.Precision = 25;
            this.ltgMultiplier.Scale = 5;
            this.ltgMultiplier.Size = new System.Drawing.Size(110, 36);
            this.ltgMultiplier.TabIndex = 21;
            this.ltgMultiplier.Tag = "ltgMultiplier";
            this.ltgMultiplier.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMultiplier.TextBoxCausesValidation = true;
            this.ltgMultiplier.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMultiplier.TextBoxEnabled = true;
            this.ltgMultiplier.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMultiplier.TextBoxHeight = 20;
            this.ltgMultiplier.TextBoxMaxLength = 32767;
            this.ltgMultiplier.TextBoxMultiline = false;
            this.ltgMultiplier.TextBoxPasswordChar = '\0';
            this.ltgMultiplier.TextBoxReadOnly = false;
            this.ltgMultiplier.TextBoxTabIndex = 2;
            this.ltgMultiplier.TextBoxText = "";
            this.ltgMultiplier.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMultiplier.TextBoxWidth = 109;
            this.ltgMultiplier.ValueToCompare = null;
            // 
            // lcgMeasureUnitTypeID - Measure Unit Type
            //
            this.lcgMeasureUnitTypeID.AddBlankRow = false;
            this.lcgMeasureUnitTypeID.ComboBoxCausesValidation = true;
            this.lcgMeasureUnitTypeID.ComboBoxDataSource = null;
            this.lcgMeasureUnitTypeID.ComboBoxDescriptionMember = "";
            this.lcgMeasureUnitTypeID.ComboBoxDisplayMember = "";
            this.lcgMeasureUnitTypeID.ComboBoxEnabled = true;
            this.lcgMeasureUnitTypeID.ComboBoxItemHeight = 13;
            this.lcgMeasureUnitTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgMeasureUnitTypeID.ComboBoxMaxLength = 0;
            this.lcgMeasureUnitTypeID.ComboBoxSelectedIndex = -1;
            this.lcgMeasureUnitTypeID.ComboBoxSelectedItem = null;
            this.lcgMeasureUnitTypeID.ComboBoxSelectedText = "";
            this.lcgMeasureUnitTypeID.ComboBoxSelectedValue = null;
            this.lcgMeasureUnitTypeID.ComboBoxShowDescription = false;
            this.lcgMeasureUnitTypeID.ComboBoxSorted = false;
            this.lcgMeasureUnitTypeID.ComboBoxTabIndex = 2;
            this.lcgMeasureUnitTypeID.ComboBoxText = "";
            this.lcgMeasureUnitTypeID.ComboBoxValueMember = "";
            this.lcgMeasureUnitTypeID.ComboBoxWidth = 136;
            this.lcgMeasureUnitTypeID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgMeasureUnitTypeID.IsMandatory = true;
            this.lcgMeasureUnitTypeID.IsRequired = false;
            this.lcgMeasureUnitTypeID.LabelTabIndex = 0;
            this.lcgMeasureUnitTypeID.LabelText = "Measure unit type:";
            this.lcgMeasureUnitTypeID.LabelWidth = 97;
            this.lcgMeasureUnitTypeID.Location = new System.Drawing.Point(130, 110);
            this.lcgMeasureUnitTypeID.Name = "lcgMeasureUnitTypeID";
            this.lcgMeasureUnitTypeID.Size = new System.Drawing.Size(136, 37);
            this.lcgMeasureUnitTypeID.TabIndex = 22;
            this.lcgMeasureUnitTypeID.ViewEnabled = false;
            // 
            // EditUnitOfMeasure
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 204);
            this.Controls.Add(this.grpMeasurementunit);
            this.Name = "EditUnitOfMeasure";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditUnitOfMeasure";
            this.Text = "Edit Unit Of Measure - [New Item]";
            this.Controls.SetChildIndex(this.grpMeasurementunit, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpMeasurementunit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public int MeasureUnitID
        {
            get
            {
                return intMeasureUnitID;
            }
            set
            {
                intMeasureUnitID = value;
            }
        }

        // ---------------------------------------------------------
        // PreLoadData
        //
        // PreLoadData is always called before data is loaded since
        // data binding is done in this form. Do load all non-data
        // bound objects here.
        // ---------------------------------------------------------
        public override bool PreLoadData()
        {
            try
            {
                // Both run before SetDataBindings, so the code box's casing and the type combo's
                // list are in place when the controls are bound.
                DisplayTextInUpperCase();
                PopulateCombo();

                // If data is not loaded yet
                if (DataSource == null)
                {
                    // Create an empty schema with empty row
                    DataTable dtb = new DataTable();
                    dtb.TableName = "tblMeasureUnit";

                    // Defaults are given as strings and converted by each column to its type, so
                    // "0" becomes int 0 and today's date text becomes a DateTime.
                    AddColumnsToDataTable(dtb,
                        new string[] { "MeasureUnitID", "UserAltered", "FormMode", "Mode" },
                        typeof(int), "0");

                    AddColumnsToDataTable(dtb,
                        new string[] { "MeasureUnitCode", "MeasureUnit" },
                        typeof(string), string.Empty);

                    AddColumnsToDataTable(dtb,
                        new string[] { "DateAltered" },
                        typeof(DateTime), DateTime.Today.ToString());
                                        
                    dtb.AcceptChanges();

                    // The single row picks up every column default; only the fields below are
                    // overwritten.
                    dtb.Rows.Add(dtb.NewRow());
                    // Set default field values here
                    dtb.Rows[0]["UserAltered"] = Common.NORDABEXInit.UserIDNo;
                    // Mode 1 marks a new item; Save treats any FormMode other than 2 as a create.
                    dtb.Rows[0]["FormMode"] = "1";
                    dtb.Rows[0]["Mode"] = "1";                    
                    // Leaves the defaulted row Unchanged, so it starts with no pending edits.
                    dtb.AcceptChanges();

                    FormMode = 1;

                    DataSource = dtb;

                    // Bind controls to proper source
                    SetDataBindings();                   
                }
                else
                {
                    ((DataTable)DataSource).TableName = "tblMeasureUnit";
                    // Bind controls to proper source                    
                    SetDataBindings();                    
                }
                            
                return true;
            }
            catch (FacadeException ex)
            {
                // Service errors carry their own message; any other exception is worded by
                // CustomMessage as a load error.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Load), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void PopulateCombo()
        {
            // Fetches the measure unit types remotely; the combo shows the MeasureUnitType column
            // and stores MeasureUnitTypeID as its value.
            DataTable dtbUserList = RemoteObjects.Invoke<Interfaces.ICodeLibraryUtils, DataTable>(objCodeLibraryUtils => objCodeLibraryUtils.ListMeasureUnitType());
            dtbUserList.TableName = "MeasureUnitType";

            lcgMeasureUnitTypeID.ComboBoxDisplayMember = "MeasureUnitType";
            lcgMeasureUnitTypeID.ComboBoxValueMember = "MeasureUnitTypeID";            
            lcgMeasureUnitTypeID.ComboBoxDataSource = dtbUserList;
        }

        // ----------------------
        // DisplayTextInUpperCase
        // ----------------------
        private void DisplayTextInUpperCase()
        {
            // Only the code box is forced to upper case; the description keeps the casing as
            // typed.
            if (Common.NORDABEXInit.IsTextUpperCase)
                ltgMeasureUnitCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;

        }

        // ----------------------
        // AddColumnsToDataTable
        // ----------------------
        private void AddColumnsToDataTable(DataTable dtb, string[] columnName, Type type, string defaultValue)
        {
            // Names already in the table are skipped, so a table passed in with some columns only
            // gains the missing ones.
            foreach (string col in columnName)
            {
                if (!dtb.Columns.Contains(col))
                {
                    DataColumn newCol = new DataColumn(col, type);
                    newCol.DefaultValue = defaultValue;
                    dtb.Columns.Add(newCol);
                }
            }
        }

        // ----------------------
        // Save
        // ----------------------
        protected override bool Save()
        {
            try
            {                
                // Adds UserAltered when the bound data lacks it, so the assignment below has a
                // column to write to.
                if (!((DataSet)DataSource).Tables["tblMeasureUnit"].Columns.Contains("UserAltered"))
                    ((DataSet)DataSource).Tables["tblMeasureUnit"].Columns.Add(new DataColumn("UserAltered", typeof(int)));

                ((DataSet)DataSource).Tables["tblMeasureUnit"].Rows[0]["UserAltered"] = Common.NORDABEXInit.UserIDNo;
                // Edit path: the record goes out through GetXML() and the stored ID is left
                // unchanged.
                if (FormMode == 2)
                {
                    FormMode = 2;
                    RemoteObjects.Invoke<Interfaces.ICodeLibrary>(objCodeLibrary => objCodeLibrary.EditUnitofMeasure(GetXML()));
                }
                else
                {
                    FormMode = 1;

                    ((DataSet)DataSource).Tables["tblMeasureUnit"].Rows[0]["DateAltered"] = DateTime.Now; 
                    // The create path sends the whole DataSet as XML after DateAltered is set to
                    // the current time.
                    var strMeasureUnitXml = ((DataSet)DataSource).GetXml();
                    intMeasureUnitID = RemoteObjects.Invoke<Interfaces.ICodeLibrary, int>(objCodeLibrary => objCodeLibrary.CreateUnitofMeasure(strMeasureUnitXml));
                }
                
                return true;
            }
            catch (FacadeException ex)
            {
                // Service errors are formatted with the form's error provider so they can point at
                // the offending field.
                MessageBox.Show(this, Common.CustomMessage.Get(ex, this.eprValidate, this), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Save), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

        }
    }
}
