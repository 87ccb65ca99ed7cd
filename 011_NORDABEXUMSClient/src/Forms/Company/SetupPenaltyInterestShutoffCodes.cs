/*
 * Lets the user view and maintain penalty, interest and shutoff slip codes for the active company.
 * PreLoadData fills the type combo from the server, adding an "All" entry at the top, and then
 * loads the grid. Changing the combo, or adding, editing or deleting a code, reloads the grid
 * through PopulateGrid. The combo handler and PopulateGrid share strslipTypeID, so the combo must
 * set it before the grid reloads. PopulateGrid replaces dtbSlipList with a new table on every
 * load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;


namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Setup form for penalty, interest and shutoff codes.
    /// </summary>
    public class SetupPenaltyInterestShutoffCodes : NordabexBaseSetupForm
    {
        #region Variable declaration

        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupPISC;
        private NordabexGroupBox grpType;
        private System.ComponentModel.IContainer components = null;
        private NordabexLblComboGrp lcgSLIPType;
        /// <summary>
        /// Starts empty and is replaced by the server's table on each PopulateGrid; Dispose
        /// releases only the table held at that moment.
        /// </summary>
        DataTable dtbSlipList = new DataTable();
        /// <summary>
        /// The selected type ID kept as text and converted back to an int in PopulateGrid; null
        /// until PreLoadData sets it.
        /// </summary>
        String strslipTypeID;

        #endregion

        #region Constructor & Destructor
        public SetupPenaltyInterestShutoffCodes()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which sets CancelButton to null; assigning it
            // earlier would be overwritten, and Escape would no longer close the form.
            this.CancelButton = this.btnClose;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is always created by InitializeComponent, so in practice this check only
            // depends on disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
                if (this.dtbSlipList != null)
                {
                    this.dtbSlipList.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            lcgSLIPType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            grdSetupPISC = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            grpType.SuspendLayout();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.Location = new Point(323, 337);
            btnClose.Name = "btnClose";
            btnClose.TabIndex = 30;
            btnClose.Tag = "btnClose";
            // 
            // grdSetupPISC
            // 
            grdSetupPISC.AddBtnTag = "NordabexAddBtn";
            grdSetupPISC.AddBtnText = "Add...";
            grdSetupPISC.DataMember = "";
            grdSetupPISC.DataSource = null;
            grdSetupPISC.DeleteBtnTag = "NordabexDeleteBtn";
            grdSetupPISC.DeleteBtnText = "Delete";
            grdSetupPISC.DeleteTitleID = 14;
            grdSetupPISC.DialogButtons = MessageBoxButtons.YesNo;
            grdSetupPISC.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            grdSetupPISC.DialogIcon = MessageBoxIcon.Question;
            grdSetupPISC.EditBtnTag = "NordabexEditBtn";
            grdSetupPISC.EditBtnText = "Edit...";
            grdSetupPISC.FlatMode = false;
            grdSetupPISC.FormId = 0;
            grdSetupPISC.GridSize = new Size(388, 244);
            grdSetupPISC.HeaderTextID = 0;
            grdSetupPISC.Location = new Point(10, 87);
            grdSetupPISC.MessageID = 132;
            grdSetupPISC.Name = "grdSetupPISC";
            grdSetupPISC.Position = -1;
            grdSetupPISC.PrimaryKey = "SLIPCodeID";
            grdSetupPISC.ReadOnly = true;
            grdSetupPISC.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Cell;
            grdSetupPISC.Size = new Size(388, 272);
            grdSetupPISC.TabIndex = 20;
            grdSetupPISC.TableName = "Slip";
            grdSetupPISC.TriBtnLocation = new Point(72, 250);
            grdSetupPISC.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(grdSetupPISC_EditClicked);
            grdSetupPISC.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(grdSetupPISC_AddClicked);
            grdSetupPISC.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(grdSetupPISC_DeleteClicked);
            // 
            // grpType
            // 
            grpType.Controls.Add(lcgSLIPType);
            grpType.FlatStyle = FlatStyle.System;
            grpType.Location = new Point(10, 10);
            grpType.Name = "grpType";
            grpType.Size = new Size(388, 67);
            grpType.TabIndex = 1;
            grpType.TabStop = false;
            // 
            // lcgSLIPType
            // 
            lcgSLIPType.AddBlankRow = false;
            lcgSLIPType.ComboBoxCausesValidation = true;
            lcgSLIPType.ComboBoxDataSource = null;
            lcgSLIPType.ComboBoxDisplayMember = "";
            lcgSLIPType.ComboBoxEnabled = true;
            lcgSLIPType.ComboBoxItemHeight = 13;
            lcgSLIPType.ComboBoxMaxDropDownItems = 8;
            lcgSLIPType.ComboBoxMaxLength = 0;
            lcgSLIPType.ComboBoxSelectedIndex = -1;
            lcgSLIPType.ComboBoxSelectedItem = null;
            lcgSLIPType.ComboBoxSelectedText = "";
            lcgSLIPType.ComboBoxSelectedValue = null;
            lcgSLIPType.ComboBoxSorted = false;
            lcgSLIPType.ComboBoxTabIndex = 1;
            lcgSLIPType.ComboBoxText = "";
            lcgSLIPType.ComboBoxValueMember = "";
            lcgSLIPType.ComboBoxWidth = 90;
            lcgSLIPType.DropDownStyle = ComboBoxStyle.DropDownList;
            lcgSLIPType.IsMandatory = false;
            lcgSLIPType.IsRequired = false;
            lcgSLIPType.LabelTabIndex = 0;
            lcgSLIPType.LabelText = "";
            lcgSLIPType.LabelWidth = 0;
            lcgSLIPType.Location = new Point(10, 20);
            lcgSLIPType.Name = "lcgSLIPType";
            lcgSLIPType.Size = new Size(94, 37);
            lcgSLIPType.TabIndex = 10;
            lcgSLIPType.Tag = "lcgSLIPType";
            lcgSLIPType.ViewEnabled = false;
            lcgSLIPType.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgSLIPType_CmbBoxSelectedIndexChanged);
            // 
            // SetupPenaltyInterestShutoffCodes
            // 
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = null;
            ClientSize = new Size(408, 371);
            Controls.Add(grpType);
            Controls.Add(grdSetupPISC);
            Name = "SetupPenaltyInterestShutoffCodes";
            Text = "Setup Penalty/Interest/Shutoff Codes - [Active Company]";
            Controls.SetChildIndex(grdSetupPISC, 0);
            Controls.SetChildIndex(grpType, 0);
            Controls.SetChildIndex(btnClose, 0);
            grpType.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Preload PenaltyInterestShutoffCodes
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {

                //Call the Server method to populate Grid
                DataSet objDs = new DataSet();

                objDs = RemoteObjects.Invoke<ICompanyUtils, DataSet>(delegate (ICompanyUtils objCompanyUtils)
                {
                    // The returned DataSet is expected to hold a table named "Delinquency"; if it
                    // is missing, the next access fails and the general catch reports it.
                    return objCompanyUtils.DelinquencyPrePopulate(NORDABEXInit.CompanyID);
                });

                DataTable dtbslipType = new DataTable();

                dtbslipType = objDs.Tables["Delinquency"];

                // The new row's first two columns are filled by position, so this relies on the
                // column order of the server table. Inserting it at index 0 makes "All" the
                // default selection below.
                DataRow drow = dtbslipType.NewRow();

                drow[0] = 0;
                drow[1] = "All";
                dtbslipType.Rows.InsertAt(drow, 0);


                if (dtbslipType.Rows.Count > 0)
                {

                    lcgSLIPType.ComboBoxDataSource = dtbslipType.DefaultView;
                    lcgSLIPType.ComboBoxDisplayMember = "SLIPType";
                    lcgSLIPType.ComboBoxValueMember = "SLIPTypeID";
                    lcgSLIPType.ComboBoxSelectedIndex = 0;
                    // With index 0 selected this takes the inserted row's value, for example "0",
                    // which PopulateGrid converts back with Convert.ToInt32.
                    strslipTypeID = lcgSLIPType.ComboBoxSelectedValue.ToString();
                }

                PopulateGrid();

                // PopulateGrid has already renamed the table "tblSlip", so the style added here
                // maps to that name.
                ApplyGridStyles();

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The error is still shown, but the form opens with only the grid disabled instead
                // of failing to load.
                if (ex.ErrorCode == 6035) //6035:Slip code does not exist.
                {
                    grdSetupPISC.Enabled = false;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(ex, Enumerations.ErrorType.UIError),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Open Add window to insert record
        /// </summary>
        private void grdSetupPISC_AddClicked()
        {

            //declare local variable
            EditPenaltyInterestShutoffCode frmEdit;
            try
            {
                //Open Add window to insert record
                using (frmEdit = new EditPenaltyInterestShutoffCode())
                {
                    // Receives the current list table. The combo handler then reloads the grid for
                    // the type still selected.
                    OpenAddDialog(frmEdit, dtbSlipList);
                    lcgSLIPType_CmbBoxSelectedIndexChanged();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.UIError), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Open Edit window to edit record
        /// </summary>
        private void grdSetupPISC_EditClicked()
        {
            EditPenaltyInterestShutoffCode frmEdit;
            try
            {
                //Open Edit window to edit record
                using (frmEdit = new EditPenaltyInterestShutoffCode() {FormParent =  this })
                {
                    // Unlike add, this dialog works from the grid's selected row and gets this
                    // form as FormParent.
                    OpenEditDialog(frmEdit, grdSetupPISC);
                    lcgSLIPType_CmbBoxSelectedIndexChanged();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.UIError), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete the selected record.
        /// </summary>
        private void grdSetupPISC_DeleteClicked()
        {
            try
            {


                //Invoke delete method from server
                RemoteObjects.Invoke<ICompany>(delegate (ICompany objCompany)
                {
                    // The grid builds the XML describing the rows to delete; the server call takes
                    // only that XML.
                    objCompany.DeleteShutoff(grdSetupPISC.GetDeleteXML());
                });

                // Reloads with the current strslipTypeID, so the filter chosen in the combo is
                // kept.
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.UIError), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes data in the grid
        /// </summary>
        private void lcgSLIPType_CmbBoxSelectedIndexChanged()
        {
            try
            {
                // An index of -1 means nothing is selected, and the grid's rows are emptied
                // instead of being reloaded.
                if (lcgSLIPType.ComboBoxSelectedIndex >= 0)
                {
                    // The grid is left unchanged when the selected value is a whole DataRowView
                    // instead of a column value. This can happen while the combo's source is bound
                    // before its value member is set.
                    if (lcgSLIPType.ComboBoxSelectedValue.GetType() != typeof(System.Data.DataRowView))
                    {
                        strslipTypeID = lcgSLIPType.ComboBoxSelectedValue.ToString();
                        PopulateGrid();
                        // Rebinds to the table itself, replacing the DefaultView that PopulateGrid
                        // just assigned.
                        grdSetupPISC.DataSource = dtbSlipList;
                    }

                }
                else
                {
                    // Clear removes the rows but keeps the columns, so the grid stays bound to an
                    // empty table.
                    dtbSlipList.Clear();
                }
            }

            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.UIError), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Set grid properties(Ex: Column width, headers, etc.)
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle gridStyle = new DataGridTableStyle();
            // The style only applies to a table whose name matches this at bind time, so the table
            // name when this is called decides which table it styles.
            gridStyle.MappingName = dtbSlipList.TableName;
            gridStyle.RowHeadersVisible = false;

            //Make first column invisible
            DataGridColumnStyle dgCol0 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            dgCol0.HeaderText = "SLIPCodeID";
            dgCol0.MappingName = "SLIPCodeID";
            dgCol0.NullText = "";
            // A width of 0 hides the key column while keeping it in the style, so the grid's
            // PrimaryKey SLIPCodeID still maps to a column.
            dgCol0.Width = 0;
            gridStyle.GridColumnStyles.Add(dgCol0);

            //Was introduce for audit trail
            DataGridColumnStyle dgCol00 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgCol00.HeaderText = "DateAltered";
            dgCol00.MappingName = "DateAltered";
            dgCol00.NullText = "";
            // Hidden in the same way as the key column.
            dgCol00.Width = 0;
            gridStyle.GridColumnStyles.Add(dgCol00);

            DataGridColumnStyle dgCol1 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgCol1.HeaderText = "";
            dgCol1.MappingName = "SLIPType";
            dgCol1.NullText = "";
            // The four visible widths add up to 70 + 60 + 185 + 69 = 384, which fits the 388-pixel
            // grid.
            dgCol1.Width = 70;
            gridStyle.GridColumnStyles.Add(dgCol1);

            DataGridColumnStyle dgCol2 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgCol2.HeaderText = "";
            dgCol2.MappingName = "SLIPCode";
            dgCol2.NullText = "";
            dgCol2.Width = 60;
            gridStyle.GridColumnStyles.Add(dgCol2);

            DataGridColumnStyle dgCol3 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgCol3.HeaderText = "";
            dgCol3.MappingName = "SLIP";
            dgCol3.NullText = "";
            dgCol3.Width = 185;
            gridStyle.GridColumnStyles.Add(dgCol3);

            DataGridColumnStyle dgCol4 = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            dgCol4.HeaderText = "";
            dgCol4.MappingName = "IsActive";
            dgCol4.NullText = "";
            dgCol4.Width = 69;
            gridStyle.GridColumnStyles.Add(dgCol4);

            // Each call adds one more style to the grid; PopulateGrid calls this only when no
            // style exists yet.
            grdSetupPISC.TableStyles.Add(gridStyle);
        }

        /// <summary>
        /// Method will be called to populate Grid.
        /// </summary>
        private void PopulateGrid()
        {

            //populate the slipcode table.
            dtbSlipList = RemoteObjects.Invoke<ICompanyUtils, DataTable>(delegate (ICompanyUtils objCompanyUtils)
            {
                // A null or "0" ID converts to 0, the value set for the "All" row. A non-numeric
                // ID throws FormatException, which the callers' general catch blocks report.
                return objCompanyUtils.ListSlipTypeDetail(Convert.ToInt32(strslipTypeID), NORDABEXInit.CompanyID);
            });

            if (dtbSlipList.Rows != null)
            {
                // Styles are created only on the first load; later reloads keep the existing
                // style.
                if (grdSetupPISC.TableStyles.Count == 0)
                {
                    ApplyGridStyles();
                }

                grdSetupPISC.DataSource = dtbSlipList.DefaultView;
            }

            grdSetupPISC.Refresh();
            // The rename happens after binding, so a style applied inside this call maps to the
            // server's table name, while later styles map to "tblSlip".
            dtbSlipList.TableName = "tblSlip";
        }
        #endregion

        #region Events

        /// <summary>
        /// Refresh details
        /// </summary>
        /// <param name="sender">key,value</param>
        protected override void OnRefreshControl(object sender)
        {
            // Other controls that raise a refresh are ignored; only this grid triggers a reload
            // with the current type filter.
            if (sender == grdSetupPISC)
                PopulateGrid();
        }
        #endregion


    }
}
