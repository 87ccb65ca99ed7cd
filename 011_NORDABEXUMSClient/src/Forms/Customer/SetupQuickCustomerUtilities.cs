/*
 * Lets the user choose which of a location's utility services to turn on for a customer, with
 * IsActive and exemption flags per service and one service-on date for all of them. The caller
 * supplies the rows through Services and the IDs through the other properties. PreLoadData builds
 * the grid's table style, binds the view and takes the starting date from the first row. Every
 * checkbox edit, row change or date change calls NotifyStateChange. On save, selected services
 * whose prime service is not also selected raise a warning and a report; the rows are then either
 * sent to the customer service as XML or stamped with the date in place, depending on the parent
 * form's type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class SetupQuickCustomerUtilities : FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Fields

        /// <summary>
        /// Shared with the caller through Services. The grid binds to it, and the buttons and Save
        /// write to its underlying table, so changes land in the caller's rows. The code reads the
        /// columns Selected, Service, RateCode, ServiceID, PrimeServiceID, DateServiceOn,
        /// UtilityStatusID, IsActive and the IsExempt flags.
        /// </summary>
        private DataView dtvService;
        private int intLocationID;
        private int intCustomerID;
        private int intUtilityStatusID;

        #endregion

        #region Constructor

        public SetupQuickCustomerUtilities()
        {
            InitializeComponent();
        }

        #endregion


        #region Properties

        internal DataView Services
        {
            get { return dtvService; }
            set { dtvService = value; }
        }

        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        public int CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }

        public int UtilityStatusID
        {
            get { return intUtilityStatusID; }
            set { intUtilityStatusID = value; }
        }

        #endregion

        #region Form Events/Methods

        /// <summary>
        /// Raises the state-change notification once at load, the same call every edit handler
        /// makes.
        /// </summary>
        public override void FormLoad()
        {
            NotifyStateChange();
        }

        /// <summary>
        /// Called from the Base Form
        /// </summary>
        /// <returns>Returns true if no exceptions encountered</returns>
        public override bool PreLoadData()
        {
            try
            {
                // The designer makes the grid read-only, so it has to be made writable here before
                // the checkbox columns can be toggled. The RowChanging hook below fires for every
                // value written to the table, including the Select All and Deselect All loops, so
                // each write calls NotifyStateChange.
                grdUtilityServices.ReadOnly = false;

                //Added on 9/2/2008 to activate the OK button clicked based on any changes in the Data table
                this.dtvService.Table.RowChanging += new DataRowChangeEventHandler(Table_RowChanging);

                // The style is added before the table is renamed and bound. Its MappingName
                // "ServiceLocations" must equal the table name set in PopulateGrid, or the
                // DataGrid ignores the style and shows default columns.
                ApplyGridStyle();
                PopulateGrid(intLocationID);
                if (dtvService.Table.Rows.Count > 0)
                {
                    // The date picker starts at the first row's DateServiceOn; with no rows it
                    // keeps today's date from the designer. A DBNull here fails the cast and falls
                    // to the general catch, so PreLoadData returns false.
                    dtpServiceOnDate.DatePickerValue = (DateTime)dtvService.Table.Rows[0]["DateServiceOn"];
                }

                if (this.Services.Table.Rows.Count > 0)
                {
                    // Only the first row's UtilityStatusID is checked. For 2 or 3 the Selected
                    // column is collapsed to zero width and both buttons are hidden, so the
                    // selection cannot be changed through the grid or the buttons, while the flag
                    // columns stay editable. TableStyles[0] is the style built by ApplyGridStyle,
                    // and the string index finds a column by its mapping name.
                    if (Convert.ToInt32(this.Services.Table.Rows[0]["UtilityStatusID"]) == 2 || Convert.ToInt32(this.Services.Table.Rows[0]["UtilityStatusID"]) == 3)
                    {
                        grdUtilityServices.TableStyles[0].GridColumnStyles["Selected"].Width = 0;
                        btnSelectAll.Visible = false;
                        btnDeselectAll.Visible = false;
                    }
                }
                return true;
            }
            catch (FacadeException facadeException)
            {
                // Facade errors show their own message and other exceptions go through
                // CustomMessage; either way the method falls through to return false.
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception otherException)
            {
                MessageBox.Show(this, CustomMessage.Get(otherException, Utils.Enumerations.ErrorType.Standard), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        /// <summary>
        /// Method to populate the Customer Utilities grid.
        /// </summary>
        private void PopulateGrid(int LocationID)
        {
            // Renaming the table is what lets the table style from ApplyGridStyle match. The grid
            // binds to the view, so any filter or sort on the view carries into the grid.
            dtvService.Table.TableName = "ServiceLocations";
            grdUtilityServices.DataSource = dtvService;
        }

        /// <summary>
        /// Method to Set the grid styles
        /// </summary>
        private void ApplyGridStyle()
        {
            // Builds one table style with a Selected checkbox, two read-only text columns and a
            // run of editable checkbox columns for IsActive and the exemption flags, in display
            // order. Every checkbox column routes BoolValueChanged to HandleBoolChanges.
            DataGridTableStyle tSyle = new DataGridTableStyle();
            tSyle.MappingName = "ServiceLocations";
            tSyle.ReadOnly = false;
            tSyle.RowHeadersVisible = false;

            DataGridCheckBoxColumn select = new DataGridCheckBoxColumn();
            select.MappingName = "Selected";
            select.HeaderText = String.Empty;
            // Selected disallows null, so it toggles only between true and false. The flag columns
            // below use an empty NullText, so a null value shows as a blank cell.
            select.AllowNull = false;
            select.ReadOnly = false;
            select.Width = 80;
            select.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(select);

            DataGridStringColumn serviceType = new DataGridStringColumn();
            serviceType.MappingName = "Service";
            serviceType.HeaderText = String.Empty;
            serviceType.ReadOnly = true;
            serviceType.Width = 120;
            tSyle.GridColumnStyles.Add(serviceType);

            DataGridStringColumn rateCode = new DataGridStringColumn();
            rateCode.MappingName = "RateCode";
            rateCode.HeaderText = String.Empty;
            rateCode.ReadOnly = true;
            rateCode.Width = 120;
            tSyle.GridColumnStyles.Add(rateCode);

            // This column is mapped to IsActive. The mapping name, not the variable name, decides
            // which field it shows.
            DataGridCheckBoxColumn ExemptSales = new DataGridCheckBoxColumn();
            ExemptSales.HeaderText = String.Empty;
            ExemptSales.MappingName = "IsActive";
            ExemptSales.NullText = "";
            ExemptSales.ReadOnly = false;
            ExemptSales.Width = 105;
            ExemptSales.Alignment = HorizontalAlignment.Center;
            ExemptSales.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptSales);

            DataGridCheckBoxColumn ExemptInterest = new DataGridCheckBoxColumn();
            ExemptInterest.HeaderText = String.Empty;
            ExemptInterest.MappingName = "IsExemptInterest";
            ExemptInterest.NullText = "";
            ExemptInterest.ReadOnly = false;
            ExemptInterest.Width = 105;
            ExemptInterest.Alignment = HorizontalAlignment.Center;
            ExemptInterest.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptInterest);

            DataGridCheckBoxColumn ExemptPenalty = new DataGridCheckBoxColumn();
            ExemptPenalty.HeaderText = String.Empty;
            ExemptPenalty.MappingName = "IsExemptPenalty";
            ExemptPenalty.NullText = "";
            ExemptPenalty.ReadOnly = false;
            ExemptPenalty.Width = 105;
            ExemptPenalty.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            ExemptPenalty.Alignment = HorizontalAlignment.Center;
            tSyle.GridColumnStyles.Add(ExemptPenalty);

            DataGridCheckBoxColumn ExemptShutoff = new DataGridCheckBoxColumn();
            ExemptShutoff.HeaderText = String.Empty;
            ExemptShutoff.MappingName = "IsExemptShutoff";
            ExemptShutoff.NullText = "";
            ExemptShutoff.ReadOnly = false;
            ExemptShutoff.Width = 105;
            ExemptShutoff.Alignment = HorizontalAlignment.Center;
            ExemptShutoff.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptShutoff);

            DataGridCheckBoxColumn ExemptState = new DataGridCheckBoxColumn();
            ExemptState.HeaderText = String.Empty;
            ExemptState.MappingName = "IsExemptState";
            ExemptState.NullText = "";
            ExemptState.ReadOnly = false;
            ExemptState.Width = 105;
            ExemptState.Alignment = HorizontalAlignment.Center;
            ExemptState.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptState);

            DataGridCheckBoxColumn ExemptCity = new DataGridCheckBoxColumn();
            ExemptCity.HeaderText = String.Empty;
            ExemptCity.MappingName = "IsExemptCity";
            ExemptCity.NullText = "";
            ExemptCity.ReadOnly = false;
            ExemptCity.Width = 105;
            ExemptCity.Alignment = HorizontalAlignment.Center;
            ExemptCity.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptCity);

            DataGridCheckBoxColumn ExemptCounty = new DataGridCheckBoxColumn();
            ExemptCounty.HeaderText = String.Empty;
            ExemptCounty.MappingName = "IsExemptCounty";
            ExemptCounty.NullText = "";
            ExemptCounty.ReadOnly = false;
            ExemptCounty.Width = 105;
            ExemptCounty.Alignment = HorizontalAlignment.Center;
            ExemptCounty.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptCounty);

            DataGridCheckBoxColumn ExemptFederal = new DataGridCheckBoxColumn();
            ExemptFederal.HeaderText = String.Empty;
            ExemptFederal.MappingName = "IsExemptFederal";
            ExemptFederal.NullText = "";
            ExemptFederal.ReadOnly = false;
            ExemptFederal.Width = 105;
            ExemptFederal.Alignment = HorizontalAlignment.Center;
            ExemptFederal.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptFederal);

            DataGridCheckBoxColumn ExemptOther = new DataGridCheckBoxColumn();
            ExemptOther.HeaderText = String.Empty;
            ExemptOther.MappingName = "IsExemptOther";
            ExemptOther.NullText = "";
            ExemptOther.ReadOnly = false;
            ExemptOther.Width = 105;
            ExemptOther.Alignment = HorizontalAlignment.Center;
            ExemptOther.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptOther);

            DataGridCheckBoxColumn ExemptNSF = new DataGridCheckBoxColumn();
            ExemptNSF.HeaderText = String.Empty;
            ExemptNSF.MappingName = "IsExemptNSF";
            ExemptNSF.NullText = "";
            ExemptNSF.ReadOnly = false;
            ExemptNSF.Width = 105;
            ExemptNSF.Alignment = HorizontalAlignment.Center;
            ExemptNSF.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptNSF);

            DataGridCheckBoxColumn ExemptLien = new DataGridCheckBoxColumn();
            ExemptLien.HeaderText = String.Empty;
            ExemptLien.MappingName = "IsExemptLien";
            ExemptLien.NullText = "";
            ExemptLien.ReadOnly = false;
            ExemptLien.Width = 105;
            ExemptLien.Alignment = HorizontalAlignment.Center;
            ExemptLien.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptLien);

            DataGridCheckBoxColumn ExemptDiscount = new DataGridCheckBoxColumn();
            ExemptDiscount.HeaderText = String.Empty;
            ExemptDiscount.MappingName = "IsExemptDiscount";
            ExemptDiscount.NullText = "";
            ExemptDiscount.ReadOnly = false;
            ExemptDiscount.Width = 105;
            ExemptDiscount.Alignment = HorizontalAlignment.Center;
            ExemptDiscount.BoolValueChanged += new BoolValueChangedEventHandler(HandleBoolChanges);
            tSyle.GridColumnStyles.Add(ExemptDiscount);

            tSyle.ReadOnly = false;

            // PreLoadData later addresses this style as TableStyles[0].
            grdUtilityServices.TableStyles.Add(tSyle);
        }
        /// <summary>
        /// To handle all Boolean value changed in DataGrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleBoolChanges(object sender, BoolValueChangedEventArgs e)
        {
            // Shared by every checkbox column in the grid.
            NotifyStateChange();
        }

        /// <summary>
        /// Select all the services in DataGrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Walks every row of the underlying table, not just the rows visible through the view,
            // and sets Selected to true. Each write also fires RowChanging. Refresh redraws the
            // grid so the new checkbox values show.
            if (dtvService.Table.Rows.Count > 0)
            {
                for (int i = 0; i < dtvService.Table.Rows.Count; i++)
                {
                    dtvService.Table.Rows[i]["Selected"] = true;
                }

                grdUtilityServices.Refresh();
            }
        }

        /// <summary>
        /// Deselect  all the utilities in the DataGrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            // Same walk as Select All, but clears Selected on every table row.
            if (dtvService.Table.Rows.Count > 0)
            {
                for (int i = 0; i < dtvService.Table.Rows.Count; i++)
                {
                    dtvService.Table.Rows[i]["Selected"] = false;
                }

                grdUtilityServices.Refresh();
            }
        }
        /// <summary>
        /// Counts only rows visible through the view, while the buttons and Save work on the whole
        /// table. Equals(true) matches only a boxed true, so rows with false or DBNull count as
        /// unselected. Example: visible rows with Selected false, DBNull and true stop at the third
        /// and return true. If no row qualifies, the grid gets the mandatory-selection error and
        /// false is returned.
        /// </summary>
        public override bool IsValidData()
        {
            bool blnSelectAnyService = false;

            for (int i = 0; i < dtvService.Count; i++)
            {
                if (dtvService[i]["Selected"].Equals(true))
                {
                    blnSelectAnyService = true;
                    break;
                }

            }

            if (blnSelectAnyService == false)
            {
                SetError(grdUtilityServices, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MandatorySetupQuickCustomerUtilitiesSelectOneService));
            }

            return blnSelectAnyService;
        }

        /// <summary>
        /// Save the details in the customer utilities table
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (dtvService != null)
                {
                    bool foundNewSelectedServices = false;
                    List<TwoStrings> newSelectedServiceNames = new List<TwoStrings>();

                    // Checks that each selected row's PrimeServiceID is also selected as some
                    // row's ServiceID. Example: row A has ServiceID 5 and PrimeServiceID 5, and
                    // row B has ServiceID 7 and PrimeServiceID 9, both selected. A finds itself,
                    // but for B the filter "Selected = 1 AND ServiceID = 9" returns nothing, so B
                    // is flagged.
                    DataRow[] selectedRates = dtvService.Table.Select("Selected = 1");

                    for (int i = 0; i < selectedRates.Length; i++)
                    {
                        int primeServiceID = Convert.ToInt32(selectedRates[i]["PrimeServiceID"]);

                        if (dtvService.Table.Select("Selected = 1 AND ServiceID = " + primeServiceID).Length == 0)
                        {
                            //***** THEY ARE TRYING TO SELECT A SERVICE WHOSE PRIME SERVICE IS NOT SELECTED ******
                            foundNewSelectedServices = true;

                            try
                            {
                                string missingService = selectedRates[i]["Service"].ToString();
                                // Fetches the prime service from the company service to pair its
                                // name with the selected service's name for the report. A failed
                                // call or an empty result is published and skipped, so fewer pairs
                                // than flagged rows can be collected.
                                DataTable services = WcfFactoryController.Invoke<ICompany, DataTable>(objCompany => objCompany.FetchServices(primeServiceID, NORDABEXInit.CompanyID));

                                newSelectedServiceNames.Add(new TwoStrings(missingService, services.Rows[0]["Service"].ToString()));
                            }
                            catch (Exception ex)
                            {
                                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                            }
                        }
                    }

                    // The warnings do not stop the save: after they are shown, the method goes on
                    // to write the rows and returns true.
                    if (foundNewSelectedServices)
                    {
                        string missingServicesMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.RateResolutionSelectedServicesNotSettedUp);

                        // With at least one pair, the message gains a pointer to the report and
                        // the two-column report opens with the collected pairs. If every lookup
                        // failed, only the base warning is shown.
                        if (newSelectedServiceNames.Count > 0)
                        {
                            missingServicesMessage += Environment.NewLine + Environment.NewLine + Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.RateResolutionSeeWarningReportForMoreDetails);

                            MessageBox.Show(this, missingServicesMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            //Added on 9/2/08 to display the Warning Alert at the time when Service Is Not Setup
                            ReportingUtils.ShowGenericTwoColumnReport(ResourceHolder.GetReportColumns("lblSetupQuickCustomerUtilitiesWarningReportTitle"),
                                                                       ResourceHolder.GetReportColumns("lblSetupQuickCustomerUtilitiesWarningReportLocationServiceColumn"),
                                                                       ResourceHolder.GetReportColumns("lblSetupQuickCustomerUtilitiesWarningReportRatePrimeServiceColumn"),
                                                                       newSelectedServiceNames, Owner);
                        }
                        else
                        {
                            MessageBox.Show(this, missingServicesMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                // Rows are sent to the customer service here only when the parent form is
                // CustomerControlPanel or LocationControl. Any other parent gets the date written
                // into the shared rows instead.
                if (FormParent.GetType() == typeof(CustomerControlPanel) ||
                    FormParent.GetType() == typeof(NORDABEX.UMS.Client.Controls.Customer.ControlPanel.LocationControl))
                {
                    DataSet ds = new DataSet();

                    // Works on a copy, so the added CustomerID and UtilityStatusID columns and the
                    // values written below do not reach the caller's table. Every row is sent,
                    // selected or not, each with this customer's ID, UtilityStatusID 1 and the
                    // picker's date. The table is renamed Utility and the DataSet is serialized
                    // with GetXml.
                    DataTable dt = dtvService.Table.Copy();

                    if (!dt.Columns.Contains("CustomerID"))
                        dt.Columns.Add("CustomerID", typeof(int));

                    if (!dt.Columns.Contains("UtilityStatusID"))
                        dt.Columns.Add("UtilityStatusID", typeof(int));

                    foreach (DataRow r in dt.Rows)
                    {
                        r["CustomerID"] = intCustomerID;
                        r["UtilityStatusID"] = 1;
                    }
                    foreach (DataRow r in dt.Rows)
                    {
                        r["DateServiceOn"] = dtpServiceOnDate.DatePickerValue;
                    }

                    dt.TableName = "Utility";
                    if (ds.Tables.Count == 0)
                    {
                        ds.Tables.Add(dt);
                    }

                    Utils.RemoteObjects.Invoke<ICustomer>(objCust => objCust.EditUtility(ds.GetXml()));
                }
                else if (dtvService != null && dtvService.Table.Rows.Count > 0)
                {
                    // Stamps the chosen date on every row of the shared table in place; nothing is
                    // sent from this branch.
                    foreach (DataRow r in dtvService.Table.Rows)
                    {
                        r["DateServiceOn"] = dtpServiceOnDate.DatePickerValue;
                    }
                }
                return true;
            }
            catch (FacadeException facadeException)
            {
                // Facade errors are formatted with eprValidate and this form, and other errors use
                // ErrorType.Special. Both paths leave Save returning false.
                MessageBox.Show(this, CustomMessage.Get(facadeException, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception otherException)
            {
                MessageBox.Show(this, CustomMessage.Get(otherException, Utils.Enumerations.ErrorType.Special), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        private void dtpServiceOnDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        #endregion

        //Added on 9/2/2008 to activate the OK button clicked based on any changes in the Data table
        private void Table_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            // Fires before each change to a row in the table, whether it comes from the grid or
            // from code.
            NotifyStateChange();
        }

        protected override void ResetFormStatus()
        {
            // The base reset runs only once OK has been clicked; otherwise the form's status is
            // left as it is.
            if (IsOkClicked)
                base.ResetFormStatus();
        }
    }
}
