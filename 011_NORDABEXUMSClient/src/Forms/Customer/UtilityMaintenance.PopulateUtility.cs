/*
 * Loads an existing utility into the maintenance form for editing and then sets control states
 * from the loaded data. PopulateUtility fetches one DataSet remotely, binds its tables to combos
 * and group boxes, and adds a placeholder bill plan row when none exists. It then picks bill date
 * and prime service values, either from the utility's own bill date record or from the selected
 * rate. It calls PopulateConservation to sync the conservation view model with the current
 * customer, location, service location and rate, and CheckService and CheckFeesAndTaxes to enable
 * or lock controls. blnFormLoading is raised for the whole load, and the finally block clears it
 * even when loading fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.WaterConservation;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.ViewModels.ServiceLocation;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Client.Utils;
using Microsoft.Extensions.DependencyInjection;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common.Utils;
using RateType = NORDABEX.UMS.Shared.Models.RateType;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch
    {
        public void PopulateUtility(int utilityID)
        {
            try
            {
                // Raised before any binding; it is cleared at the end of the try and again in
                // finally, so an exception part way through cannot leave it set.
                blnFormLoading = true;

                intUtilityID = utilityID;
                IsRateChanged = false;
                // The form is always put into Edit mode here, so the CheckService call further
                // down takes its Edit branch and not the Add-mode service lookup.
                FormMode = (int)FWK.UI.FormMode.Edit;
                // Held false during the load and set true only after every step has succeeded; if
                // an exception is thrown it stays false.
                blnIsActive = false;

                // One remote call returns a DataSet of named tables (Utility, ServiceLocation,
                // RateDetails, Service, BillPlan and others). The intLocationID passed here is
                // whatever the field held before; it is replaced from the loaded data further
                // down.
                var data = Utils.RemoteObjects.Invoke<ICustomerUtils, DataSet>(m => m.PrePopulateUtility2(intUtilityID, NORDABEXInit.CompanyID, intLocationID));
                SetDataSource(data);

                // Reading Rows[0] assumes the ServiceLocation table has at least one row; an empty
                // table throws, and the generic catch below reports it.
                if (data.Tables["ServiceLocation"].Rows[0]["ServiceLocationID"] != null)
                {
                    ServiceLocationID = Convert.ToInt32(data.Tables["ServiceLocation"].Rows[0]["ServiceLocationID"].ToString());
                }
                // Any returned row marks the service as metered; a null result or an empty table
                // marks it as not metered.
                var meteredData = Utils.RemoteObjects.Invoke<ILocation, DataTable>(objLocation => objLocation.NonMeteredServiceInfo(intServiceLocationID));

                if (meteredData != null && meteredData.Rows.Count > 0)
                {
                    MeteredService = true;
                }
                else
                {
                    MeteredService = false;
                }

                dtbRateDetails = data.Tables["RateDetails"];
                // DataTable.Copy duplicates both schema and rows, so this snapshot keeps the rate
                // details as loaded while dtbRateDetails stays the live, editable table.
                dtbRateDetailsCopy = data.Tables["RateDetails"].Copy();
                dtbServices = data.Tables["Service"];

                GetCommunityServices(PropertyID);

                lcgServiceID.Bind(dtbServices, "Service", "ServiceID");


                #region RateDetails
                SetRateCurrenyManager();
                #endregion

                lcgUtilityStatusID.Bind(data.Tables["UtilityStatus"], "UtilityStatus", "UtilityStatusID");

                lcgBillPlanID.Bind(data.Tables["BillPlan"], "BillPlan", "BillPlanTypeID");


                // The Utility table is bound into four containers and ServiceLocation into two;
                // grpServiceInformation receives both, so its controls can draw from either table.
                DataBindingManager.SetDataBindings(data.Tables["Utility"], grpCustomerLocation);
                DataBindingManager.SetDataBindings(data.Tables["Utility"], grpServiceInformation);
                DataBindingManager.SetDataBindings(data.Tables["Utility"], grpOverride);
                DataBindingManager.SetDataBindings(data.Tables["Utility"], tpgExemptions);
                DataBindingManager.SetDataBindings(data.Tables["ServiceLocation"], grpServiceInformation);
                DataBindingManager.SetDataBindings(data.Tables["ServiceLocation"], grpMultipliers);

                var dtbBillPlanDetails = data.Tables["BillPlanDetails"];

                // With no bill plan on record, every column gets its default value, one row of
                // defaults is added, and AcceptChanges marks it Unchanged so it does not show as a
                // pending insert. Ending a plan and editing the details are then disabled because
                // no real plan exists.
                if (dtbBillPlanDetails.Rows.Count == 0)
                {
                    DataRow drwBillPlanDetails;

                    foreach (DataColumn dtcBillPlanDetails in dtbBillPlanDetails.Columns)
                    {
                        dtcBillPlanDetails.DefaultValue = DataBindingManager.GetDefaultValue(dtcBillPlanDetails);
                    }

                    drwBillPlanDetails = dtbBillPlanDetails.NewRow();

                    dtbBillPlanDetails.Rows.Add(drwBillPlanDetails);

                    dtbBillPlanDetails.AcceptChanges();

                    btnEndPlan.Enabled = false;
                    grpBillPlanDetails.EnableControl(false);
                    
                }

                DisplayBillPlanDetails();

                FilterActiveBillPlan();

                // Binding can raise change notifications, so the dirty flag is reset once the
                // bindings are in place.
                this.blnIsChanged = false;

                // These direct casts require non-null int values; a DBNull in any of them throws
                // InvalidCastException. ServiceLocationID is taken again here from the Utility
                // row, replacing the value read from ServiceLocation above.
                intCustomerID = (int)data.Tables["Utility"].Rows[0]["CustomerID"];
                intLocationID = (int)data.Tables["ServiceLocation"].Rows[0]["LocationID"];
                ServiceLocationID = (int)data.Tables["Utility"].Rows[0]["ServiceLocationID"];
                ListMFI();

                PopulateConservation();
                ListFlateRates();

                var dtbUtilityBillDate = new DataTable();
                // The empty table created on the previous line is discarded and replaced by the
                // remote result.
                dtbUtilityBillDate = Utils.RemoteObjects.Invoke<ICustomerUtils, DataTable>(obj => obj.FetchUtilityBillDate(intUtilityID));
                dtbUtilityBillDate.TableName = "BillDateUtility";

                lcgBillDateID.Bind(data.Tables["BillDate"], "BillDateDesc", "BillDateID");

                // The prime service combo is bound only when at least one metered service exists;
                // otherwise it keeps its earlier data source.
                if (data.Tables["MeteredService"].Rows.Count > 0)
                {
                    lcgPrimeServiceID.Bind(data.Tables["MeteredService"], "Service", "ServiceID");
                }


                // Rate fallback: it runs only when the rate combo has rows and the utility has no
                // bill date record of its own. In that case the currently selected rate supplies
                // the bill date and prime service.
                if ((lcgRateID.ComboBoxDataSource != null) && ((DataTable)lcgRateID.ComboBoxDataSource).Rows.Count > 0)
                {
                    CurrencyManager cmgRate = (CurrencyManager)lcgRateID.NordabexCombo.BindingContext[lcgRateID.ComboBoxDataSource];

                    if (dtbUtilityBillDate.Rows.Count == 0)
                    {
                        if (cmgRate != null && cmgRate.Count > 0 && cmgRate.Current != null)
                        {
                            DataRow drwRate = ((DataRowView)cmgRate.Current).Row;
                            int intRateTypeID = Convert.ToInt32(drwRate["RateTypeID"]);
                            string strRateType = drwRate["RateType"].ToString();
                            lcgBillDateID.ComboBoxSelectedValue = Convert.ToInt32(drwRate["BillDateID"].ToString());
                            lcgPrimeServiceID.ComboBoxSelectedValue = Convert.ToInt32(drwRate["PrimeServiceID"].ToString());

                            chkOverrideBillDates.Checked = false;

                            // The columns are added when they are missing, because assigning
                            // through a column name the table lacks throws ArgumentException.
                            if (!data.Tables["Utility"].Columns.Contains("BillDateID"))
                            {
                                data.Tables["Utility"].Columns.Add("BillDateID", typeof(int));
                            }

                            if (!data.Tables["Utility"].Columns.Contains("PrimeServiceID"))
                            {
                                data.Tables["Utility"].Columns.Add("PrimeServiceID", typeof(int));
                            }


                            if (lcgBillDateID.ComboBoxSelectedValue != null)
                            {
                                data.Tables["Utility"].Rows[0]["BillDateID"] = (int)lcgBillDateID.ComboBoxSelectedValue;
                            }


                            // With a bill date value of 2 a prime service is stored. With exactly
                            // one metered service, the utility's own service is used. Otherwise
                            // the selected prime service is used, or the utility's service if
                            // nothing is selected.
                            if (lcgBillDateID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgBillDateID.ComboBoxSelectedValue) == 2)
                            {
                                if ((data.Tables["MeteredService"] != null) && data.Tables["MeteredService"].Rows.Count == 1)
                                {
                                    data.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)(lcgServiceID.ComboBoxSelectedValue);
                                }
                                else if (lcgPrimeServiceID.ComboBoxSelectedValue != null)
                                {
                                    data.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)(lcgPrimeServiceID.ComboBoxSelectedValue);
                                }
                                else
                                {
                                    data.Tables["Utility"].Rows[0]["PrimeServiceID"] = (int)(lcgServiceID.ComboBoxSelectedValue);
                                }
                            }


                            // The cast requires IsUsageOverride to be a non-null bool in the rate
                            // row.
                            if ((bool)drwRate["IsUsageOverride"])
                            {
                                ltgUsageOverride.NordabexTextBox.Text = data.Tables["Utility"].Rows[0]["UsageOverride"].ToString();
                            }
                        }
                    }
                }

                // Cleared on every load, so the override box ends up checked only through the
                // block below.
                chkOverrideBillDates.Checked = false;

                // The utility's own bill date record wins over the rate. Its values overwrite any
                // set by the rate fallback above.
                if (dtbUtilityBillDate != null && dtbUtilityBillDate.Rows.Count > 0)
                {
                    lcgBillDateID.ComboBoxSelectedValue = Convert.ToInt32(dtbUtilityBillDate.Rows[0]["BillDateID"].ToString());
                    lcgPrimeServiceID.ComboBoxSelectedValue = Convert.ToInt32(dtbUtilityBillDate.Rows[0]["PrimeServiceID"].ToString());
                    // The override box is ticked when the stored prime service differs from the
                    // first rate-details row, or when the bill date value is 1. For example, a
                    // rate prime service of 5 with a stored 7 gives checked; a stored 5 with bill
                    // date 3 leaves it unchecked. This line assumes RateDetails has a row.
                    if (Convert.ToInt32(data.Tables["RateDetails"].Rows[0]["PrimeServiceID"]) != (int)lcgPrimeServiceID.ComboBoxSelectedValue
                        || (int)lcgBillDateID.ComboBoxSelectedValue == 1)
                    {
                        chkOverrideBillDates.Checked = true;
                    }
                }

                grdContracts.DataSource = data.Tables["ServiceContract"];
                CheckService();
                CheckFeesAndTaxes();
                // Identity fields of an existing utility (status, account, location, service) are
                // locked, while the contracts grid stays editable.
                lcgUtilityStatusID.EnableControl(false);
                ltgAccountNo.EnableControl(false);
                btnBrowseAccountNo.Enabled = false;
                ltgLocationNo.EnableControl(false);
                btnBrowseLocationNo.Enabled = false;
                lcgServiceID.EnableControl(false);
                grdContracts.EnableControl(true);

                dsUtils = data;

                blnIsActive = true;

                // The rate cell goes through ToString, so it must hold a value that parses as an
                // integer.
                RateID = Convert.ToInt32(data.Tables["ServiceLocation"].Rows[0]["RateID"].ToString());

                CheckRUBSRateType();

                blnFormLoading = false;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(Owner, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Owner, Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UI), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                blnFormLoading = false;
            }
        }

        private void PopulateConservation()
        {
            // Does nothing when no conservation view model exists.
            if (EditUtilityCalculatedConservationsViewModel == null) return;

            // Customer and Location are replaced only when their IDs differ, each by a view model
            // built from a model that carries just the ID.
            if (EditUtilityCalculatedConservationsViewModel.CustomerID != CustomerID)
            {
                EditUtilityCalculatedConservationsViewModel.Customer = new ViewModels.Customers.CustomerViewModel(new NORDABEX.UMS.Shared.Models.Customer { CustomerID = CustomerID });
            }

            if (EditUtilityCalculatedConservationsViewModel.LocationID != LocationID)
            {
                EditUtilityCalculatedConservationsViewModel.Location = new ViewModels.Locations.LocationViewModel(new NORDABEX.UMS.Shared.Models.Location { LocationID = LocationID });
            }

            var serviceLocationId = ServiceLocationID;
            
            // When the rate combo has no selection, or the item is not a DataRowView, a rate whose
            // IDs are all 0 is used instead.
            var currentEditableRawView = lcgRateID.ComboBoxSelectedItem as DataRowView;

            Rate currentRate;

            if (currentEditableRawView != null)
            {
                currentRate = new Rate
                {
                    RateID = currentEditableRawView.GetValue<int>("RateID"),
                    RateType = new RateType
                    {
                        RateTypeID = currentEditableRawView.GetValue<int>("RateTypeID")
                    },
                    Service = new Service
                    {
                        ServiceID = currentEditableRawView.GetValue<int>("ServiceID")
                    }
                };
            }
            else
            {
                currentRate = new Rate
                {
                    RateID = 0,
                    RateType = new RateType
                    {
                        RateTypeID = 0
                    },
                    Service = new Service
                    {
                        ServiceID = 0
                    }
                };
            }

            // The service location view model is rebuilt only if any of the four keys changed. For
            // example, with the same service location and service but the rate moving from 10 to
            // 12, it is rebuilt. Refresh runs in every case.
            if (EditUtilityCalculatedConservationsViewModel.ServiceLocationID != serviceLocationId ||
                EditUtilityCalculatedConservationsViewModel.ServiceID != currentRate.Service.ServiceID ||
                EditUtilityCalculatedConservationsViewModel.RateID != currentRate.RateID ||
                (int)EditUtilityCalculatedConservationsViewModel.RateTypeEnum != currentRate.RateType.RateTypeID)
            {
                var serviceLocation = new ServiceLocation
                {
                    ServiceLocationID = serviceLocationId,
                    Rate = currentRate,
                    Service = currentRate.Service
                };

                EditUtilityCalculatedConservationsViewModel.ServiceLocation = new ViewModels.ServiceLocation.ServiceLocationViewModel(serviceLocation);
            }

            EditUtilityCalculatedConservationsViewModel.Refresh();
        }

        public void CheckService()
        {
            try
            {
                // Acts only when the parent's exact type is ServiceLocationMaintenance; a subclass
                // does not match the GetType comparison.
                if (base.FormParent != null)
                {
                    if (base.FormParent.GetType() == typeof(Location.ServiceLocationMaintenance))
                    {
                        if (FormMode == (int)FWK.UI.FormMode.Add)
                        {
                            // In Add mode with a positive service location, this searches the
                            // service combo's bound list for the row with that ServiceLocationID.
                            // On a match it moves the currency manager to that row and selects its
                            // ServiceID.
                            if (intServiceLocationID > 0)
                            {
                                if (lcgServiceID.ComboBoxItems.Count > 0)
                                {
                                    bool blnFound = false;
                                    CurrencyManager cmgServices = (CurrencyManager)lcgServiceID.NordabexCombo.BindingContext[lcgServiceID.ComboBoxDataSource];
                                    int intRowPos = 0;
                                    // Each list item is cast to DataRowView and its
                                    // ServiceLocationID to int, so the bound source must be a
                                    // DataTable with a non-null int column of that name.
                                    foreach (DataRowView item in cmgServices.List)
                                    {
                                        if (intServiceLocationID == (int)item.Row["ServiceLocationID"])
                                        {
                                            cmgServices.Position = intRowPos;
                                            lcgServiceID.ComboBoxSelectedValue = item.Row["ServiceID"];
                                            blnFound = true;
                                            break;
                                        }

                                        intRowPos += 1;
                                    }

                                    // When no row matches, message 242 is shown and the form falls
                                    // back to choosing a customer. The account field is cleared
                                    // and re-enabled, the multipliers are zeroed and locked, and
                                    // the service, rate, status, date and bill date controls are
                                    // disabled.
                                    if (blnFound == false)
                                    {
                                        MessageBox.Show(Utils.Globalization.GetMessage(242.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                        ltgAccountNo.TextBoxText = "";
                                        intCustomerID = 0;

                                        ltgAccountNo.TextBoxEnabled = true;
                                        btnBrowseAccountNo.Enabled = true;

                                        ltgBaseMultiplier.TextBoxText = "0";
                                        ltgAllowances.TextBoxText = "0";
                                        ltgApartments.TextBoxText = "0";

                                        grpMultipliers.EnableControl(false);

                                        ldpDateServiceOn.DatePickerEnabled = false;
                                        lcgServiceID.ComboBoxEnabled = false;
                                        lcgRateID.ComboBoxEnabled = false;
                                        lcgUtilityStatusID.ComboBoxEnabled = false;
                                        blnExistingCust = true;

                                        lcgBillDateID.EnableControl(false);
                                        lcgPrimeServiceID.EnableControl(false);
                                    }
                                    else
                                    {
                                        // On a match, the service and multiplier fields are
                                        // locked, but the service-on date and the active checkbox
                                        // stay editable.
                                        grpServiceInformation.EnableControl(false);
                                        grpMultipliers.EnableControl(false);
                                        ldpDateServiceOn.DatePickerEnabled = true;
                                        chkIsActive.Enabled = true;
                                        blnExistingCust = true;
                                    }
                                }
                                else
                                {
                                    // An empty service combo gets message 241 and leaves all
                                    // controls as they were.
                                    MessageBox.Show(Utils.Globalization.GetMessage(241.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        else if (FormMode == (int)FWK.UI.FormMode.Edit)
                        {
                            // In Edit mode only the rate combo is locked.
                            lcgRateID.EnableControl(false);
                        }
                    }
                }
                
            }
            catch (FacadeException ex)
            {
                // This method has its own catch blocks, so its errors are reported here and are
                // not passed back to PopulateUtility.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UI), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CheckFeesAndTaxes()
        {
            try
            {
                // Each exemption checkbox is enabled according to the matching NORDABEXInit
                // WillCalc flag, and disabled when that flag is false.
                chkIsExemptDiscount.EnableControl(NORDABEXInit.WillCalcDiscount);
                chkIsExemptInterest.EnableControl(NORDABEXInit.WillCalcInterest);
                chkIsExemptLien.EnableControl(NORDABEXInit.WillCalcLien);
                chkIsExemptPenalty.EnableControl(NORDABEXInit.WillCalcPenalty);
                chkIsExemptShutoff.EnableControl(NORDABEXInit.WillCalcShutOff);
            }
            catch (Exception ex)
            {
                // Only a UI-style message is shown on failure; the remaining checkboxes after the
                // failing one keep their previous state.
                MessageBox.Show(this, Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UI), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
