/*
 * Shows a demographic record with its type and description, and lists the factors that belong to
 * it. PreLoadData fills the type list from IRUBS. In edit mode it takes the record and its
 * DemographicID from the incoming DataSource and loads the factor grid. In any other mode it
 * disables the grid and builds a one-row Demographic table that carries CompanyID and UserAltered
 * columns. Save sends the row as XML to CreateDemographic or EditDemographic; after the Save
 * button it switches to edit mode, reloads the record and enables the grid. The grid's add, edit
 * and delete actions all key off intDemographicID, so they need a loaded or saved record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;

namespace NORDABEX.UMS.Client.Forms.RUBS
{
    #region "EditDemographic class"

    /// <summary>
    /// EditDemographic Class
    /// </summary>
    public class EditDemographic : NordabexBaseEditForm
    {
        /// <summary>
        /// Values compared against FormMode. PreLoadData tests only for 2, so any other mode takes
        /// the new-record branch. ApplyGridStyles tests only for 1.
        /// </summary>
        private const int FormModeAdd = 1;
        private const int FormModeEdit = 2;

        private NordabexGroupBox grpDemographic;
        private NordabexGroupBox grpDemographicDetails;
        private NordabexDataGridTbg grdFactor;
        private NordabexLblStrTxtGrp ltgDemographicDesc;
        private NordabexLblComboGrp lcgDemographicTypeID;
        private NordabexButtonBase btnSave;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Single-row table behind the bound controls. Save writes into Rows[0], so it must hold a
        /// row and a UserAltered column before Save runs.
        /// </summary>
        private DataTable dtbDemographic;
        /// <summary>
        /// Parent key for factor loading and the factor dialogs. It is read from the DataSource row
        /// in edit mode or returned by CreateDemographic, and it stays 0 for a new record until the
        /// first save.
        /// </summary>
        private int intDemographicID;
        /// <summary>
        /// Read only when PreLoadData adds the CompanyID column for a new record.
        /// </summary>
        private int companyID;
        /// <summary>
        /// EditDemographic
        /// </summary>
        public EditDemographic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the company for a new record; the parameterless constructor leaves it at 0.
        /// </summary>
        public EditDemographic(int companyID)
        {
            InitializeComponent();
            this.companyID = companyID;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDemographic = new NordabexGroupBox(this.components);
            this.lcgDemographicTypeID = new NordabexLblComboGrp();
            this.ltgDemographicDesc = new NordabexLblStrTxtGrp();
            this.grpDemographicDetails = new NordabexGroupBox(this.components);
            this.grdFactor = new NordabexDataGridTbg();
            this.btnSave = new NordabexButtonBase();
            this.grpDemographic.SuspendLayout();
            this.grpDemographicDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(269, 410);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 70;
            // 
            // grpDemographic
            // 
            this.grpDemographic.Controls.Add(this.lcgDemographicTypeID);
            this.grpDemographic.Controls.Add(this.ltgDemographicDesc);
            this.grpDemographic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDemographic.Location = new System.Drawing.Point(10, 20);
            this.grpDemographic.Name = "grpDemographic";
            this.grpDemographic.Size = new System.Drawing.Size(414, 67);
            this.grpDemographic.TabIndex = 10;
            this.grpDemographic.TabStop = false;
            this.grpDemographic.Text = "Demographic Details";
            // 
            // lcgDemographicTypeID
            // 
            this.lcgDemographicTypeID.AddBlankRow = false;
            this.lcgDemographicTypeID.ComboBoxCausesValidation = true;
            this.lcgDemographicTypeID.ComboBoxDataSource = null;
            this.lcgDemographicTypeID.ComboBoxDescriptionMember = "";
            this.lcgDemographicTypeID.ComboBoxDisplayMember = "";
            this.lcgDemographicTypeID.ComboBoxEnabled = true;
            this.lcgDemographicTypeID.ComboBoxItemHeight = 13;
            this.lcgDemographicTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgDemographicTypeID.ComboBoxMaxLength = 0;
            this.lcgDemographicTypeID.ComboBoxSelectedIndex = -1;
            this.lcgDemographicTypeID.ComboBoxSelectedItem = null;
            this.lcgDemographicTypeID.ComboBoxSelectedText = "";
            this.lcgDemographicTypeID.ComboBoxSelectedValue = null;
            this.lcgDemographicTypeID.ComboBoxShowDescription = false;
            this.lcgDemographicTypeID.ComboBoxSorted = false;
            this.lcgDemographicTypeID.ComboBoxTabIndex = 2;
            this.lcgDemographicTypeID.ComboBoxText = "";
            this.lcgDemographicTypeID.ComboBoxValueMember = "";
            this.lcgDemographicTypeID.ComboBoxWidth = 206;
            this.lcgDemographicTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgDemographicTypeID.IsMandatory = true;
            this.lcgDemographicTypeID.IsRequired = false;
            this.lcgDemographicTypeID.LabelTabIndex = 0;
            this.lcgDemographicTypeID.LabelText = "Demographic Type:";
            this.lcgDemographicTypeID.LabelWidth = 103;
            this.lcgDemographicTypeID.Location = new System.Drawing.Point(194, 20);
            this.lcgDemographicTypeID.Name = "lcgDemographicTypeID";
            this.lcgDemographicTypeID.Size = new System.Drawing.Size(206, 37);
            this.lcgDemographicTypeID.TabIndex = 30;
            this.lcgDemographicTypeID.ViewEnabled = false;
            // 
            // ltgDemographicDesc
            // 
            this.ltgDemographicDesc.Expression = "";
            this.ltgDemographicDesc.IsMandatory = true;
            this.ltgDemographicDesc.IsRequired = false;
            this.ltgDemographicDesc.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgDemographicDesc.LabelTabIndex = 0;
            this.ltgDemographicDesc.LabelText = "Demographic Description:";
            this.ltgDemographicDesc.LabelWidth = 135;
            this.ltgDemographicDesc.Length = 0;
            this.ltgDemographicDesc.Location = new System.Drawing.Point(10, 20);
            this.ltgDemographicDesc.Name = "ltgDemographicDesc";
            this.ltgDemographicDesc.Size = new System.Drawing.Size(174, 36);
            this.ltgDemographicDesc.TabIndex = 20;
            this.ltgDemographicDesc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDemographicDesc.TextBoxCausesValidation = true;
            this.ltgDemographicDesc.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDemographicDesc.TextBoxEnabled = true;
            this.ltgDemographicDesc.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDemographicDesc.TextBoxHeight = 20;
            this.ltgDemographicDesc.TextBoxMaxLength = 30;
            this.ltgDemographicDesc.TextBoxMultiline = false;
            this.ltgDemographicDesc.TextBoxPasswordChar = '\0';
            this.ltgDemographicDesc.TextBoxReadOnly = false;
            this.ltgDemographicDesc.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDemographicDesc.TextBoxTabIndex = 2;
            this.ltgDemographicDesc.TextBoxText = "";
            this.ltgDemographicDesc.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDemographicDesc.TextBoxWidth = 173;
            this.ltgDemographicDesc.Type = StringValidationExpression.AlphaNumeric;
            this.ltgDemographicDesc.ViewEnabled = false;
            // 
            // grpDemographicDetails
            // 
            this.grpDemographicDetails.Controls.Add(this.grdFactor);
            this.grpDemographicDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDemographicDetails.Location = new System.Drawing.Point(10, 97);
            this.grpDemographicDetails.Name = "grpDemographicDetails";
            this.grpDemographicDetails.Size = new System.Drawing.Size(414, 303);
            this.grpDemographicDetails.TabIndex = 40;
            this.grpDemographicDetails.TabStop = false;
            this.grpDemographicDetails.Text = "Demographic Factors";
            // 
            // grdFactor
            // 
            this.grdFactor.AddBtnTag = "NordabexAddBtn";
            this.grdFactor.AddBtnText = "Add...";
            this.grdFactor.DataMember = "";
            this.grdFactor.DataSource = null;
            this.grdFactor.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdFactor.DeleteBtnText = "Delete";
            this.grdFactor.DeleteTitleID = 97;
            this.grdFactor.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNoCancel;
            this.grdFactor.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdFactor.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdFactor.EditBtnTag = "NordabexEditBtn";
            this.grdFactor.EditBtnText = "Edit...";
            this.grdFactor.EnableAddBtn = true;
            this.grdFactor.EnableDeleteBtn = true;
            this.grdFactor.EnableEditBtn = true;
            this.grdFactor.EnableMultipleSelection = true;
            this.grdFactor.FlatMode = false;
            this.grdFactor.FormId = 0;
            this.grdFactor.GridSize = new System.Drawing.Size(394, 240);
            this.grdFactor.HeaderKey = null;
            this.grdFactor.HeaderTextID = 0;
            this.grdFactor.IsColumnResized = false;
            this.grdFactor.Location = new System.Drawing.Point(10, 20);
            this.grdFactor.MessageID = 474;
            this.grdFactor.Name = "grdFactor";
            this.grdFactor.Position = -1;
            this.grdFactor.PrimaryKey = "DemographicFactorID";
            this.grdFactor.ReadOnly = true;
            this.grdFactor.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdFactor.Size = new System.Drawing.Size(394, 273);
            this.grdFactor.TabIndex = 50;
            this.grdFactor.TableName = "DemographicFactor";
            this.grdFactor.TriBtnLocation = new System.Drawing.Point(159, 250);
            this.grdFactor.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Center;
            this.grdFactor.WillNotifyStateChange = false;
            this.grdFactor.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdFactor_AddClick);
            this.grdFactor.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdFactor_EditClick);
            this.grdFactor.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdFactor_DeleteClick);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Image = null;
            this.btnSave.Location = new System.Drawing.Point(184, 410);
            this.btnSave.Name = "btnSave";
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 60;
            this.btnSave.Text = "&Save";
            // 
            // EditDemographic
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(434, 440);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpDemographic);
            this.Controls.Add(this.grpDemographicDetails);
            this.Name = "EditDemographic";
            this.SaveButton = this.btnSave;
            this.Text = "Edit Demographic";
            this.Controls.SetChildIndex(this.grpDemographicDetails, 0);
            this.Controls.SetChildIndex(this.grpDemographic, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpDemographic.ResumeLayout(false);
            this.grpDemographicDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region "Methods"
        /// <summary>
        /// PreLoadData
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Set first because the edit branch reads the row's key through this column name.
            base.PrimaryKey = "DemographicID";

            // Any failure below is shown in a message box and skips base.PreLoadData, so the
            // method returns false.
            try
            {
                //Apply datagrid settings, styles, and properties
                ApplyGridStyles();

                //Load DemographicType combodox
                DataTable DemographicTypeTable = RemoteObjects.Invoke<IRUBS, DataTable>(objRubs => objRubs.ListDemographicType());
                // Rows show the DemographicType text while the selected value is the
                // DemographicTypeID that the binding reads and writes.
                lcgDemographicTypeID.ComboBoxDisplayMember = "DemographicType";
                lcgDemographicTypeID.ComboBoxValueMember = "DemographicTypeID";
                lcgDemographicTypeID.ComboBoxDataSource = DemographicTypeTable;

                //If FormMode Edit
                if (FormMode == FormModeEdit)
                {
                    // When DataSource is not a DataTable, the previous table and ID are kept,
                    // which are null and 0 on a first load. Only Rows[0] is read, so an empty
                    // table throws and is reported by the catch below.
                    if (DataSource is DataTable)
                    {
                        dtbDemographic = (DataTable)DataSource;
                        intDemographicID = (int)dtbDemographic.Rows[0][PrimaryKey];
                    }

                    SetDataBindings();
                    PopulateDemographicFactor(intDemographicID);
                    // The type is fixed once the record exists.
                    lcgDemographicTypeID.EnableControl(false);
                        
                }
                else // If FormMode Add or Copy
                {
                    // Disable Demographic Factors only if FormMode is Add or Copy
                    grdFactor.EnableControl(false, true);
                    // Factors cannot be attached before the record has an ID, so the grid is
                    // disabled and skipped by Tab.
                    grdFactor.TabStop = false;
                  
                    // Create new Datatable object for Demographic if FormMode is Add or Copy
                    dtbDemographic = BuildDataSource("Demographic");
                    
                    // The column is added only when BuildDataSource did not supply it, and the
                    // code relies on the table already having a row 0.
                    if (!dtbDemographic.Columns.Contains("CompanyID"))
                    {
                        dtbDemographic.Columns.Add("CompanyID", typeof(int));
                        // A companyID of zero from the constructor, including the parameterless
                        // one, means the current company from NORDABEXInit is used; any other
                        // value is written as given.
                        dtbDemographic.Rows[0]["CompanyID"] = companyID == 0 ? NORDABEXInit.CompanyID : companyID;
                        // Marks the new value as the row's original state, so the row stays
                        // Unchanged.
                        dtbDemographic.AcceptChanges();
                    }

                    // Added empty here; Save fills it just before the XML is built.
                    if (!dtbDemographic.Columns.Contains("UserAltered"))
                    {
                        dtbDemographic.Columns.Add("UserAltered", typeof(int));
                        dtbDemographic.AcceptChanges();
                    }
                }

                // Switches the description box to upper case when the global setting asks for it.
                DisplayTextUpperCase();
                return base.PreLoadData();
            }
            catch (FacadeException ex)
            {
                // Display message for Facade Exceptions 
                MessageBox.Show(this, ex.Message,
                  this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Display message for UI Exceptions (Set System.Exception to None)
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.None),
                  this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached only when one of the catches above ran.
            return false;
        }

        ///<summary>
        ///PopulateDemographicFactor
        /// </summary>
        /// <param name="intDemographicID"></param>
        private void PopulateDemographicFactor(int intDemographicID)
        {
            // Fetches a fresh list on every call. Renaming the table to DemographicFactors makes
            // it match the table style's MappingName, so the grid shows only the styled
            // DemographicFactor column.
            DataTable misc = RemoteObjects.Invoke<IRUBS, DataTable>(objRubs => objRubs.ListDemographicFactor(intDemographicID));
            misc.TableName = "DemographicFactors";
            grdFactor.DataSource = misc;
        }

        /// <summary>
        /// ApplyGridStyles
        /// </summary>
        private void ApplyGridStyles()
        {
            // Create a DataGridTableStyle object.
            DataGridTableStyle tableStyleObj = new DataGridTableStyle();
            // Must equal the TableName set in PopulateDemographicFactor, or the style is not
            // applied.
            tableStyleObj.MappingName = "DemographicFactors";
            tableStyleObj.RowHeadersVisible = false;
            tableStyleObj.ReadOnly = true;

            // Create an object and set the description.
            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn desc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            desc.MappingName = "DemographicFactor";
            // 390 fits inside the grid's 394-pixel width.
            desc.Width = 390;

            // Add the new GridColumnStyle objects to the GridColumnStylesCollection. 
            tableStyleObj.GridColumnStyles.Add(desc);

            // Add the DataGridTableStyle instance to the TableStyles collection.
            this.grdFactor.TableStyles.Add(tableStyleObj);

            // Build DataSource from grid style for EditAdd form
            if (FormMode == FormModeAdd)
            {
                // In add mode no factor table is loaded, so the grid gets a source built from this
                // style.
                grdFactor.BuildDataSourceFromGridStyle(tableStyleObj);
            }

        }

        /// <summary>
        /// Save
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            // Set before GetXML so the current user is part of the XML that is sent. In edit mode
            // this column must already exist in the DataSource table, and this line is outside the
            // try below.
            dtbDemographic.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

            //Do not accept changes to the datatable so that the user can see the changes after clicking the "SAVE" button
            string newValueXml = GetXML();
            // On failure, FormMode and the form's state stay as they were, and false is returned.
            try
            {
                // If new demographic
                if (FormMode == FormModeAdd)
                {
                    // The new key is kept for the reload below and for the factor dialogs.
                    intDemographicID = RemoteObjects.Invoke<IRUBS, int>(objRubs => objRubs.CreateDemographic(newValueXml));
                }                 
                else
                {
                    RemoteObjects.Invoke<IRUBS>(objRubs => objRubs.EditDemographic(newValueXml));
                }   

            }
            catch (FacadeException myEx)
            {
                // Facade errors are formatted through CustomMessage with the form's error
                // provider.
                MessageBox.Show(this, CustomMessage.Get(myEx, this.eprValidate, this),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Create),
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Save button is clicked
            if (IsSaveClicked)
            {
                // After the Save button, a new record becomes an edit.
                try
                {
                    // For example, add, then Save, sets FormMode to 2, so the next Save calls
                    // EditDemographic with the ID returned here instead of creating a second
                    // record.
                    FormMode = FormModeEdit;

                    // Set the Form's controls mode
                    lcgDemographicTypeID.EnableControl(false);

                    // Enable Demographic Factor's Datagrids
                    grdFactor.EnableControl(true, true);
                    grdFactor.TabStop = true;

                    //Retrieve Demographic record by ID and place it on a DataSet
                    dtbDemographic = RemoteObjects.Invoke<IRUBS, DataTable>(objRubs => objRubs.GetDemographicDetails(intDemographicID));
                    // The table name must match DataMember below so the control bindings resolve
                    // against this DataSet.
                    dtbDemographic.TableName = "Demographic";

                    DataSet CompanyDataSet = new DataSet(this.Name);                    
                    CompanyDataSet.Tables.Add(dtbDemographic);
                                        
                    DataMember = "Demographic";
                    // Rebinding replaces the table built in PreLoadData with the server's copy of
                    // the saved record.
                    SetDataSource(CompanyDataSet);
                    SetDataBindings();

                    //Retrieve Demographic Factoring accociated with the Demographic record and place it on a Datatable
                    PopulateDemographicFactor(intDemographicID);


                }
                catch (FacadeException myEx)
                {
                    MessageBox.Show(this, myEx.Message,
                                   Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.None),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Already saved, return true
            return true;

        }
        #endregion



        #region "Events"

        /// <summary>
        /// grdFactor_AddClick
        /// </summary>
        private void grdFactor_AddClick()
        {
            //Load the edit form for new Demographic Factor record
            DemographicFactor addEdit = new DemographicFactor();
            // The dialog receives the parent key. The grid is enabled only after a load or save,
            // so this is normally a real ID.
            addEdit.DemographicID = intDemographicID;

            //Open the form
            base.OpenAddDialog(addEdit, grdFactor);

            //After editing, repopulate the Demographic Factor datagrid
            PopulateDemographicFactor(intDemographicID);
        }


        /// <summary>
        /// grdFactor_EditClick
        /// </summary>
        private void grdFactor_EditClick()
        {
            //Pass selected Demographic Factor record to the edit form
            DemographicFactor addEdit = new DemographicFactor();
            // The selected row is passed to the dialog by OpenEditDialog, and the grid is reloaded
            // afterwards whatever the dialog's result.
            addEdit.DemographicID = intDemographicID;
            //Open the form
            base.OpenEditDialog(addEdit, grdFactor);

            //After editing, repopulate the Demographic Factor datagrid
            PopulateDemographicFactor(intDemographicID);
        }
        /// <summary>
        /// grdFactor_DeleteClick
        /// </summary>
        private void grdFactor_DeleteClick()
        {
            //Delete selected Demographic Factor record from the database
            try
            {
                // The selected rows go as XML, and the flag is true only when the user answered
                // Yes in the grid's Yes/No/Cancel delete prompt. The grid is reloaded only if the
                // call succeeds.
                RemoteObjects.Invoke<IRUBS>(objRubs => objRubs.DeleteDemographicFactor(grdFactor.GetDeleteXML(), this.grdFactor.DeleteDialogResult == DialogResult.Yes));

                //Repopulate the Demographic Factor datagrid
                PopulateDemographicFactor(intDemographicID);
            }
            catch (FacadeException myEx)
            {
                // Facade errors show their own message, and the grid keeps its current rows.
                MessageBox.Show(this, myEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        private void DisplayTextUpperCase()
        {
            // Only ever switches to upper case; when the setting is off, the designer's Normal
            // casing stays.
            if (NORDABEXInit.IsTextUpperCase)
            {
                this.ltgDemographicDesc.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
    }
    #endregion
}
