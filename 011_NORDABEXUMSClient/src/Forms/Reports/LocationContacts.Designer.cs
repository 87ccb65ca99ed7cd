using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ComboBox;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class LocationContacts : NordabexReportBaseForm
    {

        private NordabexGroupBox grpContactsToInclude;
        private NordabexGroupBox grpSortOrder;
        private NordabexCheckedListBox lstContactType;
        private NordabexCombo lcgSortOrder;

        private IContainer components = null;

        private DataTable dtbSortOrder;
        private DataTable dtbContactType;

        public LocationContacts()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            components = new Container();
            grpContactsToInclude = new NordabexGroupBox(components);
            lstContactType = new NordabexCheckedListBox(components);
            grpSortOrder = new NordabexGroupBox(components);
            lcgSortOrder = new NordabexCombo(components);
            ((System.ComponentModel.ISupportInitialize)this.grpLimitDetails).BeginInit();
            this.grpLimitDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grpSearchLocationCustomer).BeginInit();
            this.grpSearchLocationCustomer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grpCodeFilters).BeginInit();
            this.grpCodeFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grpSearchRoutes).BeginInit();
            this.grpSearchRoutes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grpSearchCycles).BeginInit();
            this.grpSearchCycles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grpSearchCommunities).BeginInit();
            this.grpSearchCommunities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grpSearchBillGroup).BeginInit();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.eprValidate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.grpContactsToInclude).BeginInit();
            this.grpContactsToInclude.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grpSortOrder).BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpContactsToInclude
            // 
            this.grpContactsToInclude.BackgroundImageLayout = ImageLayout.None;
            this.grpContactsToInclude.Controls.Add(this.lstContactType);
            this.grpContactsToInclude.Location = new System.Drawing.Point(368, 10);
            this.grpContactsToInclude.Name = "grpContactsToInclude";
            this.grpContactsToInclude.Size = new System.Drawing.Size(298, 113);
            this.grpContactsToInclude.TabIndex = 200;
            this.grpContactsToInclude.TabStop = false;
            this.grpContactsToInclude.Tag = "grpContactsToInclude";
            this.grpContactsToInclude.Text = "Contacts to include";
            // 
            // lstContactType
            // 
            this.lstContactType.CheckMember = null;
            this.lstContactType.CheckOnClick = true;
            this.lstContactType.Location = new System.Drawing.Point(10, 20);
            this.lstContactType.Name = "lstContactType";
            this.lstContactType.Size = new System.Drawing.Size(278, 79);
            this.lstContactType.TabIndex = 210;
            this.lstContactType.ItemCheck += ContactItemCheck;
            this.lstContactType.MouseLeave += ContactMouseLeave;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 129);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 220;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";

            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 230;
            this.lcgSortOrder.ViewEnabled = false;

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpContactsToInclude);
            this.Name = "LocationContacts";
            this.Tag = "LocationContacts";
            this.Text = "Location Contact List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpContactsToInclude, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            ((System.ComponentModel.ISupportInitialize)this.grpLimitDetails).EndInit();
            this.grpLimitDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grpSearchLocationCustomer).EndInit();
            this.grpSearchLocationCustomer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grpCodeFilters).EndInit();
            this.grpCodeFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grpSearchRoutes).EndInit();
            this.grpSearchRoutes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grpSearchCycles).EndInit();
            this.grpSearchCycles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grpSearchCommunities).EndInit();
            this.grpSearchCommunities.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grpSearchBillGroup).EndInit();
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.eprValidate).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.grpContactsToInclude).EndInit();
            this.grpContactsToInclude.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.grpSortOrder).EndInit();
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public override bool PreLoadData()
        {
            var blnSuccess = true;

            try
            {
                // Prepopulate all Limit Details 
                var dtsLimitOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(dtsLimitOptions);

                // Get SortOrder options and Prepopulate 
                var dtsReportData = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.LocationContactsPrepopulate());
                var contactTypes = RemoteObjects.Invoke<ICommonUtils, ModelCollection<ContactType>>(c => c.ListContactTypes());

                lcgSortOrder.ValueMember = "const_val".ToUpper();
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.DataSource = dtsReportData.Tables["SortOrder"];

                lstContactType.DisplayMember = "Name";
                lstContactType.ValueMember = "ContactTypeID";
                lstContactType.DataSource = contactTypes;
                          
            }

            catch (FacadeException FacadeExceptionErr)
            {
                MessageBox.Show(this, FacadeExceptionErr.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }

            catch (System.Exception Exp)
            {
                MessageBox.Show(this, CustomMessage.Get(Exp, ErrorType.Unhandled), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }

            return blnSuccess;
        }

        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbContactType = new DataTable("tblContactType");
            dtbContactType.Columns.Add("ContactTypeID", typeof(int));
            dtbContactType.Columns.Add("ContactType", typeof(string));
        }

        private void GetContactType()
        {
            dtbContactType.Clear();
            foreach (ContactType ctype in lstContactType.CheckedItems)
            {
                dtbContactType.Rows.Add(ctype.ContactTypeID, ctype.Name);
            }
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            var drwSortOrder = dtbSortOrder.NewRow();
            drwSortOrder["OrderBy"] = lcgSortOrder.SelectedValue;
            drwSortOrder["OrderByDisplay"] = lcgSortOrder.Text;
            dtbSortOrder.Rows.Add(drwSortOrder);
        }
        public override void FormLoad()
        {
            CreateTables();
        }

        protected override bool PrepareReport()
        {
            // Prepare Report Document
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            GetOrderBy();

            GetContactType();

            var dtsBaseSource = GetLimitOptions();

            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbContactType);

            SetDataSource(dtsBaseSource);

            PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            return true;
        }

        private void ContactMouseLeave(object sender, System.EventArgs e)
        {
            try
            {
                if (lstContactType.CheckedIndices.Count > 0)
                {
                }

            }
            catch (System.Exception Exp)
            {
                MessageBox.Show(this, CustomMessage.Get(Exp, ErrorType.Unhandled), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private bool blnIsContactChecked = false;
        private void ContactItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                blnIsContactChecked = true;
            }
            catch (System.Exception Exp)
            {
                MessageBox.Show(this, CustomMessage.Get(Exp, ErrorType.Unhandled), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
