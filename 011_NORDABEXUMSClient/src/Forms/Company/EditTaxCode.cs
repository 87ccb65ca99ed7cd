/*
 * Edits a tax code and its calculation brackets against the company services. PreLoadData fills
 * the GL code and tax type combos, then either fetches an existing tax by the TaxID in the
 * caller's data source (Edit) or builds a new data source (Add). The form's DataSource is a
 * DataSet whose table 0 holds the tax header and table 1 holds the brackets, and much of the code
 * reads those tables by index, so their order matters. Save stamps audit columns and sends the
 * DataSet as XML to CreateTax, then reloads both tables from the server. The grid handlers open
 * EditTaxDetail, and the up and down buttons swap values between neighbouring bracket rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
namespace NORDABEX.UMS.Client.Forms.Company
{
	public partial class EditTaxCode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
        #region Designer_Code

        /// <summary>
        /// Container for components that need disposal; InitializeComponent creates it, the group
        /// boxes and check box are built with it, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion


        #region Properties
        /// <summary>
        /// Reads and writes intTaxID. PreLoadData overwrites it in Edit mode and Save overwrites it
        /// with the id that CreateTax returns, so a value set by a caller does not survive those
        /// steps.
        /// </summary>
        public int Tax
            {
            get
                {
                return this.intTaxID;
                }
            set
                {
                this.intTaxID=value;
                }
            }
        /// <summary>
        /// A preset tax type: in Add mode, a value above 0 preselects it in lcgTaxTypeID and locks
        /// the combo, as long as the combo has items.
        /// </summary>
        public int TaxType
            {
            get
                {
                return this.intTaxTypeID;
                }
            set
                {
                this.intTaxTypeID=value;
                }
            }

        #endregion

        #region Member_Variables
        /// <summary>
        /// Stays 0 in Add mode until the first Save. PopulateTaxBracketGrid and the edit dialog use
        /// it as the key for bracket lookups.
        /// </summary>
        public int intTaxID = 0;
        private int intTaxTypeID = 0;

        /// <summary>
        /// Both values are read once, when the form is constructed; Save reads NORDABEXInit
        /// directly each time.
        /// </summary>
        private int intActiveCompanyId = NORDABEXInit.CompanyID;
        private int intActiveUserIdNo = NORDABEXInit.UserIDNo;

        /// <summary>
        /// Header table. In Add mode it is the empty table made here, which is why
        /// grdCalculationDetails_AddClicked may need to add a TaxID column to it.
        /// </summary>
        DataTable dtbTax = new DataTable();
        /// <summary>
        /// The reference is replaced by ApplyGridStyle and by each PopulateTaxBracketGrid call. Any
        /// DataSet or grid holding the old table must be rebound, which is why the handlers remove
        /// and re-add "TaxCalculationDetails".
        /// </summary>
        DataTable dtbTaxBracket = new DataTable();
        /// <summary>
        /// Filled by LoadGLCodeGroup; RefreshGLCodes picks its largest GLCodeID after a new GL code
        /// is added.
        /// </summary>
        DataTable dtbGLCode;
        DataTable dtbTaxTypes;
        /// <summary>
        /// Becomes the form's data source in Edit mode. The tax table is added before the bracket
        /// table, so they land at index 0 and index 1 as AddTaxColumns and AddTaxBracketColumns
        /// expect.
        /// </summary>
        DataSet dsEditTax = new DataSet();

        #endregion

        #region Constructors

        public EditTaxCode() 
        {

            // Designer setup must run first, because the lines below use lcgGLCodeID and
            // ocgOKCancel.
            InitializeComponent();
            // A GL code is mandatory only when the accounting interface is licensed and not
            // expired, and posting requires a GL code; otherwise it may be left blank.
            this.lcgGLCodeID.IsMandatory = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost;
            
            // Enter and Escape map to the OK and Cancel buttons of the shared button group.
            CancelButton = ocgOKCancel.NordabexCancelBtn;
            AcceptButton = ocgOKCancel.NordabexOKBtn;

        }
        #endregion
      
        #region Methods

        #region Form_Events

        /// <summary>
        /// Runs on form load: enables the bracket grid's Add button in every mode and applies the
        /// upper-case setting to the tax code box.
        /// </summary>
        public override void FormLoad () 
		    {
            grdCalculationDetails.EnableAddBtn = true;
            grdCalculationDetails.AddBtnEnable = true;
            
            DisplayTextInUpperCase();
        }

        /// <summary>
        /// Returns false after showing a message if the record is missing or a service call fails,
        /// and true otherwise. Both combo lists are loaded in every mode, before any data binding
        /// is set.
        /// </summary>
        public override bool PreLoadData () 
		    {
            try
                {
                LoadGLCodeGroup();

                // Tax types are listed for the current company and bound with "TaxType" shown and
                // "TaxTypeID" as the value. The blank row is requested before Bind so that it is
                // part of the bound list.
                dtbTaxTypes = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => 
                                                                             objCompanyUtils.ListCompanyTaxTypes (NORDABEXInit.CompanyID));
                lcgTaxTypeID.AddBlankRow = true;
                lcgTaxTypeID.Bind (dtbTaxTypes, "TaxType", "TaxTypeID");

                if (FormMode == FormModes.Edit)
                    {
                    // In Edit mode the caller must have set DataSource to a DataTable whose first
                    // row has a TaxID. The form then switches to dsEditTax.
                    intTaxID = Convert.ToInt32 (((DataTable)DataSource).Rows[0]["TaxID"]);
                    SetDataSource (dsEditTax);

                    dtbTax = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.FetchTax (intTaxID));

                    // An empty fetch means the tax no longer exists: show RecordNotFound and
                    // return false.
                    if ((dtbTax.Rows.Count) != 0)
                        {
                        DataBindingManager.SetDataBindings (dtbTax, dtbTax.TableName, this, null, false, false);

                        ApplyGridStyle();
                        PopulateTaxBracketGrid();

                        // The tax type of an existing tax cannot be changed.
                        this.lcgTaxTypeID.EnableControl(false);

                        if (dtbTax.Rows.Count > 0)
                            {
                            if (this.PermissionID == 1)
                                {
                                this.btnServicesPODUp.Enabled = false;
                                this.btnServicesPODDown.Enabled = false;
                                }

                            // Contains checks stop a table with the same name from being added
                            // twice, which DataSet.Tables.Add rejects.
                            if (!dsEditTax.Tables.Contains (dtbTax.TableName))
                                {
                                dsEditTax.Tables.Add (dtbTax);
                                }

                            // The bracket table is added after the tax table so that it becomes
                            // Tables[1].
                            if (!dsEditTax.Tables.Contains (dtbTaxBracket.TableName))
                                {
                                dtbTaxBracket.TableName = "TaxCalculationDetails";
                                dsEditTax.Tables.Add (dtbTaxBracket);
                                }
                            }

                        this.grdCalculationDetails.DataSource = dtbTaxBracket;

                        // Both helpers index DataSource tables, so they must run after the two
                        // tables are in the DataSet. AddTaxColumns also renames table 0 to
                        // "TaxCollectionDetails".
                        AddTaxBracketColumns();
                        AddTaxColumns();

                        }
                    else
                        {
                        MessageBox.Show (this, Globalization.GetMessage (ClientExceptionName.RecordNotFound), Text,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Hand);

                        return false;
                        }
                    }

                if (this.FormMode == FormModes.Add)
                    {

                    // Add mode. ApplyGridStyle creates an empty dtbTaxBracket with the grid's
                    // columns, and that table is appended below as the second table.
                    SetDataBindings();
                    ApplyGridStyle();

                    // BuildDataSource runs only when the caller passed no data source. Either way,
                    // the code below casts DataSource to a DataSet and expects a header row at
                    // Tables[0].Rows[0].
                    if (this.DataSource == null)
                        {
                        BuildDataSource();
                        this.grdCalculationDetails.AddBtnEnable = true;
                        this.grdCalculationDetails.EnableAddBtn = true;
                        }

                    this.grdCalculationDetails.AllowDelete = true;
                    // AcceptChanges marks the current contents as the baseline, so only rows added
                    // later show up as Added.
                    this.dtbTaxBracket.TableName = "TaxCalculationDetails";
                    ((DataSet)DataSource).Tables.Add (dtbTaxBracket);
                    ((DataSet)DataSource).AcceptChanges();

                    // A new tax has no saved bracket ids yet, so the grid gets no primary key in
                    // Add mode.
                    this.grdCalculationDetails.PrimaryKey = null;

                    AddTaxBracketColumns();
                    AddTaxColumns();

                    this.chkIsActive.Checked = true;

                    // A preset type is copied into the header row straight away, because the
                    // locked combo cannot be changed by the user afterwards.
                    if (this.TaxType > 0 && this.lcgTaxTypeID.ComboBoxItems.Count > 0)
                        {
                        this.lcgTaxTypeID.ComboBoxSelectedValue = this.TaxType;
                        this.lcgTaxTypeID.EnableControl(false);

                        ((DataSet)this.DataSource).Tables[0].Rows[0]["TaxTypeID"] =
                            Convert.ToInt32(this.lcgTaxTypeID.ComboBoxSelectedValue);
                        }
                    }

                // In View mode, or when PermissionID is 1, the reorder buttons stay off whatever
                // the grid selection is.
                if (this.FormMode == FormModes.View || this.FormMode == FormModes.View ||
                    this.PermissionID == 1)
                    {
                    this.btnServicesPODUp.Enabled = false;
                    this.btnServicesPODDown.Enabled = false;
                    }

                return true;

                }
            catch (FacadeException ex)
                {
                // A FacadeException shows its own message. Other exceptions are formatted by
                // CustomMessage.Get with ErrorType.Standard and shown over Owner.
                MessageBox.Show (this, ex.Message, Text, 
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);

                return false;
                }
                catch(Exception ex)
			    {
			    MessageBox.Show (Owner, CustomMessage.Get (ex, ErrorType.Standard), Text, 
				    MessageBoxButtons.OK,
				    MessageBoxIcon.Hand);

			    return false;
			    }

            } //end of PreLoadData ()


        //----------------------------------------------------------
        // Add the extra columns necessary for the update sp
        //----------------------------------------------------------
        private void AddTaxColumns()
            {
            ((DataSet)this.DataSource).Tables[0].TableName = "TaxCollectionDetails";

            // Renames table 0, then adds the four columns Save writes. Each column is added only
            // if absent, so the calls after every reload in Save do not fail on duplicates.
            if (!((DataSet)this.DataSource).Tables[0].Columns.Contains
                ("UserAltered"))
                {
                ((DataSet)this.DataSource).Tables[0].Columns.Add
                    (new DataColumn("UserAltered",
                    typeof(System.Int32)));
                }

            if (!((DataSet)this.DataSource).Tables[0].Columns.Contains
                ("Mode"))
                {
                ((DataSet)this.DataSource).Tables[0].Columns.Add
                    (new DataColumn("Mode",
                    typeof(System.Int32)));
                }

            if (!((DataSet)this.DataSource).Tables[0].Columns.Contains
                ("CompanyID"))
                {
                ((DataSet)this.DataSource).Tables[0].Columns.Add
                    (new DataColumn("CompanyID",
                    typeof(System.Int32)));
                }

            if (!((DataSet)this.DataSource).Tables[0].Columns.Contains
                ("DateAltered"))
                {
                ((DataSet)this.DataSource).Tables[0].Columns.Add
                    (new DataColumn("DateAltered",
                    typeof(System.DateTime)));
                }
            }

        /// <summary>
        /// Same four columns on table 1. The DataSet must already hold at least two tables, or the
        /// Tables[1] indexer throws.
        /// </summary>
        private void AddTaxBracketColumns()
            {
            if (!((DataSet)this.DataSource).Tables[1].Columns.Contains
                ("UserAltered"))
                {
                ((DataSet)this.DataSource).Tables[1].Columns.Add
                    (new DataColumn("UserAltered",
                    typeof(System.Int32)));
                }

            if (!((DataSet)this.DataSource).Tables[1].Columns.Contains
                ("Mode"))
                {
                ((DataSet)this.DataSource).Tables[1].Columns.Add
                    (new DataColumn("Mode",
                    typeof(System.Int32)));
                }

            if (!((DataSet)this.DataSource).Tables[1].Columns.Contains
                ("CompanyID"))
                {
                ((DataSet)this.DataSource).Tables[1].Columns.Add
                    (new DataColumn("CompanyID",
                    typeof(System.Int32)));
                }

            if (!((DataSet)this.DataSource).Tables[1].Columns.Contains
                ("DateAltered"))
                {
                ((DataSet)this.DataSource).Tables[1].Columns.Add
                    (new DataColumn("DateAltered",
                    typeof(System.DateTime)));
                }
            }
        #endregion

        #region Data
        /// <summary>
        /// In Add mode at least one bracket must be left that is neither Deleted nor Detached. For
        /// example, if two rows are added and both deleted, both are Deleted, so the grid gets the
        /// AtLeastOneTaxBracketRequired error and false is returned. Other modes use the base
        /// validation.
        /// </summary>
        public override bool IsValidData()
            {
            if (this.FormMode == FormModes.Add)
                {
                    bool isNotOnlyDeletedRow = false;
                    // The loop stops at the first live row, since one is enough.
                    DataRowState[] checkRowStates = { DataRowState.Deleted, DataRowState.Detached };
                    foreach(DataRow dr in dtbTaxBracket.Rows)
                    {
                        if (!checkRowStates.Contains(dr.RowState))
                        {
                            isNotOnlyDeletedRow = true;
                            break;

                        }

                    }

                    if (isNotOnlyDeletedRow)
                    {
                        return true;
                    }

                    SetError(this.grdCalculationDetails,Globalization.GetMessage (ClientExceptionName.AtLeastOneTaxBracketRequired));
                    return false;
                }
            else
                return base.IsValidData();
            }
        /// <summary>
        /// Returns false after showing a message if the service call fails. In Add mode, header row
        /// 0 gets the timestamp, the selected tax type, user, company and mode, and each bracket
        /// row gets mode and company.
        /// </summary>
        protected override bool Save()
            {
            try
                {
                if (FormMode == FormModes.Add)
                    {
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["DateAltered"] = DateTime.Now;

                    ((DataSet)this.DataSource).Tables[0].Rows[0]["TaxTypeID"] = Convert.ToInt32(this.lcgTaxTypeID.ComboBoxSelectedValue);
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["Mode"] = (int)FormMode;

                    for (int i = 0; i < ((DataSet)this.DataSource).Tables[1].Rows.Count; i++)
                        {
                        ((DataSet)this.DataSource).Tables[1].Rows[i]["Mode"] = (int)FormMode;
                        ((DataSet)this.DataSource).Tables[1].Rows[i]["CompanyID"] = NORDABEXInit.CompanyID;
                        }

                    // The int returned by CreateTax is the new tax id, which the reload below uses
                    // to fetch the saved record.
                    this.intTaxID = RemoteObjects.Invoke<ICompany, int>(company =>
                                                                        company.CreateTax(GetXML (), GetXML ()));
                    }
                else
                    {
                    // Edit mode stamps every header row with user, FormModes.Edit and company.
                    for (int i = 0; i < ((DataSet)this.DataSource).Tables[0].Rows.Count; i++)
                        {
                        ((DataSet)this.DataSource).Tables[0].Rows[i]["UserAltered"] = NORDABEXInit.UserIDNo;
                        ((DataSet)this.DataSource).Tables[0].Rows[i]["Mode"] = FormModes.Edit;
                        ((DataSet)this.DataSource).Tables[0].Rows[i]["CompanyID"] = NORDABEXInit.CompanyID;
                        }

                    // Bracket rows are stamped with FormModes.Add and with company and user, even
                    // in Edit mode.
                    for (int i = 0; i < ((DataSet)this.DataSource).Tables[1].Rows.Count; i++)
                        {
                        ((DataSet)this.DataSource).Tables[1].Rows[i]["Mode"] = FormModes.Add;
                        ((DataSet)this.DataSource).Tables[1].Rows[i]["CompanyID"] = NORDABEXInit.CompanyID;
                        ((DataSet)this.DataSource).Tables[1].Rows[i]["UserAltered"] = NORDABEXInit.UserIDNo;
                        }

                    // Edit mode also goes through CreateTax, with the whole DataSet XML as both
                    // arguments.
                    this.intTaxID = RemoteObjects.Invoke<ICompany, int>(company =>
                                                                        company.CreateTax(
                                                                            ((DataSet)this.DataSource).GetXml(),
                                                                            ((DataSet)this.DataSource).GetXml()));

                    }

                // After an explicit Save, both tables are rebuilt from the server. The Add branch
                // first switches FormMode to Edit, so later saves take the Edit path and the grid
                // handlers start reloading from the server.
                if (this.IsSaveClicked)
                    {
                    this.grdCalculationDetails.AllowDelete = false;

                    if (FormMode == FormModes.Edit)
                        {
                        ((DataSet)DataSource).Clear();
                        ((DataSet)DataSource).Tables.Clear();
                        ((DataSet)DataSource).AcceptChanges();

                        this.dtbTax = RemoteObjects.Invoke<ICompany, DataTable>(company => company.FetchTax (intTaxID));
                        
                        DataBindingManager.SetDataBindings(dtbTax, dtbTax.TableName, this, null, false, false);
                        ((DataSet)DataSource).Tables.Add (dtbTax);

                        // Removal by name keeps Tables.Add from rejecting a second
                        // "TaxCalculationDetails".
                        if (((DataSet)DataSource).Tables.Contains (dtbTaxBracket.TableName))
                            ((DataSet)DataSource).Tables.Remove (dtbTaxBracket.TableName);

                        // The old bracket table is emptied before PopulateTaxBracketGrid replaces
                        // the reference with a newly fetched table.
                        dtbTaxBracket.Clear();
                        PopulateTaxBracketGrid();
                        ((DataSet)DataSource).Tables.Add (dtbTaxBracket);
                        ((DataSet)DataSource).AcceptChanges();
                        }

                    else
                        {
                        // From here on the form treats the saved tax as an existing record.
                        FormMode = FormModes.Edit;
                        ((DataSet)DataSource).Clear();
                        ((DataSet)DataSource).Tables.Clear();
                        ((DataSet)DataSource).AcceptChanges();

                        this.dtbTax = RemoteObjects.Invoke<ICompany, DataTable>(company => company.FetchTax(intTaxID));

                        DataBindingManager.SetDataBindings(dtbTax, dtbTax.TableName, this, null, false, false);
                        ((DataSet)DataSource).Tables.Add (dtbTax);

                        if (((DataSet)DataSource).Tables.Contains (dtbTaxBracket.TableName))
                            ((DataSet)DataSource).Tables.Remove (dtbTaxBracket.TableName);

                        dtbTaxBracket.Clear();
                        PopulateTaxBracketGrid();
                        ((DataSet)DataSource).Tables.Add (dtbTaxBracket);
                        ((DataSet)DataSource).AcceptChanges();
                        }
                    // Fetched tables lack the audit columns, so they are added again for the next
                    // Save.
                    AddTaxColumns();
                    AddTaxBracketColumns();
                    }

                return true;
                }
            catch(FacadeException ex)
                {
                // CustomMessage.Get gets the form and its error provider here, unlike the other
                // handlers.
                MessageBox.Show (this, CustomMessage.Get (ex, this.eprValidate, this),
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return false;
                }
            catch(Exception ex)
                {
                MessageBox.Show (this, CustomMessage.Get (ex, ErrorType.Full),
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return false;
                }
            }
        // Populate screen fields for viewing based on specific record selected
        private void PopulateTaxBracketGrid()
            {
            try
                {
                // A table style is built only if the grid has none yet. Note that ApplyGridStyle
                // also replaces dtbTaxBracket, which the fetch below replaces again.
                if (this.grdCalculationDetails.TableStyles.Count <= 0)
                    {
                    ApplyGridStyle();
                    }


                // Brackets are fetched by intTaxID, so this needs a saved tax id.
                this.dtbTaxBracket = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.FetchTaxBracket(this.intTaxID));

                // The name must match the lookups by "TaxCalculationDetails" in the DataSet swaps
                // elsewhere.
                this.dtbTaxBracket.TableName = "TaxCalculationDetails";

                if (this.dtbTaxBracket != null &&
                    this.dtbTaxBracket.Rows != null)
                    {
                    this.grdCalculationDetails.DataSource = this.dtbTaxBracket;
                    }

                // With zero or one bracket there is nothing to reorder, so both buttons are turned
                // off.
                if (this.dtbTaxBracket.Rows.Count <= 1)
                    {
                    this.btnServicesPODUp.Enabled = false;
                    this.btnServicesPODDown.Enabled = false;
                    }
                }
            catch (FacadeException ex)
                {
                // Errors are shown but not rethrown, so callers go on with whatever dtbTaxBracket
                // holds.
                MessageBox.Show (this, ex.Message, Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
            catch(Exception ex)
                {
                MessageBox.Show (this, CustomMessage.Get (ex, ErrorType.Standard), Text,
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                }
            }
        private void ApplyGridStyle()
            {
            // Six columns, three of them hidden at width 0: TaxBracketID, TaxID and DateAltered.
            // The visible widths are 50 + 110 + 216 = 376, which fits the 381-pixel grid set in
            // the designer.
            DataGridTableStyle ts = new DataGridTableStyle();

            // must set to TaxCalculationDetails for the grid to show the intials added
            ts.MappingName = "TaxCalculationDetails";
            ts.RowHeadersVisible = false;
            ts.AllowSorting = false;

            DataGridColumnStyle style1 = new DataGridIntegerColumn();
            style1.MappingName = "TaxBracketID";
            style1.Width = 0;
            ts.GridColumnStyles.Add(style1);


            DataGridColumnStyle style2 = new DataGridIntegerColumn();
            style2.MappingName = "TaxID";
            style2.Width = 0;
            ts.GridColumnStyles.Add(style2);

            DataGridColumnStyle style3 = new DataGridStringColumn();
            style3.MappingName = "BracketNo";
            style3.HeaderText = "";
            style3.NullText = "";
            style3.Width = 50;
            ts.GridColumnStyles.Add(style3);

            DataGridColumnStyle style4 = new DataGridDecimalColumn();
            style4.MappingName = "TaxPercent";
            style4.HeaderText = "";
            style4.NullText = "";
            style4.Width = 110;
            ts.GridColumnStyles.Add(style4);

            DataGridColumnStyle style5 = new DataGridCurrencyColumn();
            style5.MappingName = "TaxBracketMax";
            style5.HeaderText = "";
            style5.NullText = "";
            style5.Width = 216;
            ts.GridColumnStyles.Add(style5);


            DataGridColumnStyle style6 = new DataGridDateTimeColumn();
            style6.HeaderText = "";
            style6.MappingName = "DateAltered";
            style6.Width = 0;
            ts.GridColumnStyles.Add(style6);

            // The grid builds dtbTaxBracket from this style, so its columns follow the
            // MappingNames above.
            this.dtbTaxBracket = this.grdCalculationDetails.BuildDataSourceFromGridStyle(ts);

            this.dtbTaxBracket.TableName = "TaxCalculationDetails";
            // The grid is bound to a copy, not to the table the grid returned. The copy is keyed
            // on TaxBracketID, which the up and down handlers remove and restore around each swap.
            this.dtbTaxBracket = this.dtbTaxBracket.Copy();
            this.dtbTaxBracket.PrimaryKey = new DataColumn[] {this.dtbTaxBracket.Columns["TaxBracketID"]};

            this.grdCalculationDetails.DataSource = this.dtbTaxBracket;
            }
        #endregion

        #region Grid_Events

        private void grdCalculationDetails_AddClicked()
            {
            try
                {
                // Opens EditTaxDetail for a new bracket; the using block disposes the dialog when
                // it closes.
                using (EditTaxDetail frmTaxDetails = new EditTaxDetail())
                    {
                    // In Add mode dtbTax may have no TaxID column; adding one lets the lookup
                    // below read it without throwing.
                    if (!this.dtbTax.Columns.Contains("TaxID"))
                        {
                        this.dtbTax.Columns.Add(new DataColumn("TaxID", typeof(System.Int32)));
                        }

                    // A header row with a TaxID gives the saved id. Otherwise 0 is passed, as for
                    // a tax that is not yet saved.
                    if (dtbTax.Rows.Count > 0 && dtbTax.Rows[0]["TaxID"] != DBNull.Value)
                        {
                        frmTaxDetails.TaxID = Convert.ToInt32(dtbTax.Rows[0]["TaxID"]);
                        }
                    else
                        {
                        frmTaxDetails.TaxID = 0;
                        }

                    // BracketNo gets the current maximum. For example, brackets 1, 2 and 3 pass 3.
                    // With no rows, or a null first BracketNo, it is not set.
                    if (this.dtbTaxBracket.Rows.Count > 0 && this.dtbTaxBracket.Rows[0]["BracketNo"] != DBNull.Value)
                        {
                        frmTaxDetails.BracketNo = Convert.ToInt32(
                            ((DataTable)this.grdCalculationDetails.DataSource).Compute("Max(BracketNo)", ""));
                        }

                    // Pending changes are accepted first, so the copy given to the dialog has only
                    // Unchanged rows and no key.
                    this.dtbTaxBracket.AcceptChanges();
                    frmTaxDetails.TaxBrackets = this.dtbTaxBracket.Copy();
                    frmTaxDetails.TaxBrackets.PrimaryKey = null;

                    // dtbTaxBracket is the table the dialog's result goes into.
                    this.OpenAddDialog(frmTaxDetails, this.dtbTaxBracket);

                    // In Edit mode the brackets are reloaded from the server. The new table
                    // replaces the old one in the DataSet: after Remove and Add it is the last of
                    // two tables, so it is again Tables[1]. In Add mode no reload happens here.
                    if (this.FormMode == FormModes.Edit)
                        {
                        this.PopulateTaxBracketGrid();
                        this.grdCalculationDetails.DataSource = this.dtbTaxBracket;

                        if (((DataSet)this.DataSource).Tables.Contains("TaxCalculationDetails"))
                            {
                            ((DataSet)this.DataSource).Tables.Remove("TaxCalculationDetails");
                            ((DataSet)this.DataSource).Tables.Add(this.dtbTaxBracket);
                            }

                        ((DataSet)this.DataSource).Tables[1].AcceptChanges();
                        this.AddTaxBracketColumns();
                        this.dtbTaxBracket.AcceptChanges();
                        }
                    }
                }
            catch (FacadeException ex)
                {
                MessageBox.Show (this, ex.Message, Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                }
            catch(Exception ex)
                {
                MessageBox.Show (this, CustomMessage.Get (ex, ErrorType.Standard), Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
            }
        /// <summary>
        /// Same flow as adding, but for the selected grid row, with the form itself as FormParent
        /// and the current intTaxID.
        /// </summary>
        private void grdCalculationDetails_EditClicked()
            {
            try
                {
                using (EditTaxDetail frmEditTaxDetails = new EditTaxDetail())
                    {
                    frmEditTaxDetails.FormParent = this;
                    frmEditTaxDetails.TaxID = this.intTaxID;

                    // Accepted and copied without a key, as in grdCalculationDetails_AddClicked.
                    this.dtbTaxBracket.AcceptChanges();
                    frmEditTaxDetails.TaxBrackets = this.dtbTaxBracket.Copy();
                    frmEditTaxDetails.TaxBrackets.PrimaryKey = null;

                    // The grid's current selection decides which bracket is edited.
                    this.OpenEditDialog(frmEditTaxDetails, this.grdCalculationDetails);

                    if (this.FormMode == FormModes.Edit)
                        {
                        // Reload and table swap, as after adding, so the grid and Tables[1] show
                        // server data.
                        this.PopulateTaxBracketGrid();
                        this.grdCalculationDetails.DataSource = this.dtbTaxBracket;
                        this.grdCalculationDetails.Refresh();

                        if (((DataSet)this.DataSource).Tables.Contains("TaxCalculationDetails"))
                            {
                            ((DataSet)this.DataSource).Tables.Remove("TaxCalculationDetails");
                            ((DataSet)this.DataSource).Tables.Add(this.dtbTaxBracket);
                            }

                        ((DataSet)this.DataSource).Tables[1].AcceptChanges();
                        this.AddTaxBracketColumns();
                        this.dtbTaxBracket.AcceptChanges();
                        }
                    }
                }
            catch (FacadeException ex)
                {
                MessageBox.Show (this, ex.Message, Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                }
            catch(Exception ex)
                {
                MessageBox.Show (this, CustomMessage.Get (ex, ErrorType.Standard), Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
            }
        /// <summary>
        /// Only Edit mode acts here; in Add mode this handler does nothing.
        /// </summary>
        private void grdCalculationDetails_DeleteClicked()
            {
            try
                {
                if (FormMode == FormModes.Edit)
                    {
                    // At least one bracket must remain. With one row left, the delete is refused
                    // with a message.
                    if (this.dtbTaxBracket.Rows.Count <= 1)
                        {
                        MessageBox.Show (this, Globalization.GetMessage (ClientExceptionName.AtLeastOneTaxBracketRequired), Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        return;
                        }

                    // The grid builds the XML of the rows to delete, and DeleteTaxBracket removes
                    // them on the server before the table is reloaded.
                    RemoteObjects.Invoke<ICompany>(objCompany => objCompany.DeleteTaxBracket (this.grdCalculationDetails.GetDeleteXML()));

                    PopulateTaxBracketGrid();
                    this.grdCalculationDetails.DataSource = this.dtbTaxBracket;

                    // After the reload, the new table is put back into the DataSet under the same
                    // name, as in the add and edit handlers.
                    if (((DataSet)this.DataSource).Tables.Contains ("TaxCalculationDetails"))
                        {
                        ((DataSet)this.DataSource).Tables.Remove ("TaxCalculationDetails");
                        ((DataSet)this.DataSource).Tables.Add (this.dtbTaxBracket);
                        }

                    ((DataSet)this.DataSource).Tables[1].AcceptChanges();
                    AddTaxBracketColumns();
                    this.dtbTaxBracket.AcceptChanges();
                    }
                }
            catch (FacadeException ex)
                {
                MessageBox.Show (this, ex.Message, Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                }
            catch(Exception ex)
                {
                MessageBox.Show (this, CustomMessage.Get (ex, ErrorType.Standard), Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
            }
        #endregion

        #region Button_Events

        /// <summary>
        /// Moves the selected bracket's values up one row. The two rows swap every column except
        /// BracketNo, TaxBracketID and Version_No, so numbering and ids stay in place.
        /// </summary>
        private void btnServicesPODUp_Click(object sender, System.EventArgs e)
            {
            try
                {
                int iRowNo = this.grdCalculationDetails.Position;
                // Values are read from this copy, so the second assignment still sees the original
                // upper row. Example: TaxPercent 10 at row 1 and 20 at row 2, with Up clicked on
                // row 2, gives row 1 = 20 and row 2 = 10.
                DataTable tempTaxBracket = this.dtbTaxBracket.Copy();
                int totalNoofRows = this.dtbTaxBracket.Rows.Count;

                if (grdCalculationDetails.Position <= (totalNoofRows - 1))
                    {
                    // The key is removed during the swap and restored after it.
                    this.dtbTaxBracket.PrimaryKey = null;
                    foreach (DataColumn currentColumn in tempTaxBracket.Columns)
                        {
                        if (tempTaxBracket.Columns.Contains(currentColumn.ColumnName) &&
                            (currentColumn.ColumnName != "BracketNo") &&
                            (currentColumn.ColumnName != "TaxBracketID") &&
                            (currentColumn.ColumnName != "Version_No"))
                            {
                            this.dtbTaxBracket.Rows[iRowNo - 1][currentColumn.ColumnName] = tempTaxBracket.Rows[iRowNo][currentColumn.ColumnName];
                            this.dtbTaxBracket.Rows[iRowNo][currentColumn.ColumnName] = tempTaxBracket.Rows[iRowNo - 1][currentColumn.ColumnName];
                            }
                        }
                    this.dtbTaxBracket.PrimaryKey = new DataColumn[] {this.dtbTaxBracket.Columns["TaxBracketID"]};
                    // Selection follows the moved values to the row above.
                    if (grdCalculationDetails.Position != 0)
                        {
                        grdCalculationDetails.Position = iRowNo - 1;
                        }
                    // Reordering is reported as a change to the form.
                    NotifyStateChange();
                    }
                }
            catch(FacadeException ex)
                {
            MessageBox.Show (this, ex.Message, Text, 
                MessageBoxButtons.OK, 
                MessageBoxIcon.Hand);
                }
            catch(Exception ex)
                {
            MessageBox.Show (this, CustomMessage.Get (ex, ErrorType.Standard), Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
                }
            }

        /// <summary>
        /// Sets the reorder buttons from the grid position. When PermissionID is 1 the buttons are
        /// left as they are.
        /// </summary>
        private void CalcDetailsBtnEnableStatus()
            {
            if (this.PermissionID == 1)
                {
                return;
                }

            // A negative Position means no row is selected, so both buttons start off.
            if (this.grdCalculationDetails.Position < 0)
                {
                this.btnServicesPODUp.Enabled = false;
                this.btnServicesPODDown.Enabled = false;
                }

            if (this.dtbTaxBracket != null)
                {
                if (this.dtbTaxBracket.Rows.Count > 0)
                    {
                    // Up is off on the first row and Down is off on the last. With 3 rows and
                    // Position 1 both are on; at Position 2, 2 + 1 == 3 turns Down off.
                    if (this.grdCalculationDetails.Position == 0)
                        {
                        this.btnServicesPODUp.Enabled = false;
                        }
                    else
                        {
                        this.btnServicesPODUp.Enabled = true;
                        }

                    if ((this.grdCalculationDetails.Position + 1) == this.dtbTaxBracket.Rows.Count)
                        {
                        this.btnServicesPODDown.Enabled = false;
                        }
                    else
                        {
                        this.btnServicesPODDown.Enabled = true;
                        }
                    }
                else
                    {
                    this.btnServicesPODUp.Enabled = false;
                    this.btnServicesPODDown.Enabled = false;
                    }

                // View mode wins over the position checks.
                if (this.FormMode == FormModes.View ||
                    this.PermissionID == 1)
                    {
                    this.btnServicesPODUp.Enabled = false;
                    this.btnServicesPODDown.Enabled = false;
                    }
                }
            }

        /// <summary>
        /// Mirror of the up handler, using the row below.
        /// </summary>
        private void btnServicesPODDown_Click(object sender, System.EventArgs e)
            {
            try
                {
                int iRowNo = grdCalculationDetails.Position;
                DataTable tempTaxBracket = this.dtbTaxBracket.Copy();
                int totalNoofRows = this.dtbTaxBracket.Rows.Count;


                // On the last row there is no row below. With 3 rows and Position 2, 2 < 2 fails
                // and nothing happens.
                if (grdCalculationDetails.Position < (totalNoofRows - 1))
                    {
                    this.dtbTaxBracket.PrimaryKey = null;
                    foreach (DataColumn currentColumn in tempTaxBracket.Columns)
                        {
                        if (tempTaxBracket.Columns.Contains(currentColumn.ColumnName) &&
                            (currentColumn.ColumnName != "BracketNo") &&
                            (currentColumn.ColumnName != "TaxBracketID") &&
                            (currentColumn.ColumnName != "Version_No"))
                            {
                            this.dtbTaxBracket.Rows[iRowNo + 1][currentColumn.ColumnName] = tempTaxBracket.Rows[iRowNo][currentColumn.ColumnName];
                            this.dtbTaxBracket.Rows[iRowNo][currentColumn.ColumnName] = tempTaxBracket.Rows[iRowNo + 1][currentColumn.ColumnName];
                            }
                        }
                    this.dtbTaxBracket.PrimaryKey = new DataColumn[] {this.dtbTaxBracket.Columns["TaxBracketID"]};
                    // Selection follows the moved values to the row below.
                    if (grdCalculationDetails.Position != (totalNoofRows - 1))
                        {
                        grdCalculationDetails.Position = iRowNo + 1;
                        }
                    NotifyStateChange();
                    }
                }
            catch(FacadeException ex)
                {
                MessageBox.Show (this, ex.Message, Text, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                }

            catch(Exception ex)
                {
                MessageBox.Show (this, CustomMessage.Get (ex, ErrorType.Standard), Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                }
            }

        /// <summary>
        /// Renumbers BracketNo as 1..n in current row order. For example, three rows become 1, 2
        /// and 3. Each row is accepted and the grid rebound inside the loop.
        /// </summary>
        private void ComputeBracketNo()
            {
            int iBracketNo = 0;
            for (int i = 0; i < this.dtbTaxBracket.Rows.Count; i++)
                {
                iBracketNo = iBracketNo + 1;
                this.dtbTaxBracket.Rows[i]["BracketNo"] = iBracketNo;
                this.dtbTaxBracket.AcceptChanges();
                grdCalculationDetails.DataSource = this.dtbTaxBracket;
                }
            }
        #endregion

        #region Property_Events

        /// <summary>
        /// Runs on every change of grid selection to update the reorder buttons.
        /// </summary>
        private void grdCalculationDetails_SelectedRowChanged()
            {
            this.CalcDetailsBtnEnableStatus();

            // In Add mode, once the grid has rows, its WillNotifyStateChange is turned on (the
            // designer sets it false).
            if (this.FormMode == FormModes.Add &&
                ((DataTable)this.grdCalculationDetails.DataSource).Rows.Count > 0)
                {
                this.grdCalculationDetails.WillNotifyStateChange = true;
                }
            }
        #endregion

        /// <summary>
        /// Switching to View mode turns the reorder buttons off. Other modes leave them as they
        /// are.
        /// </summary>
        private void EditTaxCode_PermissionChanged(FormMode enmMode)
            {
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
                {
                this.btnServicesPODUp.Enabled = false;
                this.btnServicesPODDown.Enabled = false;
                }
            }

        /// <summary>
        /// Clicked event of the btnGlCodeLookUp Control.
        /// </summary>
        private void btnGlCodeLookUp_Click(object sender, EventArgs e)
        {
            // Any failure here is shown with its raw message and an Error icon.
            try
            {
                // The accounting type is fetched from the server on each click. Advanced
                // accounting uses its own dialog, and the list is refreshed however that dialog
                // closes.
                if (this.GetAccountingType() == AccountingType.AdvancedAccounting)
                {
                    this.ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Expense);
                    this.RefreshGLCodes();
                }
                else
                {
                    using (var frmEditGlCode = new CodeLibrary.EditGLCodeDetails())
                    {
                        frmEditGlCode.FormParent = this;
                        // The detail dialog is opened in Add mode for an Expense GL code.
                        frmEditGlCode.FormMode = FormModes.Add;  //Since this form is only for add
                        frmEditGlCode.GLType = (int)GLCodeTypeType.Expense;
                        var dlgResult = frmEditGlCode.ShowDialog(this);
                        if (dlgResult == DialogResult.OK)
                        {
                            // The new code's active flag is read from the dialog's chkIsActive. If
                            // the code was saved inactive the list is not refreshed, so the new
                            // code does not appear.
                            var checkbox = frmEditGlCode.Controls.Find("chkIsActive", true);
                            if (checkbox.Length > 0 && !((CheckBox)checkbox[0]).Checked)
                            {
                                return;
                            }
                            this.RefreshGLCodes();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Refreshes the GL Codes combobox.
        /// </summary>
        private void RefreshGLCodes()
        {
            // Reloads the list, then selects the largest GLCodeID in it. For example, ids 12, 15
            // and 40 select 40.
            this.LoadGLCodeGroup();
            if (this.dtbGLCode.Rows.Count > 0)
            {
                var maxGLCode = this.dtbGLCode.Compute("Max(GLCodeID)", "");
                this.lcgGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxGLCode);
                this.lcgGLCodeID.Focus();
            }
            // Called even when the list is empty, so the form always registers the refresh as a
            // change.
            this.NotifyStateChange();
        }

        /// <summary>
        /// Shows the advanced accounting edit GL code dialog.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            // The window gets this form as its owner and a view model preset to the given GL code
            // type, then runs modally.
            using (var editGLCodeDialog = new NORDABEX.UMS.Client.Common.Windows.Accounting.EditAdvancedAccountingGLCodeWindow())
            {
                editGLCodeDialog.OwnerForm = this;
                var viewModel = new NORDABEX.UMS.Client.Common.ViewModels.Accounting.EditAdvancedAccountingGLCodeViewModel(
                    new Client.ViewModels.Accounting.AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });
                editGLCodeDialog.DataContext = viewModel;
                editGLCodeDialog.ShowDialog();
            }
        }

        #region DataMethods


        /// <summary>
        /// Gets the type of the accounting.
        /// </summary>
        /// <returns></returns>
        private AccountingType GetAccountingType()
        {
            // Reads the company from AccessManager.CompanyID, while the other calls here use
            // NORDABEXInit.CompanyID.
            return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib =>
                                                                      objCodeLib.GetAccountingType(
                                                                          AccessManager.CompanyID));
        }

        /// <summary>
        /// Loads the GL Codes of code group type Account.
        /// </summary>
        private void LoadGLCodeGroup()
        {
            // Lists GL code groups for the current company, filtered by the Expense and
            // ChargeRelated types.
            this.dtbGLCode = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils =>
                                                                            objCompanyUtils
                                                                                .ListGLCodeGroupsOnType(
                                                                                    NORDABEXInit.CompanyID,
                                                                                    (int)GLCodeTypeType.Expense,
                                                                                    (int)GLCodeTypeType.ChargeRelated));

            // A blank row keeps "no GL code" selectable, which matters when lcgGLCodeID is not
            // mandatory. Bind takes "GLCode", "GLCodeID" and "GLCodeDesc" as column names.
            this.lcgGLCodeID.AddBlankRow = true;
            this.lcgGLCodeID.Bind(this.dtbGLCode, "GLCode", "GLCodeID",
                                      "GLCodeDesc");
        }
        #endregion

        /// <summary>
        ///Display the Text as upper case if IsTextUpperCase set to true in application settings.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            //Display details textbox value in upper case.
            if (NORDABEXInit.IsTextUpperCase)
                this.ltgTaxCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
        }
        #endregion
    } //close for class EditTaxCode
} //close for namespace
