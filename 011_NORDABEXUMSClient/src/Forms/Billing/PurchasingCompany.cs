/*
 * Lets the user pick or add a purchasing company for the current company and hands the choice back
 * to the form that opened it. FormLoad reads the company ID, builds the grid's table style, then
 * fetches the list through the billing service and binds it. It enables Select only when rows came
 * back. Select records the current row's CollectionCoID and opens EnterCollectionsSoldData in edit
 * mode for that row, while Add opens the same dialog in add mode. Both copy the dialog's
 * PurchasingCompanyInfo table into this form's property and then close, and Close also records the
 * current row's ID, so the opener reads CollectionCoID and PurchasingCompanyInfo after the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public class PurchasingCompany : NordabexBaseSetupForm
    {
        #region  Class Level Variables, User Defined Properties

        private DataSet dsPurchasingCompany = new DataSet();
        /// <summary>
        /// Backing table for the grid. ApplyGridStyle first sets it to a table built from the
        /// style, and PopulateGrid then replaces it with the service result. SetCollectionCoID and
        /// both dialog buttons read it.
        /// </summary>
        private DataTable dtbPurchasingCompany = new DataTable();
        /// <summary>
        /// Scratch table: each Add or Select click overwrites it with an empty copy of the grid
        /// table's columns before passing it to AddToDataSource.
        /// </summary>
        private DataTable dtbTemp;

        /// <summary>
        /// Result handed back to the opener. It stays an empty table until Add or Select copies the
        /// dialog's PurchasingCompanyInfo here, just before the form closes.
        /// </summary>
        public DataTable PurchasingCompanyInfo
        {
            get
            {
                return dtbPurchasingCompanyInfo;
            }
            set
            {
                dtbPurchasingCompanyInfo = value;
            }
        }

        private DataTable dtbPurchasingCompanyInfo = new DataTable();
        /// <summary>
        /// Company whose purchasing companies are listed. FormLoad takes it from NORDABEXInit
        /// before PopulateGrid passes it to the service.
        /// </summary>
        private int intCompanyID;
        private int intCollectionCoID;

        /// <summary>
        /// ID of the grid row that was current when Select or Close ran. It stays 0, or keeps its
        /// last value, when no row is current.
        /// </summary>
        public int CollectionCoID
        {
            get
            {
                return intCollectionCoID;
            }
            set
            {
                intCollectionCoID = value;
            }
        }

        #endregion

        #region  Windows Form Designer generated code

        public PurchasingCompany()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on explicit disposal; base.Dispose runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private NordabexDataGridBaseEx grdPurchasingCompany;
        private NordabexButtonBase btnAdd;
        private NordabexButtonBase btnSelect;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout. btnClose comes from the base form and is only repositioned and wired to
        /// btnClose_Click here. The grid is read-only and single-selection and starts with Position
        /// -1. btnSelect starts disabled until FormLoad finds rows. Each SetChildIndex call moves a
        /// control to index 0, so btnClose, set last, ends up there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdPurchasingCompany = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnAdd = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnSelect = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.grdPurchasingCompany)).BeginInit();
            this.SuspendLayout();
            this.btnClose.Location = new System.Drawing.Point(461, 255);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 30;
            this.btnClose.Tag = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.grdPurchasingCompany.CaptionVisible = false;
            this.grdPurchasingCompany.DataMember = "";
            this.grdPurchasingCompany.EnableMultipleSelection = false;
            this.grdPurchasingCompany.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdPurchasingCompany.Location = new System.Drawing.Point(10, 10);
            this.grdPurchasingCompany.Name = "grdPurchasingCompany";
            this.grdPurchasingCompany.Position = -1;
            this.grdPurchasingCompany.PrimaryKey = null;
            this.grdPurchasingCompany.ReadOnly = true;
            this.grdPurchasingCompany.RowHeadersVisible = false;
            this.grdPurchasingCompany.Size = new System.Drawing.Size(526, 230);
            this.grdPurchasingCompany.TabIndex = 1;
            this.grdPurchasingCompany.Tag = "grdPurchasingCompany";
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdd.Image = null;
            this.btnAdd.Location = new System.Drawing.Point(296, 255);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Tag = "NordabexAddBtn";
            this.btnAdd.Text = "Add...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect.Enabled = false;
            this.btnSelect.Image = null;
            this.btnSelect.Location = new System.Drawing.Point(376, 255);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 20;
            this.btnSelect.Tag = "btnSelect";
            this.btnSelect.Text = "Select...";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(546, 285);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grdPurchasingCompany);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "PurchasingCompany";
            this.Tag = "PurchasingCompany";
            this.Text = "Purchasing Company";
            this.Controls.SetChildIndex(this.grdPurchasingCompany, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.btnSelect, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdPurchasingCompany)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Order matters: the company ID must be set before PopulateGrid uses it, and the
        /// LocationInfo table style must exist before the renamed table is bound.
        /// </summary>
        public override void FormLoad()
        {
            #region "FormLoad"

            try
            {
                intCompanyID = NORDABEXInit.CompanyID;
                base.FormLoad();
                ApplyGridStyle();
                PopulateGrid();
                // If PopulateGrid's service call failed, its error was already shown and the table
                // built by ApplyGridStyle is still in place, so the count reflects that table
                // instead.
                if (dtbPurchasingCompany.Rows.Count > 0)
                {
                    btnSelect.Enabled = true;
                }
                else
                {
                    btnSelect.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors that reach here leave the form open, with Select in whatever state it
                // had.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }

        private void nordabexButton1_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            #region "Add Button click"

            EnterCollectionsSoldData objEnterData = default(EnterCollectionsSoldData);
            try
            {
                objEnterData = new EnterCollectionsSoldData();
                objEnterData.FormMode = NordabexBaseForm.FormModes.AddMode;
                // The copy keeps the grid table's columns but none of its rows.
                dtbTemp = dtbPurchasingCompany.Copy();
                dtbTemp.Rows.Clear();
                AddToDataSource(dtbTemp);

                // The dialog receives the full grid table. Once the call returns, the dialog's
                // result is read back and this form closes whatever the user did in the dialog.
                OpenAddDialog(objEnterData, dtbPurchasingCompany);
                PurchasingCompanyInfo = objEnterData.PurchasingCompanyInfo;

                // Closing here hands PurchasingCompanyInfo back to the opener. An exception
                // earlier in the block shows a message and leaves this form open.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            #region "Select Button click"

            // Captures the current row's ID first so the edit dialog opens on that company.
            SetCollectionCoID();
            EnterCollectionsSoldData objEnterData = default(EnterCollectionsSoldData);
            try
            {
                objEnterData = new EnterCollectionsSoldData();
                objEnterData.FormMode = NordabexBaseForm.FormModes.EditMode;
                objEnterData.CollectionCoID = CollectionCoID;
                dtbTemp = dtbPurchasingCompany.Copy();
                dtbTemp.Rows.Clear();
                AddToDataSource(dtbTemp);

                // EditRow supplies the grid's current row to the edit dialog, which also gets the
                // ID recorded above.
                OpenEditDialog(objEnterData, grdPurchasingCompany.EditRow());
                // Replaces this form's result table with the one the dialog now holds.
                PurchasingCompanyInfo = objEnterData.PurchasingCompanyInfo;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }

        private void ApplyGridStyle()
        {
            #region "Grid Style"

            try
            {
                //Initialize The Data Grid
                DataGridTableStyle objStyle = new DataGridTableStyle();
                objStyle.RowHeadersVisible = false;
                // A DataGrid applies a table style only to a bound table whose TableName matches
                // this mapping name, which is why PopulateGrid renames the service table to
                // LocationInfo.
                objStyle.MappingName = "LocationInfo";

                //Collection Company
                DataGridColumnStyle objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "CollectionCo";
                objColumnStyle.HeaderText = "";
                // The three visible columns take 172 + 174 + 174 = 520 pixels, just inside the
                // 526-pixel grid width.
                objColumnStyle.Width = 172;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //City
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "CustomerCity";
                objColumnStyle.HeaderText = "";
                objColumnStyle.Width = 174;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //State
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "State";
                objColumnStyle.HeaderText = "";
                objColumnStyle.Width = 174;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                // *******Hidden Columns*******//

                //Mode
                objColumnStyle = new DataGridIntegerColumn();
                objColumnStyle.MappingName = "Mode";
                // Width 0 keeps the column in the style but out of sight; every column added after
                // this one follows the same pattern.
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //CollectionCoID
                objColumnStyle = new DataGridIntegerColumn();
                objColumnStyle.MappingName = "CollectionCoID";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //StateID
                objColumnStyle = new DataGridIntegerColumn();
                objColumnStyle.MappingName = "StateID";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //Contact
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "Contact";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //StreetName
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "StreetName";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //LocationAdrs2
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "LocationAdrs2";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //LocationAdrs3
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "LocationAdrs3";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //ZIPCode
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "ZIPCode";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //CountryID
                objColumnStyle = new DataGridIntegerColumn();
                objColumnStyle.MappingName = "CountryID";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //Country
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "Country";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //TranSaleID
                objColumnStyle = new DataGridIntegerColumn();
                objColumnStyle.MappingName = "TranSaleID";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //DateSold
                objColumnStyle = new DataGridDateTimeColumn();
                objColumnStyle.MappingName = "DateSold";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //Pennies
                objColumnStyle = new DataGridDecimalColumn();
                objColumnStyle.MappingName = "Pennies";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //Comments
                objColumnStyle = new DataGridStringColumn();
                objColumnStyle.MappingName = "Comments";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //DateAltered
                objColumnStyle = new DataGridIntegerColumn();
                objColumnStyle.MappingName = "DateAltered";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                //UserAltered
                objColumnStyle = new DataGridIntegerColumn();
                objColumnStyle.MappingName = "UserAltered";
                objColumnStyle.Width = 0;
                objStyle.GridColumnStyles.Add(objColumnStyle);

                grdPurchasingCompany.TableStyles.Add(objStyle);
                // On a successful load, PopulateGrid replaces this table with the service result.
                dtbPurchasingCompany = grdPurchasingCompany.BuildDataSourceFromGridStyle(objStyle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        private void PopulateGrid()
        {
            #region "Populate Purchasing Company grid"

            try
            {
                // Fetches the list for the current company through the billing service interface.
                dtbPurchasingCompany = RemoteObjects.Invoke<IBilling, DataTable>(objBilling => objBilling.ListPurchasingCompany(intCompanyID));

                // Makes CollectionCoID an int column with no default value and no generated IDs.
                // The seed and step have no effect while AutoIncrement is off.
                var commonPropertyModuleColumn = dtbPurchasingCompany.Columns["CollectionCoID"];
                commonPropertyModuleColumn.DefaultValue = DBNull.Value;
                commonPropertyModuleColumn.DataType = typeof(int);
                commonPropertyModuleColumn.AutoIncrement = false;
                commonPropertyModuleColumn.AutoIncrementSeed = 1;
                commonPropertyModuleColumn.AutoIncrementStep = 1;

                // Renamed so the LocationInfo table style from ApplyGridStyle applies when the
                // table is bound.
                dtbPurchasingCompany.TableName = "LocationInfo";
                grdPurchasingCompany.DataSource = dtbPurchasingCompany;
            }
            catch (FacadeException ex)
            {
                // Service errors show their own message; other exceptions are formatted by
                // CustomMessage.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            #region "Close Button Click"

            // Records the current row's ID before closing so the opener can read CollectionCoID.
            SetCollectionCoID();
            Close();

            #endregion
        }

        private void SetCollectionCoID()
        {
            #region "SetCollectionCoID"

            var iCount = dtbPurchasingCompany.Rows.Count;
            // Only the index equal to the grid's Position sets the ID, so a Position of -1 or one
            // past the last row leaves CollectionCoID unchanged. For example, with 3 rows and
            // Position 1, only x = 1 matches and view row 1 is read.
            for (var x = 0; x < iCount; x++)
            {
                if (x == grdPurchasingCompany.Position)
                {
                    var ipos = grdPurchasingCompany.Position;
                    // The lookup goes through DefaultView rather than Rows, so the row follows the
                    // same view order the bound grid displays, including after sorting.
                    CollectionCoID = Convert.ToInt32(dtbPurchasingCompany.DefaultView[ipos]["CollectionCoID"]);
                }
            }

            #endregion
        }

        private void CreateCollectionCompanyTable()
        {
            dtbPurchasingCompanyInfo.Columns.Add(new DataColumn("TranSaleID", typeof(string)));
            dtbPurchasingCompanyInfo.Columns.Add(new DataColumn("CollectionCoID", typeof(string)));
            dtbPurchasingCompanyInfo.Columns.Add(new DataColumn("Pennies", typeof(string)));
            dtbPurchasingCompanyInfo.Columns.Add(new DataColumn("IncludeType", typeof(string)));
        }
    }
}
