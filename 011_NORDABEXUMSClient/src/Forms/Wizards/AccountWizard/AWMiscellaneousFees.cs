/*
 * Lists miscellaneous fee rows for a new account in a read-only grid and lets the user add or edit
 * them through a modal dialog. Each time the page becomes active, OnSetActive enables Next and
 * Back and runs FormLoad, which goes through LoadData to PopulateGrid. PopulateGrid builds the
 * grid style once, and with it the fee table derived from that style. It then makes sure a
 * TranMaster table and the fee table are in the wizard's shared WizardSource DataSet, and rebinds
 * the wizard to that DataSet. After each dialog closes with OK, the fee and tax totals are summed
 * again from the fee table, and OnWizardPreFinish sends the wizard to the confirmation page.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.Skins;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

#endregion Using Directives

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    public class AWMiscellaneousFees : WizardPage
    {
        /// <summary>
        /// Fee rows shown in the grid. PopulateGrid replaces this initial empty table with the one
        /// ApplyGridStyle builds from the grid style before anything is bound to it, so the grid's
        /// columns and the table's columns come from the same style.
        /// </summary>
        private DataTable dtbMiscFee = new DataTable();
        /// <summary>
        /// Transaction header table registered in WizardSource. AddMiscTranDataTable renames it
        /// TranMaster and adds its columns, and recreates it if it is null.
        /// </summary>
        private DataTable dtbMiscTran = new DataTable();
        private DataSet dsMiscTran = new DataSet("XmlDS");

        #region Windows Form Designer generated code

        /// <summary>
        /// True only while the edit dialog from MiscFeeEdit is open. MiscFeeEdit clears it in a
        /// finally block, so an exception thrown from the dialog cannot leave it set.
        /// </summary>
        public bool IsEditingRow { get; private set; }

        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the method contents inside the source code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            label1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            label2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            label3 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            label4 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            label5 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            label6 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            ltgComment = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ltgTotalFee = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            ltgTotalTax = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            grdMiscFees = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            grdBaseEx = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(components);
            grdMiscFees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdBaseEx)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.IsLabelFromResource = true;
            label1.Location = new Point(0, 0);
            label1.Name = "object_218b43c3_0bbd_48ba_ab19_c25e0c638d72";
            label1.Size = new Size(0, 16);
            label1.TabIndex = 0;
            // 
            // label2
            // 
            label2.IsLabelFromResource = true;
            label2.Location = new Point(0, 0);
            label2.Name = "object_7062bb89_534e_43ea_93ae_abe1cb9f2545";
            label2.Size = new Size(0, 16);
            label2.TabIndex = 0;
            // 
            // label3
            // 
            label3.IsLabelFromResource = true;
            label3.Location = new Point(0, 0);
            label3.Name = "object_3ac81659_a12d_4007_996c_53a6985d739d";
            label3.Size = new Size(0, 16);
            label3.TabIndex = 0;
            // 
            // label4
            // 
            label4.IsLabelFromResource = true;
            label4.Location = new Point(0, 0);
            label4.Name = "object_0f38577b_6d4e_4653_8594_ef8bf099cbce";
            label4.Size = new Size(0, 16);
            label4.TabIndex = 0;
            // 
            // label5
            // 
            label5.IsLabelFromResource = true;
            label5.Location = new Point(0, 0);
            label5.Name = "object_40099800_4fe6_45d9_8c63_f15a2ec0fcb8";
            label5.Size = new Size(0, 16);
            label5.TabIndex = 0;
            // 
            // label6
            // 
            label6.IsLabelFromResource = true;
            label6.Location = new Point(0, 0);
            label6.Name = "object_a3310dfa_c603_4ee3_a109_3c06d580d8af";
            label6.Size = new Size(0, 16);
            label6.TabIndex = 0;
            // 
            // ltgComment
            // 
            ltgComment.Location = new Point(0, 0);
            ltgComment.Name = "ltgComment";
            ltgComment.Size = new Size(67, 36);
            ltgComment.TabIndex = 0;
            // 
            // ltgTotalFee
            // 
            ltgTotalFee.LabelText = "NordabexLabel";
            ltgTotalFee.Location = new Point(0, 0);
            ltgTotalFee.Name = "ltgTotalFee";
            ltgTotalFee.Size = new Size(67, 36);
            ltgTotalFee.TabIndex = 0;
            // 
            // ltgTotalTax
            // 
            ltgTotalTax.LabelText = "NordabexLabel";
            ltgTotalTax.Location = new Point(0, 0);
            ltgTotalTax.Name = "ltgTotalTax";
            ltgTotalTax.Size = new Size(67, 36);
            ltgTotalTax.TabIndex = 0;
            // 
            // grdMiscFees
            // 
            grdMiscFees.AddBtnTag = "NordabexAddBtn";
            grdMiscFees.AddBtnText = "";
            grdMiscFees.AllowDelete = true;
            grdMiscFees.AllowNavigation = true;
            grdMiscFees.Controls.Add(grdBaseEx);
            grdMiscFees.DataMember = "";
            grdMiscFees.DataSource = null;
            grdMiscFees.DeleteBtnEnable = false;
            grdMiscFees.DeleteBtnTag = "NordabexDeleteBtn";
            grdMiscFees.DeleteBtnText = "";
            grdMiscFees.DeleteDialogResult = DialogResult.None;
            grdMiscFees.DeleteTitleID = 81;
            grdMiscFees.DialogButtons = MessageBoxButtons.YesNo;
            grdMiscFees.DialogDefaultButton = MessageBoxDefaultButton.Button1;
            grdMiscFees.DialogIcon = MessageBoxIcon.Question;
            grdMiscFees.EditBtnTag = "NordabexEditBtn";
            grdMiscFees.EditBtnText = "";
            grdMiscFees.EnableAddBtn = true;
            grdMiscFees.EnableDeleteBtn = true;
            grdMiscFees.EnableEditBtn = true;
            grdMiscFees.EnableMultipleSelection = true;
            grdMiscFees.FlatMode = false;
            grdMiscFees.FormId = 0;
            grdMiscFees.GridSize = new Size(570, 275);
            grdMiscFees.HeaderKey = "AWMiscellaneousFees.grdMiscFees";
            grdMiscFees.HeaderTextID = 0;
            grdMiscFees.IsColumnResized = false;
            grdMiscFees.Location = new Point(10, 13);
            grdMiscFees.MessageID = 132;
            grdMiscFees.Name = "grdMiscFees";
            grdMiscFees.ParentElement = null;
            grdMiscFees.Position = -1;
            grdMiscFees.PrimaryKey = null;
            grdMiscFees.ReadOnly = true;
            grdMiscFees.SelectionMode = GridSelectionMode.RowSelection;
            grdMiscFees.Size = new Size(570, 328);
            grdMiscFees.TabIndex = 126;
            grdMiscFees.TableName = "Tran";
            grdMiscFees.TabStop = false;
            grdMiscFees.Tag = "grdMiscFees";
            grdMiscFees.TriBtnLocation = new Point(320, 280);
            grdMiscFees.TriButtonAlignment = ButtonAlignment.AddEditDeleteBtnsGoLeft;
            grdMiscFees.WillNotifyStateChange = false;
            grdMiscFees.AddClick += MiscFeeAdd;
            grdMiscFees.EditClick += MiscFeeEdit;
            // 
            // grdBaseEx
            // 
            grdBaseEx.AllowDelete = true;
            grdBaseEx.AlternatingBackColor = SystemColors.ControlLight;
            grdBaseEx.DataMember = "";
            grdBaseEx.Location = new Point(9, 0);
            grdBaseEx.Name = "grdBaseEx";
            grdBaseEx.ParentElement = null;
            grdBaseEx.Size = new Size(400, 200);
            grdBaseEx.TabIndex = 2;
            // 
            // AWMiscellaneousFees
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(28, 28, 28);
            Controls.Add(grdMiscFees);
            Name = "AWMiscellaneousFees";
            grdMiscFees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grdBaseEx)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The labels and the inner grid are constructed with this container in
            // InitializeComponent, so disposing it releases them along with the page.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// The grid's current row position, or 0 when the grid is null. The designer starts
        /// Position at -1, so a caller can get -1 before any row is selected.
        /// </summary>
        public int SelectedRowIndex
        {
            get
            {
                return grdMiscFees?.Position ?? 0;
            }
        }

        public override string PageTitle
        {
            get
            {
                return "Set Miscellaneous Fees.";
            }
        }

        public override string PageCheckListTitle
        {
            get
            {
                return "Miscellaneous Fees";
            }
        }

        /// <summary>
        /// Casts the base wizard to AccWizPage, which gives null if the host is another type. Every
        /// use below (SetWizardButtons, WizardSource, CustomerID, FormID) would then throw a
        /// NullReferenceException.
        /// </summary>
        protected AccWizPage Wizard
        {
            get
            {
                return base.Wizard as AccWizPage;
            }
        }

        public NordabexErrorProvider eprValidate;
        /// <summary>
        /// Running sums rebuilt from zero by PopulateMiscFeeTransactions after each add or edit
        /// that ends with OK. They are doubles, so currency values are added in binary floating
        /// point.
        /// </summary>
        private double TotalFee;
        private double TotalTax;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Minimal constructor added to the nordabex wizard.
        /// </summary>
        public AWMiscellaneousFees()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Runs every time the page is shown, so FormLoad repeats on each visit. When the base
        /// refuses activation, nothing is loaded and false is passed back. The helpers below check
        /// before adding columns or tables, so repeat visits do not duplicate them.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }
            Wizard.SetWizardButtons(WizardButton.Next | WizardButton.Back);
            FormLoad();
            return true;
        }

        /// <summary>
        /// Any exception that escapes the load is shown in a message box. FacadeException text is
        /// shown as is, and other exceptions go through CustomMessage as Unexpected.
        /// </summary>
        private void FormLoad()
        {
            try
            {
                LoadData();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Unexpected), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true when the grid was populated, and false after the error has been shown.
        /// FormLoad does not look at the result.
        /// </summary>
        private bool LoadData()
        {
            try
            {
                PopulateGrid();
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Unexpected), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        private void PopulateGrid()
        {
            // The style, and with it a new empty fee table, is built only while the grid has no
            // style. Later visits therefore keep the rows already entered instead of rebuilding
            // the table.
            if (grdMiscFees.TableStyles.Count == 0)
            {
                ApplyGridStyle();
            }
            grdMiscFees.DataSource = dtbMiscFee;
            // Binds the page to dtbMiscTran under the name TranMaster. This happens before
            // WizardSourceAddColumns gives that table its columns and adds it to WizardSource.
            DataBindingManager.BuildDataSource(this, dtbMiscTran, "TranMaster");

            WizardSourceAddColumns();
            // Rebinds the wizard only after both tables have been placed in WizardSource.
            Wizard.SetDataSource(Wizard.WizardSource);
        }

        /// <summary>
        /// Puts TranMaster and the fee table into WizardSource, then commits the DataSet.
        /// DataSet.AcceptChanges commits every table in the DataSet: rows marked Deleted are
        /// removed for good and all other rows become Unchanged. This happens on every activation
        /// of the page.
        /// </summary>
        public void WizardSourceAddColumns()
        {
            AddMiscTranDataTable();

            // The fee table is added only when WizardSource has no table named MiscFeeDetails,
            // which is the mapping name of the grid style.
            if (!Wizard.WizardSource.Tables.Contains("MiscFeeDetails"))
            {
                Wizard.WizardSource.Tables.Add(dtbMiscFee);
            }
            Wizard.WizardSource.AcceptChanges();
        }

        /// <summary>
        /// Can be called any number of times. Each column is added only when it is missing, and the
        /// table is added to WizardSource only when no TranMaster table is already there.
        /// </summary>
        public void AddMiscTranDataTable()
        {
            if (dtbMiscTran == null)
            {
                dtbMiscTran = new DataTable("TranMaster");
            }

            // The name is set even on the unnamed table from the field initializer, so the
            // TranMaster check at the end of the method matches this table.
            dtbMiscTran.TableName = "TranMaster";

            if (!dtbMiscTran.Columns.Contains("AccountNo"))
            {
                dtbMiscTran.Columns.Add("AccountNo", typeof(string));
            }

            if (!dtbMiscTran.Columns.Contains("CustomerID"))
            {
                dtbMiscTran.Columns.Add("CustomerID", typeof(Int32));
            }

            if (!dtbMiscTran.Columns.Contains("LocationID"))
            {
                dtbMiscTran.Columns.Add("LocationID", typeof(Int32));
            }

            if (!dtbMiscTran.Columns.Contains("TranID"))
            {
                dtbMiscTran.Columns.Add("TranID", typeof(Int32));
            }

            if (!dtbMiscTran.Columns.Contains("TranMasterID"))
            {
                dtbMiscTran.Columns.Add("TranMasterID", typeof(Int32));
            }

            if (!dtbMiscTran.Columns.Contains("TranDate"))
            {
                dtbMiscTran.Columns.Add("TranDate", typeof(DateTime));
            }

            if (!dtbMiscTran.Columns.Contains("SessionID"))
            {
                dtbMiscTran.Columns.Add("SessionID", typeof(Int32));
            }

            if (!dtbMiscTran.Columns.Contains("Comment"))
            {
                dtbMiscTran.Columns.Add("Comment", typeof(string));
            }

            if (!dtbMiscTran.Columns.Contains("UserAltered"))
            {
                dtbMiscTran.Columns.Add("UserAltered", typeof(string));
            }

            if (!dtbMiscTran.Columns.Contains("DateAltered"))
            {
                dtbMiscTran.Columns.Add("DateAltered", typeof(DateTime));
            }

            if (!Wizard.WizardSource.Tables.Contains("TranMaster"))
            {
                Wizard.WizardSource.Tables.Add(dtbMiscTran);
            }
        }

        /// <summary>
        /// Clears any existing styles and adds a new one. It then replaces dtbMiscFee with a new
        /// empty table built from that style, so any rows in the previous table no longer appear in
        /// the grid.
        /// </summary>
        protected void ApplyGridStyle()
        {
            if (grdMiscFees.TableStyles.Count > 0)
            {
                grdMiscFees.TableStyles.Clear();
            }

            DataGridTableStyle dataGridTableStyle = GetMiscFeeTableStyle();
            grdMiscFees.TableStyles.Add(dataGridTableStyle);

            dtbMiscFee = GetMiscFeeDataTable(dataGridTableStyle);
            grdMiscFees.DataSource = dtbMiscFee;
        }

        /// <summary>
        /// Rebuilds the style and the fee table, then registers the table in WizardSource unless a
        /// MiscFeeDetails table is already there.
        /// </summary>
        public void SetupMiscFeeDataTable()
        {
            ApplyGridStyle();
            if (!Wizard.WizardSource.Tables.Contains("MiscFeeDetails"))
            {
                Wizard.WizardSource.Tables.Add(dtbMiscFee);
            }
        }

        /// <summary>
        /// Builds a separate style that is never attached to the grid, and returns only the table
        /// derived from it.
        /// </summary>
        private DataTable GetMiscFeeDataTable()
        {
            DataGridTableStyle dataGridTableStyle = GetMiscFeeTableStyle();
            return GetMiscFeeDataTable(dataGridTableStyle);
        }

        /// <summary>
        /// Builds the style that defines both how the grid looks and which columns the fee table
        /// gets. MappingName MiscFeeDetails ties the style to a table of that name. Columns with
        /// width 0 are hidden but still exist in the built table, so the IDs travel with each row.
        /// The visible widths, 118+115+70+75+105+73 = 556, fit inside the 570-pixel grid.
        /// </summary>
        private static DataGridTableStyle GetMiscFeeTableStyle()
        {
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle()
            {
                RowHeadersVisible = false,
                ColumnHeadersVisible = true,
                MappingName = "MiscFeeDetails"
            };

            DataGridColumnStyle ServiceIDColumnStyle = new DataGridIntegerColumn();
            ServiceIDColumnStyle.MappingName = "ServiceID";
            ServiceIDColumnStyle.HeaderText = "";
            ServiceIDColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(ServiceIDColumnStyle);

            DataGridColumnStyle ServiceColumnStyle = new DataGridStringColumn();
            ServiceColumnStyle.MappingName = "Service";
            ServiceColumnStyle.HeaderText = "";
            ServiceColumnStyle.Width = 118;
            dataGridTableStyle.GridColumnStyles.Add(ServiceColumnStyle);

            DataGridColumnStyle MiscCodeIDColumnStyle = new DataGridIntegerColumn();
            MiscCodeIDColumnStyle.MappingName = "MiscCodeID";
            MiscCodeIDColumnStyle.HeaderText = "";
            MiscCodeIDColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(MiscCodeIDColumnStyle);

            DataGridColumnStyle TransIdentifierColumnStyle = new DataGridIntegerColumn();
            TransIdentifierColumnStyle.MappingName = "TransIdentifier";
            TransIdentifierColumnStyle.HeaderText = "";
            TransIdentifierColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(TransIdentifierColumnStyle);

            DataGridColumnStyle MiscCodeColumnStyle = new DataGridStringColumn();
            MiscCodeColumnStyle.MappingName = "MiscCode";
            MiscCodeColumnStyle.HeaderText = "";
            MiscCodeColumnStyle.Width = 115;
            dataGridTableStyle.GridColumnStyles.Add(MiscCodeColumnStyle);

            DataGridColumnStyle QuantityColumnStyle = new DataGridIntegerColumn();
            QuantityColumnStyle.MappingName = "Quantity";
            QuantityColumnStyle.HeaderText = "";
            QuantityColumnStyle.Width = 70;
            dataGridTableStyle.GridColumnStyles.Add(QuantityColumnStyle);

            DataGridColumnStyle UnitCostColumnStyle = new DataGridCurrencyColumn();
            UnitCostColumnStyle.MappingName = "UnitCost";
            UnitCostColumnStyle.HeaderText = "";
            UnitCostColumnStyle.Width = 75;
            dataGridTableStyle.GridColumnStyles.Add(UnitCostColumnStyle);

            DataGridColumnStyle TotalAmountColumnStyle = new DataGridCurrencyColumn();
            TotalAmountColumnStyle.MappingName = "TotalAmount";
            TotalAmountColumnStyle.HeaderText = "";
            TotalAmountColumnStyle.Width = 105;
            dataGridTableStyle.GridColumnStyles.Add(TotalAmountColumnStyle);

            DataGridColumnStyle TaxColumnStyle = new DataGridCurrencyColumn();
            TaxColumnStyle.MappingName = "Tax";
            TaxColumnStyle.HeaderText = "";
            TaxColumnStyle.Width = 73;
            dataGridTableStyle.GridColumnStyles.Add(TaxColumnStyle);

            // Despite the variable name, this column maps UserAltered.
            DataGridColumnStyle AcctColumnStyle = new DataGridIntegerColumn();
            AcctColumnStyle.HeaderText = "";
            AcctColumnStyle.MappingName = "UserAltered";
            AcctColumnStyle.NullText = "";
            AcctColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(AcctColumnStyle);

            DataGridColumnStyle UserCreatedColumnStyle = new DataGridIntegerColumn();
            UserCreatedColumnStyle.HeaderText = "";
            UserCreatedColumnStyle.MappingName = "UserCreated";
            UserCreatedColumnStyle.NullText = "";
            UserCreatedColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(UserCreatedColumnStyle);

            DataGridColumnStyle TranDateColumnStyle = new DataGridDateTimeColumn()
            {
                Format = DateTimePickerFormat.Short
            };
            TranDateColumnStyle.HeaderText = "";
            TranDateColumnStyle.MappingName = "TranDate";
            TranDateColumnStyle.NullText = "";
            TranDateColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(TranDateColumnStyle);

            // DateCreated is hidden and read-only, and shown in short date format if it is ever
            // made visible.
            DataGridColumnStyle ttlDateColumnStyle = new DataGridDateTimeColumn()
            {
                Format = DateTimePickerFormat.Short
            };
            ttlDateColumnStyle.MappingName = "DateCreated";
            ttlDateColumnStyle.NullText = "";
            ttlDateColumnStyle.HeaderText = "";
            ttlDateColumnStyle.Width = 0;
            ttlDateColumnStyle.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(ttlDateColumnStyle);

            DataGridColumnStyle ServiceLocationIDColumnStyle = new DataGridIntegerColumn();
            ServiceLocationIDColumnStyle.HeaderText = "";
            ServiceLocationIDColumnStyle.MappingName = "ServiceLocationID";
            ServiceLocationIDColumnStyle.NullText = "";
            ServiceLocationIDColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(ServiceLocationIDColumnStyle);

            DataGridColumnStyle TranTypeIDColumnStyle = new DataGridIntegerColumn();
            TranTypeIDColumnStyle.HeaderText = "";
            TranTypeIDColumnStyle.MappingName = "TranTypeID";
            TranTypeIDColumnStyle.NullText = "";
            TranTypeIDColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(TranTypeIDColumnStyle);

            // TranID has to stay in this style: GetMiscFeeDataTable looks it up by name to make it
            // the key, and would throw a NullReferenceException if it were missing.
            DataGridColumnStyle TranIDColumnStyle = new DataGridIntegerColumn();
            TranIDColumnStyle.HeaderText = "";
            TranIDColumnStyle.MappingName = "TranID";
            TranIDColumnStyle.NullText = "";
            TranIDColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(TranIDColumnStyle);

            DataGridColumnStyle CustomerIDColumnStyle = new DataGridIntegerColumn();
            CustomerIDColumnStyle.HeaderText = "";
            CustomerIDColumnStyle.MappingName = "CustomerID";
            CustomerIDColumnStyle.NullText = "";
            CustomerIDColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(CustomerIDColumnStyle);

            DataGridColumnStyle LocationIDColumnStyle = new DataGridIntegerColumn();
            LocationIDColumnStyle.HeaderText = "";
            LocationIDColumnStyle.MappingName = "LocationID";
            LocationIDColumnStyle.NullText = "";
            LocationIDColumnStyle.Width = 0;
            dataGridTableStyle.GridColumnStyles.Add(LocationIDColumnStyle);

            return dataGridTableStyle;
        }

        /// <summary>
        /// Lets the grid derive the table's columns from the style, then turns TranID into an
        /// automatic row key.
        /// </summary>
        private DataTable GetMiscFeeDataTable(DataGridTableStyle tableStyle)
        {
            // Get the table structure from the grid style
            DataTable dataTable = grdMiscFees.BuildDataSourceFromGridStyle(tableStyle);

            // TranID is numbered from 1 with the default step of 1, so the first three rows added
            // get 1, 2 and 3 without the dialog setting a value.
            dataTable.Columns["TranID"].DefaultValue = null;
            dataTable.Columns["TranID"].AutoIncrement = true;
            dataTable.Columns["TranID"].AutoIncrementSeed = 1;

            // define the primary key for the datatable
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["TranID"] };

            // must allow deletion from the view
            dataTable.DefaultView.AllowDelete = true;

            return dataTable;
        }

        /// <summary>
        /// Handler for the grid's Add button. It gives the dialog the wizard's customer, location,
        /// property and selected services, and OpenAddDialog supplies the new row. On OK the totals
        /// are summed again and the grid is redrawn. The using block disposes the dialog whatever
        /// the result.
        /// </summary>
        private void MiscFeeAdd()
        {
            try
            {
                using (var form = new EditMiscellaneousFeeDetails())
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.FormMode = FormModes.ADD;
                    form.ParentFormMode = FormModes.ADD;
                    form.CustomerID = Wizard.CustomerID;
                    form.LocationID = Wizard.LocationID;
                    form.PropertyID = Wizard.PropertyID;
                    form.dtbServices = Wizard.SelService;

                    if (OpenAddDialog(form, grdMiscFees) == DialogResult.OK)
                    {
                        PopulateMiscFeeTransactions();
                        grdMiscFees.Refresh();
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Add), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// AddNewRow from the grid supplies the row the dialog edits. The FormID comes from the
        /// grid when it is non-zero, and from the wizard otherwise. The designer sets FormId to 0
        /// for grdMiscFees, so by default Wizard.FormID is used. The dialog is modal, with this
        /// page as its owner.
        /// </summary>
        public DialogResult OpenAddDialog(NordabexBaseEditForm form, NordabexDataGridTbg gridTbg)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = FormModes.ADD;
            form.DataSource = gridTbg.AddNewRow();
            form.FormID = gridTbg.FormId == 0 ? Wizard.FormID : gridTbg.FormId;
            form.FormParent = Wizard;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Handler for the grid's Edit button. It sets the same context as MiscFeeAdd in EDIT mode,
        /// and keeps IsEditingRow set while the dialog is open.
        /// </summary>
        private void MiscFeeEdit()
        {
            try
            {
                IsEditingRow = true;
                using (var form = new EditMiscellaneousFeeDetails())
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.FormMode = FormModes.EDIT;
                    form.ParentFormMode = FormModes.EDIT;
                    form.CustomerID = Wizard.CustomerID;
                    form.LocationID = Wizard.LocationID;
                    form.PropertyID = Wizard.PropertyID;
                    form.dtbServices = Wizard.SelService;

                    if (OpenEditDialog(form, grdMiscFees) == DialogResult.OK)
                    {
                        PopulateMiscFeeTransactions();
                        grdMiscFees.Refresh();
                    }
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Add), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                IsEditingRow = false;
            }
        }

        /// <summary>
        /// EditRow from the grid supplies the current row as the dialog's data source.
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form, NordabexDataGridTbg gridTbg)
        {
            return OpenEditDialog(form, gridTbg.EditRow(), gridTbg.FormId);
        }

        /// <summary>
        /// Accepts any data source. An ID of 0 falls back to the wizard's FormID: newID 0 gives
        /// Wizard.FormID, and newID 7 gives 7.
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form, object DataSource, int newID)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = FormModes.EDIT;
            form.DataSource = DataSource;
            form.FormID = newID == 0 ? Wizard.FormID : newID;
            form.FormParent = Wizard;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Sums TotalAmount and Tax over the rows in the fee table. A blank or DBNull value gives
        /// an empty string from ToString and is skipped. Values are parsed with the current
        /// culture. Example: TotalAmount 10.50 and blank, Tax 0.84 and 1.00 gives TotalFee 10.5 and
        /// TotalTax 1.84.
        /// </summary>
        private void PopulateMiscFeeTransactions()
        {
            TotalFee = 0;
            TotalTax = 0;

            if (dtbMiscFee.Rows.Count > 0)
            {
                // Indexing by position also reaches rows marked Deleted, and reading their current
                // values throws DeletedRowInaccessibleException. That is why the state check has
                // to come before any column is read.
                for (int count = 0; count < dtbMiscFee.Rows.Count; count++)
                {
                    // Deleted rows stay in the table until changes are accepted and add nothing.
                    if (dtbMiscFee.Rows[count].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    if (dtbMiscFee.Rows[count]["TotalAmount"].ToString() != string.Empty)
                    {
                        TotalFee = TotalFee + System.Convert.ToDouble(dtbMiscFee.Rows[count]["TotalAmount"].ToString());
                    }
                    if (dtbMiscFee.Rows[count]["Tax"].ToString() != string.Empty)
                    {
                        TotalTax = TotalTax + System.Convert.ToDouble(dtbMiscFee.Rows[count]["Tax"].ToString());
                    }
                }
            }
            // Rebinds the grid to the same fee table after the totals are computed.
            grdMiscFees.DataSource = dtbMiscFee;
        }

        /// <summary>
        /// force the wizard to go the confirmation page
        /// </summary>
        /// <returns>name of the class</returns>
        public override string OnWizardPreFinish()
        {
            return "AWConfirmation";
        }

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel label1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel label2;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel label3;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel label4;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel label5;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel label6;
        private NordabexLblStrTxtGrp ltgComment;
        private NordabexLblCurTxtGrp ltgTotalFee;
        private NordabexLblCurTxtGrp ltgTotalTax;
        /// <summary>
        /// Bound to dtbMiscFee and read-only, so rows change only through the dialogs. Its AddClick
        /// and EditClick events are wired to MiscFeeAdd and MiscFeeEdit in InitializeComponent.
        /// </summary>
        private NordabexDataGridTbg grdMiscFees;
        /// <summary>
        /// Hosted inside grdMiscFees' own Controls collection rather than directly on the page.
        /// </summary>
        private NordabexDataGridBaseEx grdBaseEx;
    }
}
