/*
 * Loads the final-bill contract rows for one customer and location from the remote billing
 * service, fills in default values, and shows them in a grid where only the method column can be
 * edited. Before showing the form, the caller sets CustomerID, LocationID and HasUnpostedBill.
 * FormLoad must run in this order: set up the grid styles, load and bind the data, and only then
 * start watching for row changes. Save sends the whole table back as XML and warns about
 * regenerating the bill when an unposted bill exists and a row was edited.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// Summary description for EnterContractFinalBillingInformation.
    /// </summary>
    public partial class EnterContractFinalBillingInformation : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Methods

        public EnterContractFinalBillingInformation()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Fires for every row change after FormLoad subscribes it; Save reads the flag to decide
        /// whether to warn.
        /// </summary>
        private void dtbFinal_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            blnIsGridUpdated = true;
        }

        private void EnterContractFinalBillingInformation_Activated(object sender, EventArgs e)
        {
            // The OK button is enabled on each activation in edit mode, whether or not anything
            // was changed.
            if (this.FormMode == (int)NORDABEX.UMS.FWK.UI.FormMode.EditMode)
            {
                ocgOKCancel.OKBtnEnabled = true;
            }
        }

        private void grdContractBillInformation_SelectedRowChange()
        {
            // A Position of -1 means no row is selected, so the read-only state is left unchanged.
            if (grdContractBillInformation.Position != -1)
            {
                CurrencyManager dataSourceManager = (CurrencyManager)this.grdContractBillInformation.BindingContext[this.grdContractBillInformation.DataSource];
                if (dataSourceManager.Count == 0)
                {
                    return;
                }
                // A row with ContractTypeID 1 makes the whole grid read-only while it is selected.
                // For example, selecting a type 1 row and then a type 2 row sets ReadOnly to true
                // and then back to false.
                if (Convert.ToInt32(((DataRowView)dataSourceManager.Current).Row["ContractTypeID"]) == 1)
                {
                    grdContractBillInformation.ReadOnly = true;
                }
                else
                {
                    grdContractBillInformation.ReadOnly = false;
                }
            }
        }

        #endregion Events
        public override bool PreLoadData()
        {
            // No work is done before loading; returning true lets loading go on.
            return true;
        }

        public override void FormLoad()
        {
            base.FormLoad();
            // The table style is added before binding; its MappingName "finalBill" matches the
            // TableName that populateData gives the loaded table.
            ApplyGridStyles();
            populateData();
            NotifyStateChange();
            if (dtbFinal != null)
            {
                // The handler is subscribed only after populateData, so the default values written
                // while loading do not count as user edits.
                dtbFinal.RowChanged += new DataRowChangeEventHandler(dtbFinal_RowChanged);
            }
        }
        private void populateData()
        {
            try
            {
                // Both IDs must be set; int.Parse throws on text that is not numeric, and the
                // general catch below reports that.
                if ((CustomerID != "") && (LocationID != ""))
                {
                    dtbFinal = RemoteObjects.Invoke<IBilling, DataTable>(r => r.FetchFinalBillContract(int.Parse(CustomerID), int.Parse(LocationID)));
                    if (dtbFinal != null)
                    {
                        // Without this name the grid would not apply the "finalBill" table style;
                        // Save also uses it as the row element name in the XML.
                        dtbFinal.TableName = "finalBill";
                        if (dtbFinal.Rows.Count > 0)
                        {
                            //populate the userAltered field
                            for (int i = 0; i < dtbFinal.Rows.Count; i++)
                            {
                                // Every row is stamped with the current user's ID, in text form.
                                dtbFinal.Rows[i]["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
                                // Only rows with no method get a default. A ContractTypeID of 1
                                // gives "1" and any other type gives "2"; for example, a type 3
                                // row gets "2". Rows that already have a method keep it.
                                if ((dtbFinal.Rows[i]["FinalContractMethodID"]) == System.DBNull.Value)
                                {
                                    if ((dtbFinal.Rows[i]["ContractTypeID"]).ToString() == "1")
                                    {
                                        dtbFinal.Rows[i]["FinalContractMethodID"] = "1";
                                    }
                                    else
                                    {
                                        dtbFinal.Rows[i]["FinalContractMethodID"] = "2";
                                    }
                                }
                            }
                            // The view is sorted by Service, and AllowNew is off so the grid
                            // cannot add blank rows. With zero rows the grid is not bound, but
                            // dtbFinal is still set.
                            dtbFinal.DefaultView.Sort = "Service";
                            dtbFinal.DefaultView.AllowNew = false;
                            grdContractBillInformation.DataSource = dtbFinal.DefaultView;
                        }
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facEx)
            {
                System.Windows.Forms.MessageBox.Show(this, facEx.Message, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        private void ApplyGridStyles()
        {
            try
            {
                // Service, Balance and Rate are read-only; the FinalContractMethodID combo is the
                // only column that can be edited.
                var tableStyle = new DataGridTableStyle();
                tableStyle.RowHeadersVisible = false;
                tableStyle.MappingName = "finalBill";

                #region String column style

                var textColumn1 = new DataGridStringColumn();
                textColumn1.MappingName = "Service";
                textColumn1.HeaderText = "";
                textColumn1.Width = 100;
                textColumn1.ReadOnly = true;
                tableStyle.GridColumnStyles.Add(textColumn1);
                #endregion

                #region Decimal column style

                var textColumn2 = new DataGridDecimalColumn();
                textColumn2.MappingName = "Balance";
                textColumn2.HeaderText = "";
                textColumn2.Width = 105;
                textColumn2.ReadOnly = true;
                tableStyle.GridColumnStyles.Add(textColumn2);
                #endregion

                #region String column style

                var textColumn3 = new DataGridStringColumn();
                textColumn3.MappingName = "Rate";
                textColumn3.HeaderText = "";
                textColumn3.Width = 65;
                textColumn3.ReadOnly = true;
                tableStyle.GridColumnStyles.Add(textColumn3);
                #endregion

                #region Comboy
                var cbC = new DataGridComboBoxColumn();
                cbC.MappingName = "FinalContractMethodID";
                cbC.DisplayMember = "FinalContractMethod";
                cbC.ValueMember = "FinalContractMethodID";
                // The method list is fetched from the service each time styles are applied. It
                // stores FinalContractMethodID in the row and shows FinalContractMethod.
                cbC.DataSource = RemoteObjects.Invoke<IBillingUtils, DataTable>(r => r.ListBillMethod()).DefaultView;
                cbC.HeaderText = "";
                cbC.ReadOnly = false;
                cbC.TextBox.Height.ToString();
                cbC.Width = 165;
                tableStyle.GridColumnStyles.Add(cbC);
                #endregion

                grdContractBillInformation.TableStyles.Add(tableStyle);
                grdContractBillInformation.BuildDataSourceFromGridStyle(tableStyle);
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facEx)
            {
                System.Windows.Forms.MessageBox.Show(this, facEx.Message, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        protected override bool Save()
        {
            try
            {
                DataSet dt = new DataSet();
                if (dt.Tables.Contains(dtbFinal.TableName))
                {
                    dt.Tables.Remove(dtbFinal.TableName);
                }
                // A copy goes into the DataSet, so the grid's bound dtbFinal is not moved into
                // another DataSet.
                dt.Tables.Add(dtbFinal.Copy());
                // Every row is serialised, edited or not, and the whole table is sent to
                // ContractFinalMethod.
                string XML = dt.GetXml();
                if (XML != "")
                {
                    RemoteObjects.Invoke<IBilling>(r => r.ContractFinalMethod(XML));
                }

                // The warning appears only when the caller flagged an unposted bill and a row
                // changed after loading; the save still counts as successful.
                if (this.HasUnpostedBill && blnIsGridUpdated)
                {
                    System.Windows.Forms.MessageBox.Show(this, Globalization.GetMessage(Convert.ToString(((int)Enumerations.ClientExceptionName.MSG_REGENERATE_THE_BILL))), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException facEx)
            {
                System.Windows.Forms.MessageBox.Show(this, facEx.Message, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Returning false tells the base edit form that the save failed.
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }
    }

}
