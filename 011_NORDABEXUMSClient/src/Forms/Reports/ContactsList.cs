/*
 * Builds a contact-list report from the contact types and the sort order the user picks.
 * PreLoadData fetches limit options, sort-order choices and contact types from remote services and
 * binds them to the base form, the combo and the checked list. FormLoad must create the two
 * selection tables before PrepareReport runs, because PrepareReport refills them from the current
 * choices. PrepareReport then adds both tables to the base limit-option DataSet, sets that as the
 * data source and sends its XML when requesting report data.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class ContactsList : NordabexReportBaseForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpContactsToInclude;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBasedOn;
        private CheckedListBox lstContactInclude;
        private NordabexCheckBox chkAll;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// One row per checked contact type, holding its ID and name; it is cleared and refilled on
        /// each PrepareReport.
        /// </summary>
        private DataTable dtbContactType;
        /// <summary>
        /// Holds exactly one row: the chosen sort value and its display text, replaced on each
        /// PrepareReport.
        /// </summary>
        private DataTable dtbSortOrder;

        public ContactsList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpContactsToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstContactInclude = new System.Windows.Forms.CheckedListBox();
            this.chkAll = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgBasedOn = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpContactsToInclude.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Name = "grpLimitDetails";
            this.grpLimitDetails.Tag = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Tag = "lcgLimitOptions";
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            // 
            // ltgLocation
            // 
            this.ltgLocation.Name = "ltgLocation";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.Name = "ltgCustomer";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.Name = "btnSearchLocation";
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Name = "grpCodeFilters";
            this.grpCodeFilters.Tag = "grpCodeFilters";
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.Name = "lstCodeFilters";
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.Name = "grpSearchCycles";
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Name = "lstSearchCycles";
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.Name = "btnSelectCycles";
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Name = "ltgBillGroup";
            // 
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            // 
            // grpContactsToInclude
            // 
            this.grpContactsToInclude.Controls.Add(this.lstContactInclude);
            this.grpContactsToInclude.Controls.Add(this.chkAll);
            this.grpContactsToInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpContactsToInclude.Location = new System.Drawing.Point(368, 10);
            this.grpContactsToInclude.Name = "grpContactsToInclude";
            this.grpContactsToInclude.Size = new System.Drawing.Size(298, 124);
            this.grpContactsToInclude.TabIndex = 200;
            this.grpContactsToInclude.TabStop = false;
            this.grpContactsToInclude.Tag = "grpContactsToInclude";
            this.grpContactsToInclude.Text = "Contacts to include";
            // 
            // lstContactInclude
            // 
            this.lstContactInclude.Location = new System.Drawing.Point(10, 20);
            this.lstContactInclude.Name = "lstContactInclude";
            this.lstContactInclude.Size = new System.Drawing.Size(278, 79);
            this.lstContactInclude.TabIndex = 210;
            this.lstContactInclude.CheckOnClick = true;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAll.Location = new System.Drawing.Point(13, 101);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(43, 18);
            this.chkAll.TabIndex = 0;
            this.chkAll.Tag = "chkAll";
            this.chkAll.Text = "All";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.lcgBasedOn);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 144);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 67);
            this.grpSortOrder.TabIndex = 220;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgBasedOn
            // 
            this.lcgBasedOn.AddBlankRow = false;
            this.lcgBasedOn.ComboBoxCausesValidation = true;
            this.lcgBasedOn.ComboBoxDataSource = null;
            this.lcgBasedOn.ComboBoxDisplayMember = "";
            this.lcgBasedOn.ComboBoxEnabled = true;
            this.lcgBasedOn.ComboBoxItemHeight = 13;
            this.lcgBasedOn.ComboBoxMaxDropDownItems = 8;
            this.lcgBasedOn.ComboBoxMaxLength = 0;
            this.lcgBasedOn.ComboBoxSelectedIndex = -1;
            this.lcgBasedOn.ComboBoxSelectedItem = null;
            this.lcgBasedOn.ComboBoxSelectedText = "";
            this.lcgBasedOn.ComboBoxSelectedValue = null;
            this.lcgBasedOn.ComboBoxSorted = false;
            this.lcgBasedOn.ComboBoxTabIndex = 2;
            this.lcgBasedOn.ComboBoxText = "";
            this.lcgBasedOn.ComboBoxValueMember = "";
            this.lcgBasedOn.ComboBoxWidth = 278;
            this.lcgBasedOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBasedOn.IsMandatory = false;
            this.lcgBasedOn.IsRequired = false;
            this.lcgBasedOn.LabelTabIndex = 0;
            this.lcgBasedOn.LabelText = "Based on:";
            this.lcgBasedOn.LabelWidth = 52;
            this.lcgBasedOn.Location = new System.Drawing.Point(10, 20);
            this.lcgBasedOn.Name = "lcgBasedOn";
            this.lcgBasedOn.Size = new System.Drawing.Size(278, 37);
            this.lcgBasedOn.TabIndex = 230;
            this.lcgBasedOn.Tag = "lcgBasedOn";
            this.lcgBasedOn.ViewEnabled = false;
            // 
            // ContactsList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(674, 455);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpContactsToInclude);
            this.Name = "ContactsList";
            this.Tag = "ContactsList";
            this.Text = "Customer Contact List";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpContactsToInclude, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpContactsToInclude.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
 
        /// <summary>
        /// Ticking All checks every item and disables the list, so the selection cannot drift from
        /// "all". Unticking clears every item and re-enables the list, so the user starts from
        /// nothing. Each finally sets the enabled state even if checking an item throws.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAll.Checked)
            {
                try
                {
                    for (int i = 0; i < lstContactInclude.Items.Count; i++)
                    {
                        if (!lstContactInclude.GetItemChecked(i))
                        {
                            lstContactInclude.SetItemChecked(i, true);
                        }
                    }
                }
                finally
                {
                    lstContactInclude.Enabled = false;
                }
            }
            else if (!chkAll.Checked)
            {
                try
                {
                    for (int i = 0; i < lstContactInclude.Items.Count; i++)
                    {
                        if (lstContactInclude.GetItemChecked(i))
                        {
                            lstContactInclude.SetItemChecked(i, false);
                        }
                    }
                }
                finally
                {
                    lstContactInclude.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Base limit data is loaded first. The dtsReturn variable is then reused for the
        /// ContactListPrepopulate result, whose "SortOrder" table feeds the combo. Any failure
        /// shows a message and returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            var flg = true;

            try
            {
                #region Pre populate data

                DataSet dtsReturn = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                base.PreloadBaseLimitData(dtsReturn);

                dtsReturn = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils =>
                {
                    return objReportUtils.ContactListPrepopulate();
                });

                ModelCollection<ContactType> ContactTypeCollncection = RemoteObjects.Invoke<ICommonUtils, ModelCollection<ContactType>>(c => c.ListContactTypes());

                #endregion

                #region Comboxes

                // ToUpper turns the names into CONST_NAME and CONST_VAL, so the SortOrder table
                // must carry these upper-case column names.
                lcgBasedOn.ComboBoxDisplayMember = "const_name".ToUpper();
                lcgBasedOn.ComboBoxValueMember = "const_val".ToUpper();
                lcgBasedOn.ComboBoxDataSource = dtsReturn.Tables["SortOrder"];

                #endregion

                #region Listbox

                // The items are ContactType objects. GetContactType casts CheckedItems back to
                // ContactType, so this source must keep holding that type.
                lstContactInclude.DataSource = ContactTypeCollncection;
                lstContactInclude.DisplayMember = "Name";
                lstContactInclude.ValueMember = "ContactTypeID";
                #endregion

            }
            catch (FacadeException f)
            {
                MessageBox.Show(this, f.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                flg = false;
            }
            catch (Exception f)
            {
                MessageBox.Show(this, CustomMessage.Get(f), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Both kinds of error show their message and make the preload report failure.
                flg = false;
            }

            return flg;
        }

        /// <summary>
        /// Table names tblContactType and SortBy become the element names in the XML that
        /// PrepareReport sends.
        /// </summary>
        private void CreateTables()
        {
            dtbContactType = new DataTable("tblContactType");
            dtbContactType.Columns.Add("ContactTypeID", typeof(int));
            dtbContactType.Columns.Add("ContactType", typeof(string));

            #region Order By
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
            #endregion
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = lcgBasedOn.ComboBoxSelectedValue;
            dr["OrderByDisplay"] = lcgBasedOn.ComboBoxText;
            dtbSortOrder.Rows.Add(dr);
        }

        /// <summary>
        /// If nothing is checked, the table stays empty.
        /// </summary>
        private void GetContactType()
        {
            dtbContactType.Clear();

            foreach (ContactType ocon in (lstContactInclude.CheckedItems))
            {
                dtbContactType.Rows.Add(new object[] { ocon.ContactTypeID, ocon.Name });
            }
        }

        public override void FormLoad()
        {
            this.CreateTables();
        }

        /// <summary>
        /// ReportID goes through int.Parse, so a non-numeric ID throws FormatException here.
        /// </summary>
        protected override bool PrepareReport()
        {
            this.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, 0));

            // These two calls must come before the tables are added, so the DataSet carries the
            // current selections.
            this.GetContactType();
            this.GetOrderBy();

            DataSet dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbContactType);

            dtsBaseSource.Tables.Add(dtbSortOrder);

            this.SetDataSource(dtsBaseSource);
            // The XML holds the limit options plus both appended tables, so it reflects every
            // choice on the form.
            this.PrepareReportData(r => r.GetReportData(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }
    }
}
