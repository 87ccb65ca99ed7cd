/*
 * Runs a Windows Forms dialog that creates or edits one water-conservation allocation type: a
 * single mandatory name field plus a read-only grid of its allocation details. PreLoadData
 * branches on FormMode: in edit mode (2) it reads the type from the DataTable passed as
 * DataSource, binds it and loads its details from the remote IWaterConservation service; in create
 * mode it builds an empty row, adds CompanyID and UserAltered columns and disables the grid. Save
 * sends the form's XML to the create or edit service call, and when IsSaveClicked is set it
 * reloads the record, switches to edit mode and enables the grid. The grid's Add and Edit buttons
 * open a WPF EditAllocationDetailWindow through EditAllocationDetailCore, and Add, Edit and Delete
 * all refresh the grid through PopulateAllocationDetails. intAllocationTypeID is the state these
 * handlers share, so detail calls always target the type most recently loaded or created.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.WaterConservation;
using NORDABEX.UMS.Client.Common.Windows.WaterConservation;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.Interfaces;
using ButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.WaterConservation
{
    public partial class EditAllocationType : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region "Fields"

        private NordabexGroupBox grpAllocationType;
        private NordabexGroupBox grpAllocationDetails;
        /// <summary>
        /// Bound to a table named "AllocationDetail" keyed on AllocationDetailID; its Add, Edit and
        /// Delete buttons raise the events handled further down.
        /// </summary>
        private NordabexDataGridTbg grdAllocationDetails;
        private NordabexBtnGrp.NordabexLblStrTxtGrp ltgAllocationType;
        private NordabexButtonBase btnSave;

        /// <summary>
        /// Holds the group boxes created with it in InitializeComponent; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Single-row table for the allocation type; Rows[0] is read in PreLoadData, written in
        /// Save, and replaced with the server's copy after a save.
        /// </summary>
        private DataTable dtbAllocationType;
        /// <summary>
        /// Set from the DataSource row in edit mode or from the create call's return value; in
        /// create mode it stays 0 until the first save.
        /// </summary>
        private int intAllocationTypeID;

        #endregion

        /// <summary>
        /// Class Constructor
        /// </summary>
        public EditAllocationType()
        {
            // InitializeComponent uses the inherited ocgOKCancel and eprValidate without creating
            // them here.
            this.InitializeComponent();
        }

        /// <summary>
        /// Dispose of the resources used by the form.
        /// </summary>
        /// <param name="disposing">
        /// A boolean value to indicate if we should dispose of managed resources.
        /// </param>
        /// <overloads>
        /// This method has two overloads.
        /// </overloads>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null once InitializeComponent has run; when disposing is
            // false, managed components are left alone.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAllocationType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgAllocationType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpAllocationDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdAllocationDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpAllocationType.SuspendLayout();
            this.grpAllocationDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            this.ocgOKCancel.Location = new System.Drawing.Point(319, 410);
            this.ocgOKCancel.TabIndex = 70;
            // 
            // grpAllocationType
            // 
            this.grpAllocationType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAllocationType.Controls.Add(this.ltgAllocationType);
            this.grpAllocationType.FlatStyle = FlatStyle.System;
            this.grpAllocationType.Location = new System.Drawing.Point(10, 20);
            this.grpAllocationType.Name = "grpAllocationType";
            this.grpAllocationType.Size = new System.Drawing.Size(462, 67);
            this.grpAllocationType.TabIndex = 10;
            this.grpAllocationType.TabStop = false;
            this.grpAllocationType.Text = "Allocation Type";
            // 
            // ltgAllocationType
            // 
            this.ltgAllocationType.Expression = "";
            this.ltgAllocationType.IsMandatory = true;
            this.ltgAllocationType.IsRequired = false;
            this.ltgAllocationType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgAllocationType.LabelTabIndex = 0;
            this.ltgAllocationType.LabelText = "Allocation Type:";
            this.ltgAllocationType.LabelWidth = 83;
            this.ltgAllocationType.Length = 0;
            this.ltgAllocationType.Location = new System.Drawing.Point(10, 20);
            this.ltgAllocationType.Name = "ltgAllocationType";
            this.ltgAllocationType.Size = new System.Drawing.Size(291, 36);
            this.ltgAllocationType.TabIndex = 20;
            this.ltgAllocationType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAllocationType.TextBoxCausesValidation = true;
            this.ltgAllocationType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAllocationType.TextBoxEnabled = true;
            this.ltgAllocationType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAllocationType.TextBoxHeight = 20;
            this.ltgAllocationType.TextBoxMaxLength = 30;
            this.ltgAllocationType.TextBoxMultiline = false;
            this.ltgAllocationType.TextBoxPasswordChar = '\0';
            this.ltgAllocationType.TextBoxReadOnly = false;
            this.ltgAllocationType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAllocationType.TextBoxTabIndex = 2;
            this.ltgAllocationType.TextBoxText = "";
            this.ltgAllocationType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAllocationType.TextBoxWidth = 290;
            this.ltgAllocationType.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric_;
            this.ltgAllocationType.ViewEnabled = false;
            // 
            // grpAllocationDetails
            // 
            this.grpAllocationDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAllocationDetails.Controls.Add(this.grdAllocationDetails);
            this.grpAllocationDetails.FlatStyle = FlatStyle.System;
            this.grpAllocationDetails.Location = new System.Drawing.Point(10, 97);
            this.grpAllocationDetails.Name = "grpAllocationDetails";
            this.grpAllocationDetails.Size = new System.Drawing.Size(462, 303);
            this.grpAllocationDetails.TabIndex = 40;
            this.grpAllocationDetails.TabStop = false;
            this.grpAllocationDetails.Text = "Allocation Details";
            // 
            // grdAllocationDetails
            // 
            this.grdAllocationDetails.AddBtnTag = "NordabexAddBtn";
            this.grdAllocationDetails.AddBtnText = "Add...";
            this.grdAllocationDetails.DataMember = "";
            this.grdAllocationDetails.DataSource = null;
            this.grdAllocationDetails.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdAllocationDetails.DeleteBtnText = "Delete";
            this.grdAllocationDetails.DeleteTitleID = 122;
            this.grdAllocationDetails.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdAllocationDetails.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdAllocationDetails.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdAllocationDetails.EditBtnTag = "NordabexEditBtn";
            this.grdAllocationDetails.EditBtnText = "Edit...";
            this.grdAllocationDetails.EnableAddBtn = true;
            this.grdAllocationDetails.EnableDeleteBtn = true;
            this.grdAllocationDetails.EnableEditBtn = true;
            this.grdAllocationDetails.EnableMultipleSelection = true;
            this.grdAllocationDetails.FlatMode = false;
            this.grdAllocationDetails.FormId = 0;
            this.grdAllocationDetails.GridSize = new System.Drawing.Size(445, 240);
            this.grdAllocationDetails.HeaderKey = null;
            this.grdAllocationDetails.HeaderTextID = 0;
            this.grdAllocationDetails.IsColumnResized = false;
            this.grdAllocationDetails.Location = new System.Drawing.Point(10, 20);
            this.grdAllocationDetails.MessageID = 474;
            this.grdAllocationDetails.Name = "grdAllocationDetails";
            this.grdAllocationDetails.Position = -1;
            this.grdAllocationDetails.PrimaryKey = "AllocationDetailID";
            this.grdAllocationDetails.ReadOnly = true;
            this.grdAllocationDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdAllocationDetails.Size = new System.Drawing.Size(446, 273);
            this.grdAllocationDetails.TabIndex = 50;
            this.grdAllocationDetails.TableName = "AllocationDetail";
            this.grdAllocationDetails.TriBtnLocation = new System.Drawing.Point(195, 250);
            this.grdAllocationDetails.TriButtonAlignment = ButtonAlignment.LowerRight;
            this.grdAllocationDetails.WillNotifyStateChange = false;
            this.grdAllocationDetails.DeleteClick += new NordabexBtnGrp.DeleteClickedHandler(this.grdAllocationDetails_DeleteClick);
            this.grdAllocationDetails.EditClick += new NordabexBtnGrp.EditClickedHandler(this.grdAllocationDetails_EditClick);
            this.grdAllocationDetails.AddClick += new NordabexBtnGrp.AddClickedHandler(this.grdAllocationDetails_AddClick);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnSave.ForeColor = System.Drawing.Color.Yellow;
            this.btnSave.Location = new System.Drawing.Point(238, 410);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 60;
            this.btnSave.Text = "&Save";
            //
            // EditAllocationType
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(484, 440);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpAllocationType);
            this.Controls.Add(this.grpAllocationDetails);
            this.Name = "EditAllocationType";
            this.SaveButton = this.btnSave;
            this.Text = "Edit Allocation Type";
            this.Controls.SetChildIndex(this.grpAllocationDetails, 0);
            this.Controls.SetChildIndex(this.grpAllocationType, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpAllocationType.ResumeLayout(false);
            this.grpAllocationDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region "Form Loading"

        /// <summary>
        /// Returns the base result after local setup, or false after any exception has been
        /// reported. PrimaryKey is set before the try because the edit branch reads the row by that
        /// column name.
        /// </summary>
        public override bool PreLoadData()
        {
            // Set the Primary Key
            PrimaryKey = "AllocationTypeID";

            try
            {
                // Apply styles to the grids
                ApplyGridStyles();

                // FormMode 2 is the edit mode that Save also switches to after a successful save.
                if (FormMode == 2)
                {
                    // Check if the form has been opened from an existing record
                    if (DataSource is DataTable)
                    {
                        // Only the first row is used; if DataSource is not a DataTable,
                        // intAllocationTypeID keeps its current value and details load for that
                        // id.
                        dtbAllocationType = (DataTable)DataSource;
                        intAllocationTypeID = (int)dtbAllocationType.Rows[0][PrimaryKey];
                    }

                    // Set data bindings to label/text boxs
                    SetDataBindings();

                    // Populate grid with any allocation details that the allocation type may have rules to
                    PopulateAllocationDetails(intAllocationTypeID);
                }
                else
                {
                    // Disable the grid
                    grdAllocationDetails.EnableControl(false, true);
                    // Keeps keyboard tabbing out of the disabled grid; Save turns both back on.
                    grdAllocationDetails.TabStop = false;

                    // First empty row in the table
                    dtbAllocationType = BuildDataSource("ConservationAllocationType");

                    // Rows[0] is written here, so BuildDataSource must return at least one row.
                    // AcceptChanges marks the added value as unchanged rather than as a user edit.
                    if (dtbAllocationType.Columns.Contains("CompanyID") == false)
                    {
                        dtbAllocationType.Columns.Add("CompanyID", typeof(int));
                        dtbAllocationType.Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                        dtbAllocationType.AcceptChanges();
                    }

                    // Added without a value; Save fills it with the current user just before
                    // generating the XML.
                    if (dtbAllocationType.Columns.Contains("UserAltered") == false)
                    {
                        dtbAllocationType.Columns.Add("UserAltered", typeof(int));
                        dtbAllocationType.AcceptChanges();
                    }
                }

                return base.PreLoadData();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // Reached only when one of the catch blocks above has run.
            return false;
        }

        /// <summary>
        /// Renaming the table to "AllocationDetail" makes it match the grid's TableName and the
        /// MappingName of the table style from ApplyGridStyles; without it the style's column
        /// widths and combo lookups would not apply.
        /// </summary>
        private void PopulateAllocationDetails(int intAllocationTypeID)
        {
            DataTable dtbAllocationDetail = RemoteObjects.Invoke<IWaterConservation, DataTable >(objWaterConservation =>
                        objWaterConservation.ListAllocationDetails(intAllocationTypeID));

            dtbAllocationDetail.TableName = "AllocationDetail";
            grdAllocationDetails.DataSource = dtbAllocationDetail;
        }

        /// <summary>
        /// Builds one table style with three columns, description, demographic and calculation
        /// type. Two remote calls fetch lookup tables so the two combo columns can show names in
        /// place of stored ids.
        /// </summary>
        private void ApplyGridStyles()
        {
            // Define grid style for Allocation Detail grid
            DataGridTableStyle grdstAllocationDetail = default(DataGridTableStyle);
            grdstAllocationDetail = new DataGridTableStyle();
            // A DataGridTableStyle only takes effect on a table whose name equals MappingName.
            grdstAllocationDetail.MappingName = "AllocationDetail";
            grdstAllocationDetail.RowHeadersVisible = false;

            // Ensure the columns are read only
            grdstAllocationDetail.ReadOnly = true;


            // Define grid column styles
            // Allocation Detail Description
            DataGridStringColumn colDescription = default(DataGridStringColumn);
            colDescription = new DataGridStringColumn();
            colDescription.MappingName = "Description";
            colDescription.Width = 220;
            grdstAllocationDetail.GridColumnStyles.Add(colDescription);

            // Demographic type ID
            DataTable dtbDemographics = RemoteObjects.Invoke<IWaterConservation, DataTable>(objWaterConservation =>
                                objWaterConservation.GetDemographicItemForCompany(NORDABEXInit.CompanyID));
            // Maps each row's DemographicItemID to the DemographicItem text from the current
            // company's demographic list.
            DataGridComboBoxColumn cboColDemographic = default(DataGridComboBoxColumn);
            cboColDemographic = new DataGridComboBoxColumn();
            cboColDemographic.Width = 120;
            cboColDemographic.MappingName = "DemographicItemID";
            cboColDemographic.DisplayMember = "DemographicItem";
            cboColDemographic.ValueMember = "DemographicItemID";
            cboColDemographic.DataSource = dtbDemographics.DefaultView;

            // Make this column read only
            cboColDemographic.ReadOnly = true;
            grdstAllocationDetail.GridColumnStyles.Add(cboColDemographic);

            // Calculation type ID
            DataTable dtbCalcuationTypes = RemoteObjects.Invoke<IWaterConservation, DataTable>(objWaterConservation =>
                 objWaterConservation.ListCalculationTypes());
            // Same lookup pattern as the demographic column, mapping CalculationTypeID to its
            // CalculationType text.
            DataGridComboBoxColumn cboColCalcuationType = default(DataGridComboBoxColumn);
            cboColCalcuationType = new DataGridComboBoxColumn();
            cboColCalcuationType.Width = 100;
            cboColCalcuationType.MappingName = "CalculationTypeID";
            cboColCalcuationType.DisplayMember = "CalculationType";
            cboColCalcuationType.ValueMember = "CalculationTypeID";
            cboColCalcuationType.DataSource = dtbCalcuationTypes.DefaultView;

            // Make this column read only
            cboColCalcuationType.ReadOnly = true;
            grdstAllocationDetail.GridColumnStyles.Add(cboColCalcuationType);

            // Apply the style to the grid
            grdAllocationDetails.TableStyles.Add(grdstAllocationDetail);

            // In create mode there is no detail data yet, so the grid builds an empty data source
            // from the style to show its columns with no rows.
            if (FormMode == 1)
            {
                grdAllocationDetails.BuildDataSourceFromGridStyle(grdstAllocationDetail);
            }
        }

        #endregion

        #region "Form Save"

        /// <summary>
        /// Returns true on success and false after showing an error. UserAltered is written before
        /// GetXML so the generated XML carries the current user id.
        /// </summary>
        protected override bool Save()
        {
            // Set the user altered
            dtbAllocationType.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

            // Get the XML of the user label/text box controls
            string strXml = GetXML();

            try
            {
                // Check operation Mode (Create or Edit)
                if (FormMode == 1)
                {
                    // Create
                    intAllocationTypeID = RemoteObjects.Invoke<IWaterConservation,int>(objWaterCoservation => 
                        objWaterCoservation.CreateConservationAllocationType(strXml));
                }
                else
                {
                    // Edit
                    RemoteObjects.Invoke<IWaterConservation>(objWaterCoservation => 
                        objWaterCoservation.EditConservationAllocationType(strXml));
                }

                // Focus returns to the name field after the service call succeeds.
                ltgAllocationType.Focus();
            }
            catch (FacadeException f)
            {
                // The message is built with the form's error provider and the form itself; focus
                // goes back to the name field so the user can correct it.
                MessageBox.Show(this, CustomMessage.Get(f, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ltgAllocationType.Focus();
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }


            // Only when IsSaveClicked is true does the form reload the saved record and stay open
            // in edit mode; otherwise it returns true with no reload.
            if (IsSaveClicked)
            {
                try
                {
                    // Set the Form mode to Edit
                    FormMode = 2;

                    // Enable the grid
                    grdAllocationDetails.EnableControl(true, true);
                    grdAllocationDetails.TabStop = true;

                    // Get the newly created Allocation Type and display
                    dtbAllocationType = RemoteObjects.Invoke<IWaterConservation, DataTable>(objWaterCoservation =>
                        objWaterCoservation.GetConservationAllocationType(intAllocationTypeID));

                    // Clear the DataSource and construct a new DataSet with the DataTable.
                    dtbAllocationType.TableName = "ConservationAllocationType";
                    // The DataSet, table name and DataMember must all be set before SetDataSource
                    // so that SetDataBindings resolves to the reloaded table.
                    DataSet dstAllocationType = new DataSet(Name);
                    dstAllocationType.Tables.Add(dtbAllocationType);
                    DataMember = "ConservationAllocationType";

                    // Rebind to the new datasource
                    SetDataSource(dstAllocationType);
                    SetDataBindings();

                    // Populate grid with any allocation details that the allocation type may have rules to
                    PopulateAllocationDetails(intAllocationTypeID);

                }
                catch (FacadeException fe)
                {
                    MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }

            // Also reached in edit mode with IsSaveClicked false, where no reload happens.
            return true;
        }
        #endregion

    #region "AddClick"

    /// <summary>
    /// Builds a default detail tied to the current type: static-quantity calculation, no rolling
    /// average or date range, PriorPeriods 0, and an averaging window from today to the same day
    /// one month later.
    /// </summary>
    private void grdAllocationDetails_AddClick()
        {
            var newAllocationDetailViewModel = new AllocationDetailViewModel(new AllocationDetail
            {
                AllocationType = new ConservationAllocationType { AllocationTypeID = intAllocationTypeID },
                AllocationAverage = new AllocationAverage
                {
                    IsRollingAverage = false,
                    UseDateRange = false,
                    PriorPeriods = 0, // prop is required, this is the 'default' value
                    CalculationFromDate = DateTime.Today,
                    CalculationToDate = DateTime.Today.AddMonths(1)
                },
                AllocationDemographic = new AllocationDemographic(),
                CalculationType = new CalculationType { CalculationTypeID = (int)CalculationTypeEnum.StaticQuantity },
                RoundDirection = new RoundDirection { RoundDirectionID = 1 },
                RoundIncrement = new RoundIncrement { RoundIncrementID = 13 },
                UserAltered = new User {UserIDNo = AccessManager.UserIDNo}
            });


            // The grid is reloaded only when the dialog reports a save; a cancel leaves it
            // unchanged.
            if (EditAllocationDetailCore(newAllocationDetailViewModel))
            {
                PopulateAllocationDetails(intAllocationTypeID);
            }
        }

    #endregion

    #region "EditClick"

    private void grdAllocationDetails_EditClick()
    {
        // GetEditDataRow yields null when no row is chosen, and the handler then does nothing.
        DataRow EditRow = grdAllocationDetails.GetEditDataRow();

        if (EditRow == null)
        {
            return;
        }

        // The full model is loaded from the server by the row's AllocationDetailID, not from the
        // grid row, which holds only the displayed columns.
        var allocationDetail = RemoteObjects.Invoke<IWaterConservation, AllocationDetail>(x => x.GetAllocationDetailModel(EditRow.GetValue<int>("AllocationDetailID")));

        // Reset the Calculation From Date... for some reason this only needs to be done when the Calculation Type == '2'
        // Doing this for all calculation types messes things up
        if (allocationDetail.CalculationType != null)
        {
            // StaticQuantity and PerCapitaConsumption leave the loaded model as it is;
            // ConsumptionAverage has its averaging settings overwritten with the defaults AddClick
            // uses, creating the object if the server sent none. A value matching no case changes
            // nothing.
            switch (allocationDetail.CalculationType.CalculationTypeID.ToEnum<CalculationTypeEnum>())
            {
                case CalculationTypeEnum.StaticQuantity:
                case CalculationTypeEnum.PerCapitaConsumption:
                    break;
                case CalculationTypeEnum.ConsumptionAverage:
                    {
                        if (allocationDetail.AllocationAverage == null)
                        {
                            allocationDetail.AllocationAverage = new AllocationAverage();
                        }
                        allocationDetail.AllocationAverage.IsRollingAverage = false;
                        allocationDetail.AllocationAverage.UseDateRange = false;
                        allocationDetail.AllocationAverage.PriorPeriods = 0; // prop is required, this is the 'default' value
                        allocationDetail.AllocationAverage.CalculationFromDate = DateTime.Today;
                        allocationDetail.AllocationAverage.CalculationToDate = DateTime.Today.AddMonths(1);
                    }
                    break;
            }
        }

        AllocationDetailViewModel newAllocationDetailViewModel = new AllocationDetailViewModel(allocationDetail);

        if (EditAllocationDetailCore(newAllocationDetailViewModel))
            {
                PopulateAllocationDetails(intAllocationTypeID);
            }
        }


    /// <summary>
    /// Shared by Add and Edit; returns true only when the dialog closes with a true result.
    /// AllocationAverage and AllocationDemographic are dereferenced directly, so both must be
    /// non-null on the view model.
    /// </summary>
    private bool EditAllocationDetailCore(AllocationDetailViewModel viewModel)
    {
        if (viewModel == null)
            throw new ArgumentNullException(nameof(viewModel));

        // Disable data annotation validation temporarily so some validations aren't triggered for models with required fields that aren't applicable for calculation type
        viewModel.IsDataAnnotationValidationEnabled = false;
        viewModel.AllocationAverage.IsDataAnnotationValidationEnabled = false;
        viewModel.AllocationDemographic.IsDataAnnotationValidationEnabled = false;

        bool saved = false;

        try
        {
            // Both the view model and the window are disposed when the dialog closes, whether it
            // was saved, cancelled or threw.
            using (var wcDetailViewModel = new EditAllocationDetailViewModel())
            {
                wcDetailViewModel.ActiveAllocationDetail = viewModel;
                wcDetailViewModel.Initialize();

                using (EditAllocationDetailWindow allocationDetailWindow = new EditAllocationDetailWindow())
                {
                    allocationDetailWindow.ViewModel = wcDetailViewModel;
                    // OwnerForm lets CenterOwner centre the WPF window over this form; the finally
                    // block clears it so the closed window keeps no reference to the form, even
                    // after an exception.
                    allocationDetailWindow.OwnerForm = this;

                    try
                    {
                        allocationDetailWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                        // ShowDialog returns a nullable bool; false or null both leave saved
                        // false.
                        saved = allocationDetailWindow.ShowDialog() == true;
                    }
                    finally
                    {
                        allocationDetailWindow.OwnerForm = null;
                    }
                }
            }
        }
        catch (FacadeException fe)
        {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Data), Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        // Also false when an exception was caught and shown, so the callers skip the grid refresh.
        return saved;
    }


    #endregion

    #region "DeleteClick"

    /// <summary>
    /// Sends the grid's delete XML for the selected rows to the service, then reloads the grid; on
    /// any failure the message is shown and the grid is not refreshed.
    /// </summary>
    private void grdAllocationDetails_DeleteClick()
    {
        try
        {
            RemoteObjects.Invoke<IWaterConservation>(objWC => objWC.DeleteAllocationDetail(grdAllocationDetails.GetDeleteXML()));

            PopulateAllocationDetails(intAllocationTypeID);
        }
        catch (FacadeException fe)
        {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Data), Text, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }
    #endregion

    #region Save and Edit

    /// <summary>
    /// Switches the name field to upper-case entry when the global setting is on; otherwise the
    /// Normal casing set in InitializeComponent stays.
    /// </summary>
    private void DisplayTextUpperCase()
    {
        if (NORDABEXInit.IsTextUpperCase)
        {
            ltgAllocationType.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
        }
    }


    #endregion
    }
}
