/*
 * Shows the wizard's chosen services that have multiple fixed items at the current location, and
 * lets the user edit each item's details. Each time the page is activated it fetches the items
 * from the remote customer object and keeps only those whose ServiceID matches a row marked
 * Selected in the wizard's SelService table. It then copies the matches into a fresh "Services"
 * table bound to the grid. The grid's Edit button opens AddEditMultiFixedItem for the highlighted
 * row. Finishing from this page goes to the AWConfirmation page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using System.Linq;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using FMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    using Common = NORDABEX.UMS.Client.Common;
    public class AWMultiFixedItems : WizardPage
    {
        private System.ComponentModel.IContainer components = null;

        public AWMultiFixedItems()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Return the sheet title
        /// </summary>
        public override string PageTitle
        {
            get { return "Select Multiple Fixed Items."; }
        }

        /// <summary>
        /// Return the checklist title
        /// </summary>
        public override string PageCheckListTitle
        {
            get { return "Multiple Fixed Items"; }
        }

        /// <summary>
        /// Casts the host to AccWizPage; `as` gives null for any other host, so every use of Wizard
        /// below needs the page to sit inside an AccWizPage.
        /// </summary>
        protected AccWizPage Wizard
        {
            get
            {
                return base.Wizard as AccWizPage;
            }
        }

        /// <summary>
        /// If the base refuses activation, the buttons are left alone and no data is loaded.
        /// Otherwise the grid is fetched and rebuilt on every activation, not just the first.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive()) return false;

            Wizard.SetWizardButtons(WizardButton.BtnBack | WizardButton.BtnNext | WizardButton.BtnFinish);

            FormLoad();
            return true;
        }

        #region :: FormAPI

        private void FormLoad()
        {
            LoadData();
        }

        /// <summary>
        /// Returns true only when the grid was filled. A FacadeException shows its own message,
        /// while any other exception is turned into text by CustomMessage.Get. Either way the error
        /// is shown in a box and the method returns false.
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
            catch (Exception e)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        #region  ::Grid

        private void PopulateGrid()
        {
            // Convert.ToInt32 throws if LocationID is not numeric. LoadData catches that and shows
            // it as an error.
            int LocationID = Convert.ToInt32(Wizard.LocationID);
            DataTable rawMultiFixedItems = RemoteObjects.Invoke((ICustomer objCustomer) =>
            {
                return objCustomer.GetMultiFixedItems(LocationID, CompanyOptions.Instance.CompanyID);
            });
            

            var selectedServices = Wizard.SelService;
            // This sets the filter on SelService's shared DefaultView, so it stays in place for
            // any other code that reads that view later.
            selectedServices.DefaultView.RowFilter = "Selected = 1"; // Only want the selected rows

            // AsEnumerable walks the table's rows, not the filtered view, so only the where clause
            // removes unselected services. The inner join also drops items with no matching
            // service. Example: items for ServiceIDs 5 and 7, with 5 Selected and 7 not, give a
            // single row for 5. A DBNull in any cast field throws InvalidCastException.
            var query = from mfi in rawMultiFixedItems.AsEnumerable()
                        join selected in selectedServices.AsEnumerable()
                            on (int)mfi["ServiceID"] equals (int)selected["ServiceID"]
                        select new { mfi, selected } into a
                        where (bool)a.selected["Selected"] == true // Wanted the selected rows, so double-check they're there
                        select new
                        {
                            ServiceID = (int)a.mfi["ServiceID"],
                            Service = (string)a.mfi["Service"],
                            IsBillable = (bool)a.mfi["IsBillable"],
                            IsAvailable = (bool)a.mfi["IsAvailable"],
                            ServiceLocationID = (int)a.mfi["ServiceLocationID"],
                            RateCode = (string)a.mfi["RateCode"]
                        };

            // Create a datatable identical to rawMultiFixedItems
            DataTable multiFixedItems = rawMultiFixedItems.Copy();

            // Delete all rows in multiFixedItems
            multiFixedItems.Clear();
            // The DataGridTableStyle built in ApplyGridStyle maps by table name, so the table must
            // be called "Services" or the custom columns are not applied.
            multiFixedItems.TableName = "Services"; // Have to restore this

            // Copy data from query into multiFixedItems
            var resultArray = query.ToArray();
            // The table was just cleared, so the row added at step i is always at index i.
            for (int i = 0; i < resultArray.Count(); i++)
            {
                multiFixedItems.Rows.Add();
                DataRow currentRow = multiFixedItems.Rows[i];
                currentRow["ServiceID"] = resultArray[i].ServiceID;
                currentRow["Service"] = resultArray[i].Service;
                currentRow["IsBillable"] = resultArray[i].IsBillable;
                currentRow["IsAvailable"] = resultArray[i].IsAvailable;
                currentRow["ServiceLocationID"] = resultArray[i].ServiceLocationID;
                currentRow["RateCode"] = resultArray[i].RateCode;
            }

            // The grid outlives each activation, so the style is added only once. Without this
            // check, every later visit would add a second style with the same MappingName.
            if (this.grdServices.TableStyles.Count == 0)
            {
                ApplyGridStyle();
            }

            // Rebinding replaces the table from the previous activation, so edits held only in the
            // old table are no longer shown.
            grdServices.DataSource = multiFixedItems;
        }

        /// <summary>
        /// Builds two read-only text columns, Service and RateCode, with blank headers. Their
        /// widths add up to 556 pixels, which fits inside the 570-pixel grid.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle grdTableStyleServices = new DataGridTableStyle();
            grdTableStyleServices.MappingName = "Services";
            grdTableStyleServices.ReadOnly = false;
            grdTableStyleServices.RowHeadersVisible = false;

            DataGridStringColumn grdColumnServices_Service = new DataGridStringColumn();
            grdColumnServices_Service.MappingName = "Service";
            grdColumnServices_Service.HeaderText = "";
            grdColumnServices_Service.ReadOnly = true;
            grdColumnServices_Service.Width = 350;
            grdTableStyleServices.GridColumnStyles.Add(grdColumnServices_Service);

            DataGridStringColumn grdColumnServices_RateCode = new DataGridStringColumn();
            grdColumnServices_RateCode.MappingName = "RateCode";
            grdColumnServices_RateCode.HeaderText = "";
            grdColumnServices_RateCode.ReadOnly = true;
            grdColumnServices_RateCode.Width = 206;
            grdTableStyleServices.GridColumnStyles.Add(grdColumnServices_RateCode);

            grdTableStyleServices.ReadOnly = false;

            this.grdServices.TableStyles.Add(grdTableStyleServices);
        }
        #endregion

        #region  ::Dialogs

        /// <summary>
        /// Show the Add Dialog box
        /// </summary>
        public DialogResult OpenAddDialog(NordabexBaseEditForm form, NordabexDataGridTbg gridTbg)
        {

            // The dialog edits the new row returned by AddNewRow. If the grid's FormId is zero,
            // the wizard's FormID is used instead.
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = FMode.AddNew;
            form.DataSource = gridTbg.AddNewRow();
            form.FormID = gridTbg.FormId == 0 ? this.Wizard.FormID : gridTbg.FormId;
            form.FormParent = this.Wizard;

            return form.ShowDialog(this);
        }

        /// <summary>
        /// Runs from the grid's EditClick event. It reads ServiceLocationID from the first row that
        /// EditRow returns, and ListMFI must load the item list before the dialog opens. The dialog
        /// result is ignored, and the using block disposes the form once it closes.
        /// </summary>
        private void EditService()
        {
            try
            {
                using (AddEditMultiFixedItem frmEdit = new AddEditMultiFixedItem())
                {
                    frmEdit.ServiceLocationID = Convert.ToInt32(this.grdServices.EditRow().Rows[0]["ServiceLocationID"]);
                    frmEdit.ListMFI();
                    OpenEditDialog(frmEdit, this.grdServices);
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Show the Edit Dialog box
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form, NordabexDataGridTbg gridTbg)
        {
            // Calls EditRow a second time for the data source. It passes the grid's FormId, which
            // InitializeComponent sets to 41, so the fallback to the wizard's FormID is not used
            // for this grid.
            return OpenEditDialog(form, gridTbg.EditRow(), gridTbg.FormId);
        }

        /// <summary>
        /// Show the Edit Dialog box
        /// </summary>
        public DialogResult OpenEditDialog(NordabexBaseEditForm form, object DataSource, int newID)
        {
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormMode = FMode.Edit;
            form.DataSource = DataSource;
            // A newID of 0 means the wizard's FormID is used; any other value, such as 41, is used
            // as it is.
            form.FormID = newID == 0 ? this.Wizard.FormID : newID;
            form.FormParent = this.Wizard;

            return form.ShowDialog(this);
        }

        #endregion

        #endregion

        #region :: Event Handlers

        #region ::WizardPage

        public override string OnWizardPreFinish()
        {
            // The wizard opens the page with this name when the user finishes from here.
            return "AWConfirmation"; //return name of next panel
        }
        #endregion
        #endregion

        #region  ::Migrated
        #region ::Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region  ::Begin User Code - Web Designer Changes

        /// <summary>
        /// Sets the grid to read-only with full-row selection, shows neither the Add nor the Delete
        /// button, enables only Edit, and connects EditClick to EditService.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdServices = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.dataGridBase1 = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBase1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdServices
            // 
            this.grdServices.AddBtnTag = "NordabexAddBtn";
            this.grdServices.AddBtnText = "";
            this.grdServices.AddBtnVisible = false;
            this.grdServices.AllowNavigation = true;
            this.grdServices.DataMember = "";
            this.grdServices.DataSource = null;
            this.grdServices.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdServices.DeleteBtnText = "";
            this.grdServices.DeleteBtnVisible = false;
            this.grdServices.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdServices.DeleteTitleID = 0;
            this.grdServices.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdServices.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdServices.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdServices.EditBtnTag = "NordabexEditBtn";
            this.grdServices.EditBtnText = "";
            this.grdServices.EnableAddBtn = false;
            this.grdServices.EnableDeleteBtn = false;
            this.grdServices.EnableEditBtn = true;
            this.grdServices.EnableMultipleSelection = false;
            this.grdServices.FlatMode = false;
            this.grdServices.FormId = 41;
            this.grdServices.GridSize = new System.Drawing.Size(570, 270);
            this.grdServices.HeaderKey = "AWMultiFixedItems.grdServices";
            this.grdServices.HeaderTextID = 0;
            this.grdServices.IsColumnResized = false;
            this.grdServices.Location = new System.Drawing.Point(10, 10);
            this.grdServices.MessageID = 132;
            this.grdServices.Name = "grdServices";
            this.grdServices.ParentElement = null;
            this.grdServices.Position = -1;
            this.grdServices.PrimaryKey = null;
            this.grdServices.ReadOnly = true;
            this.grdServices.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdServices.Size = new System.Drawing.Size(570, 320);
            this.grdServices.TabIndex = 601;
            this.grdServices.TableName = "Services";
            this.grdServices.Tag = "grdServices";
            this.grdServices.TriBtnLocation = new System.Drawing.Point(350, 275);
            this.grdServices.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.BA_RIGHT;
            this.grdServices.WillNotifyStateChange = false;
            this.grdServices.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.EditService);
            // 
            // dataGridBase1
            // 
            this.dataGridBase1.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridBase1.DataMember = "";
            this.dataGridBase1.Location = new System.Drawing.Point(0, 0);
            this.dataGridBase1.Name = "dataGridBase1";
            this.dataGridBase1.ParentElement = null;
            this.dataGridBase1.Size = new System.Drawing.Size(491, 100);
            this.dataGridBase1.TabIndex = 2;
            // 
            // AWMultiFixedItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Controls.Add(this.grdServices);
            this.Name = "AWMultiFixedItems";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBase1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private NordabexDataGridTbg grdServices;
        private NordabexDataGridBaseEx dataGridBase1;
    }
}
