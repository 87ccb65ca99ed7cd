/*
 * Partial of the company edit form that covers address certification, the country, state and
 * county lookups, payment gateway and relay credential selection, check and payment stub
 * endorsements, and a Communication Options tab that is built at run time. The lookup handlers
 * reload one code table from the service and swap it into the shared dsCompanyInfo data set under
 * a fixed name, then rebind the matching combo and select the new item. PopulateGatewayCombo
 * replaces dsCompanyInfo and binds the gateway and relay combos, and GetGateWayDetails then
 * selects the company's saved values in those combos. GetCheckEndorsementsDetails and
 * GetPaymentStubEndorsementsDetails fill the endorsement tables that the two
 * Populate…EndorsementsCombo methods bind, so each Get method must run before its Populate method.
 * The communication tab is built only in edit mode, from check boxes whose CheckedChanged handlers
 * enable or disable the user e-mail lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models;
using System.Data;
using System.Drawing;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using Nordabex.Providers.Payments.Core;
using Nordabex.Ums.Client.ServiceProvider;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using Newtonsoft.Json;
using NordabexBaseFacadeForm = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
        #region "Methods"

        /// <summary>
        /// Certifies the address.
        /// </summary>
        /// <returns></returns>
        private bool CertifyAddress()
        {
            // Stays false unless the certifier accepts the address, so any exception in the try
            // block also yields false.
            bool returnValue = false;

            // When certification is not possible the method returns true, so a caller treats the
            // address as acceptable and goes on rather than blocking.
            if (!CanCertifyAddress())
            {
                return true;
            }

            try
            {
                // The corrector gets a copy of the CountryState table, so its work cannot change
                // the table that the state combo is bound to.
                SingleAddressCorrection singleAddressCorrection = new SingleAddressCorrection { States = dsCompanyInfo.Tables["CountryState"].Copy(), AddressDesc = "Company" };
                // The state is parsed from the combo's selected value. A missing selection (null)
                // or a non-numeric value throws here, and the catch below turns that into an error
                // message and a false result.
                Address address =
                    new Address
                    {
                        StreetName = ltgCompanyAdrs1.TextBoxText.Trim(),
                        Address2 = ltgCompanyAdrs2.TextBoxText.Trim(),
                        City = ltgCompanyCity.TextBoxText.Trim(),
                        State = new State { StateID = int.Parse(lcgStateID.ComboBoxSelectedValue.ToString()), StateAbv = singleAddressCorrection.GetStateAbv(int.Parse(lcgStateID.ComboBoxSelectedValue.ToString())) },
                        ZIPCode = ltgCompanyZip.TextBoxText
                    };

                // The certifier receives this address object, and the code below reads the
                // corrected fields back from the same object.
                returnValue = singleAddressCorrection.CertifyAddress(address);

                if (returnValue)
                {
                    // The certified values are written both to the first CompanyDetails row and to
                    // the matching controls, so the grid data and the screen stay in step.
                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0].BeginEdit();

                    // Address1 from the certified address is written back, while the request set
                    // StreetName. Both the row and the text box take that value.
                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyAdrs1"] = address.Address1;
                    ltgCompanyAdrs1.TextBoxText = address.Address1;

                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyAdrs2"] = address.Address2;
                    ltgCompanyAdrs2.TextBoxText = address.Address2;

                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyCity"] = address.City;
                    ltgCompanyCity.TextBoxText = address.City;

                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["StateID"] = address.State.StateID;
                    lcgStateID.ComboBoxSelectedValue = address.State.StateID;

                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyZip"] = address.ZIPCode;
                    ltgCompanyZip.TextBoxText = address.ZIPCode;

                    // EndEdit commits the batched field changes. AcceptChanges then marks the row
                    // Unchanged, so the certified values become the row's original values and do
                    // not show up as pending modifications.
                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0].EndEdit();
                    dsCompanyDetails.Tables["CompanyDetails"].Rows[0].AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                // The error is only shown to the user. The method still returns false.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return returnValue;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Handles the Click event of the btnCountryLookUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnCountryLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                // The CountryViewModel built here is not passed to the window. The window uses the
                // EditCountryViewModel created below.
                CountryViewModel viewmodelCountry = new CountryViewModel(new Country());

                // EditCountryViewModel(0) opens the lookup with no country preselected. Both the
                // view model and the window are disposed when the lookup closes.
                using (EditCountryViewModel viewModel = new EditCountryViewModel(0))
                {
                    using (NORDABEX.UMS.Client.Common.Windows.Common.Address.EditCountryWindow editCountryForm = new NORDABEX.UMS.Client.Common.Windows.Common.Address.EditCountryWindow())
                    {
                        editCountryForm.ViewModel = viewModel;
                        // The WPF window is centred on its owner, and OwnerForm ties it to this
                        // WinForms form for the dialog.
                        editCountryForm.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        editCountryForm.OwnerForm = this;

                        bool? dialogResult = editCountryForm.ShowDialog();

                        // ShowDialog returns a nullable bool. Only an explicit true counts as a
                        // confirmed choice; a null or false result leaves the table and combo as
                        // they were.
                        if (dialogResult.HasValue && dialogResult.Value)
                        {
                            // The full country list is reloaded so that a country added or edited
                            // in the dialog shows up. The table is renamed to "Country" so it can
                            // take the old table's place in dsCompanyInfo by name.
                            DataTable dataTableAfter = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(c => c.ListCountries());
                            dataTableAfter.TableName = @"Country";

                            // DataSet table names must be unique, so the old table is removed
                            // before the new one is added. Without this step, Add would throw for
                            // a duplicate name.
                            if (dsCompanyInfo.Tables.Contains("Country"))
                            {
                                dsCompanyInfo.Tables.Remove("Country");
                            }

                            dsCompanyInfo.Tables.Add(dataTableAfter);

                            lcgCountryID.Bind(dataTableAfter, "CountryAbv", "CountryID");

                            // The country chosen in the dialog is selected, so the combo must
                            // already be bound to the fresh table that contains it.
                            lcgCountryID.ComboBoxSelectedValue = viewModel.ActiveCountry.CountryID;
                            NotifyStateChange();
                        }
                        // OwnerForm is cleared before the window is disposed, so the window no
                        // longer refers to this form.
                        editCountryForm.OwnerForm = null;
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnStateLookUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnStateLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditState eState = new EditState())
                {
                    // Convert.ToInt32 turns a null selected value into 0. Any other non-numeric
                    // value throws and is reported by the catch blocks.
                    eState.CountryID = System.Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
                    eState.FormParent = this;
                    eState.FormMode = NordabexBaseFacadeForm.FacadeFormModes.Lookup;

                    if (eState.ShowDialog(this) == DialogResult.OK)
                    {
                        // Every state is reloaded, not just those of the chosen country, and
                        // stored as "CountryState". This is the same table that CertifyAddress
                        // copies for its state abbreviations.
                        DataTable dataTableAfter = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(c => c.ListStates());
                        dataTableAfter.TableName = @"CountryState";

                        if (dsCompanyInfo.Tables.Contains("CountryState"))
                        {
                            dsCompanyInfo.Tables.Remove("CountryState");
                        }

                        dsCompanyInfo.Tables.Add(dataTableAfter);

                        lcgStateID.Bind(dataTableAfter, "StateAbv", "StateID");

                        // The country change handler runs after the rebind and before the new
                        // state is selected. Whatever it does to the state combo therefore happens
                        // before the dialog's StateID is applied.
                        lcgCountryID_ComboBoxSelectedIndexChanged();

                        // The state from the lookup dialog is selected last, so the steps above
                        // cannot overwrite it.
                        lcgStateID.ComboBoxSelectedValue = eState.StateID;
                        NotifyStateChange();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCountyLookUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnCountyLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditCounty eCounty = new EditCounty())
                {
                    eCounty.FormParent = this;
                    eCounty.FormMode = NordabexBaseFacadeForm.FacadeFormModes.Lookup;

                    if (eCounty.ShowDialog(this) == DialogResult.OK)
                    {
                        // Same reload-and-replace pattern as the country and state lookups, keyed
                        // by the "County" table name.
                        DataTable dataTableAfter = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(c => c.ListCounties());
                        dataTableAfter.TableName = @"County";

                        if (dsCompanyInfo.Tables.Contains("County"))
                        {
                            dsCompanyInfo.Tables.Remove("County");
                        }

                        dsCompanyInfo.Tables.Add(dataTableAfter);

                        lcgCountyID.Bind(dataTableAfter, "CountyAbv", "CountyID");

                        lcgCountyID.ComboBoxSelectedValue = eCounty.CountyID;
                        NotifyStateChange();
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkWillAutomateReading control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void chkWillAutomateReading_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableWillAutomateReading();
        }

        /// <summary>
        /// Enables the disable will automate reading.
        /// </summary>
        private void EnableDisableWillAutomateReading()
        {
            // Window days is enabled and mandatory only while automated reading is checked.
            // Unchecking it disables the field and drops the requirement.
            if (chkWillAutomateReading.Checked)
            {
                ltgWindowDays.EnableControl(true);
                ltgWindowDays.IsMandatory = true;
            }
            else
            {
                ltgWindowDays.EnableControl(false);
                ltgWindowDays.IsMandatory = false;
            }
        }


        private void lcgCreditCardGateWay_SelectedIndexChanged()
        {
        }

        private void lcgECheckGateway_SelectedIndexChanged()
        {
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lcgCheckEndorsements control.
        /// </summary>
        private void lcgCheckEndorsements_SelectedIndexChanged()
        {
            try
            {
                checkEndorsementAdded = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lcgPaymentStubEndorsements control.
        /// </summary>
        private void lcgPaymentStubEndorsements_SelectedIndexChanged()
        {
            try
            {
                paymentStubEndorsementAdded = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Other Method

        /// <summary>
        /// Get GateWay details for edit company
        /// </summary>
        private void GetGateWayDetails()
        {
            DataTable dataTable = new DataTable();
            // Copied into a local variable, which the service lambdas below capture.
            int CompanyID = intCompanyID;

            // Fetches the gateways already assigned to this company. They are flattened into a
            // two-column table of gateway ID and gateway type ID.
            ModelCollection<Gateway> gateWay = WcfFactoryController.Invoke<IAdministration, ModelCollection<Gateway>>(a => a.ListCompanyGateways(CompanyID));

            dataTable = new DataTable("GateWay");
            dataTable.Columns.Add("GateWayID", typeof(int));
            dataTable.Columns.Add("GateWayTypeID", typeof(int));

            foreach (Gateway cpmp in gateWay)
            {
                dataTable.Rows.Add(new object[] { cpmp.GatewayID, cpmp.GatewayType.GatewayTypeID });
            }

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow gatewayRow in dataTable.Rows)
                {
                    // Type ID 1 drives the credit card combo and type ID 2 drives the eCheck
                    // combo. Rows with any other type ID select nothing.
                    if ((int)gatewayRow["GateWayTypeID"] == 1)
                    {
                        // Setting SelectedValue only matches an item if PopulateGatewayCombo has
                        // already bound this combo to a table containing that gateway ID.
                        lcgCreditCardGateway.NordabexCombo.SelectedValue = gatewayRow["GateWayID"];
                    }
                    else if ((int)gatewayRow["GateWayTypeID"] == 2)
                    {
                        lcgECheckGateway.NordabexCombo.SelectedValue = gatewayRow["GateWayID"];
                    }
                }
            }

            // Read Relay client credentials
            var relayClientCredentials = WcfFactoryController.Invoke<IAdministration, ModelCollection<RelayClientCredentials>>(a => a.ListCompanyRelayClientCredentials(CompanyID)).FirstOrDefault();
            if (relayClientCredentials != null)
            {
                lcgRelayClientCredentials.NordabexCombo.SelectedValue = relayClientCredentials.RelayClientCredentialsID;
            }
        }

        /// <summary>
        /// Populate Gateway and Relay client credentials Combos
        /// </summary>
        private void PopulateGatewayCombo()
        {
            // dsCompanyInfo is replaced as a whole by this call. Tables that other handlers reload
            // into it, such as Country, CountryState or County, are whatever this data set carries
            // until a lookup swaps them.
            dsCompanyInfo = WcfFactoryController.Invoke<ICompanyUtils, DataSet>(c => c.CompanyPrePopulate());

            dtbGateWay = dsCompanyInfo.Tables["GateWay"];
            // Each combo gets a blank row and SelectedIndex -1, so it starts with no gateway
            // chosen until GetGateWayDetails selects the company's saved value.
            lcgCreditCardGateway.AddBlankRow = true;
            // GWName is shown to the user and GateWayID is the value the combo selects by.
            lcgCreditCardGateway.Bind(dtbGateWay, "GWName", "GateWayID", "MODE");
            lcgCreditCardGateway.ComboBoxSelectedIndex = -1;

            dtbGateWayEcheck = dsCompanyInfo.Tables["GateWayEcheck"];
            lcgECheckGateway.AddBlankRow = true;
            lcgECheckGateway.Bind(dtbGateWayEcheck, "GWName", "GateWayID", "MODE");
            lcgECheckGateway.ComboBoxSelectedIndex = -1;

            // Read all Relay client credentials
            ModelCollection<RelayClientCredentials> allRelayClientCredentials = WcfFactoryController.Invoke<IAdministration, ModelCollection<RelayClientCredentials>>(a => a.ListAllRelayClientCredentials());

            // The credentials are flattened into an ID and UserName table so the combo can show
            // the user name and select by ID.
            DataTable relayCredentialsTable = new DataTable();
            relayCredentialsTable.Columns.Add("RelayClientCredentialsID", typeof(int));
            relayCredentialsTable.Columns.Add("UserName", typeof(string));

            foreach (RelayClientCredentials credentials in allRelayClientCredentials)
            {
                relayCredentialsTable.Rows.Add(new object[] { credentials.RelayClientCredentialsID, credentials.UserName });
            }

            lcgRelayClientCredentials.AddBlankRow = true;
            lcgRelayClientCredentials.Bind(relayCredentialsTable, "UserName", "RelayClientCredentialsID");
            lcgRelayClientCredentials.ComboBoxSelectedIndex = -1;
        }

        /// <summary>
        /// Get Check Endorsements details for edit company
        /// </summary>
        private void GetCheckEndorsementsDetails()
        {
            dtbCheckEndorsements = new DataTable();
            // endtTypeID must be set before the service call, because the lambda reads the field
            // when the call runs.
            endtTypeID = EndtTypeID.Check;

            ModelCollection<EndorsementDefinition> endorsements = WcfFactoryController.Invoke<IAdministration, ModelCollection<EndorsementDefinition>>(a => a.ListEndorsementDefinitions(endtTypeID));
            
            // The table is rebuilt with the ID and name columns that
            // PopulateCheckEndorsementsCombo binds by name. That method therefore needs this one
            // to have run first.
            dtbCheckEndorsements = new DataTable("EndorsementDefinition");
            dtbCheckEndorsements.Columns.Add("EndorsementDefinitionID", typeof(int));
            dtbCheckEndorsements.Columns.Add("EndorsementDefinitionName", typeof(string));

            foreach (EndorsementDefinition endorsement in endorsements)
            {
                dtbCheckEndorsements.Rows.Add(new object[] { endorsement.EndorsementDefinitionID, endorsement.EndorsementDefinitionName });
            }

            if (dtbCheckEndorsements != null && dtbCheckEndorsements.Rows.Count > 0)
            {
                foreach (DataRow DataRow1 in dtbCheckEndorsements.Rows)
                {
                    lcgCheckEndorsements.NordabexCombo.SelectedValue = DataRow1["EndorsementDefinitionID"];
                }
            }
        }

        /// <summary>
        /// Populate Check Endorsements Combo
        /// </summary>
        private void PopulateCheckEndorsementsCombo()
        {
            this.lcgCheckEndorsements.AddBlankRow = true;
            // Binds the table filled by GetCheckEndorsementsDetails, with the blank row allowing
            // "no endorsement".
            this.lcgCheckEndorsements.Bind(this.dtbCheckEndorsements, "EndorsementDefinitionName", "EndorsementDefinitionID");

            CompanyEndorsement companyEndorsement = new CompanyEndorsement();
            companyEndorsement.EndorsementType = new NORDABEX.UMS.Shared.Models.Admin.EndorsementType();
            companyEndorsement.EndorsementDefinition = new EndorsementDefinition();

            // Fetches the company's saved check endorsement. This replaces the placeholder object
            // built just above.
            companyEndorsement = WcfFactoryController.Invoke<IAdministration, CompanyEndorsement>(a=> a.GetCompanyEndorsement(intCompanyID, (int)EndtTypeID.Check));

            // An ID of 0 or less means no endorsement is stored, so the combo is left as bound.
            if (companyEndorsement.EndorsementDefinition.EndorsementDefinitionID > 0)
            {
                this.lcgCheckEndorsements.ComboBoxSelectedValue = companyEndorsement.EndorsementDefinition.EndorsementDefinitionID;
            }

        }

        /// <summary>
        /// Get Payment Stub Endorsements details for edit company
        /// </summary>
        private void GetPaymentStubEndorsementsDetails()
        {
            dtbPaymentStubEndorsements = new DataTable();
            // The shared endtTypeID field is switched to PaymentStub before the service lambda
            // reads it, so this call lists payment stub definitions rather than check ones.
            endtTypeID = EndtTypeID.PaymentStub;

            ModelCollection<EndorsementDefinition> endorsements = WcfFactoryController.Invoke<IAdministration, ModelCollection<EndorsementDefinition>>(a => a.ListEndorsementDefinitions(endtTypeID));

            // Same two-column shape as the check endorsement table, which
            // PopulatePaymentStubEndorsementsCombo binds by column name.
            dtbPaymentStubEndorsements = new DataTable("EndorsementDefinition");
            dtbPaymentStubEndorsements.Columns.Add("EndorsementDefinitionID", typeof(int));
            dtbPaymentStubEndorsements.Columns.Add("EndorsementDefinitionName", typeof(string));

            foreach (EndorsementDefinition endorsement in endorsements)
            {
                dtbPaymentStubEndorsements.Rows.Add(new object[] { endorsement.EndorsementDefinitionID, endorsement.EndorsementDefinitionName });
            }

            if (dtbPaymentStubEndorsements != null && dtbPaymentStubEndorsements.Rows.Count > 0)
            {
                foreach (DataRow DataRow1 in dtbPaymentStubEndorsements.Rows)
                {
                    lcgPaymentStubEndorsements.NordabexCombo.SelectedValue = DataRow1["EndorsementDefinitionID"];
                }
            }
        }

        /// <summary>
        /// Populate Payment Stub Endorsements Combo
        /// </summary>
        private void PopulatePaymentStubEndorsementsCombo()
        {
            this.lcgPaymentStubEndorsements.AddBlankRow = true;
            this.lcgPaymentStubEndorsements.Bind(this.dtbPaymentStubEndorsements, "EndorsementDefinitionName", "EndorsementDefinitionID");

            CompanyEndorsement companyEndorsement = new CompanyEndorsement();
            companyEndorsement.EndorsementType = new NORDABEX.UMS.Shared.Models.Admin.EndorsementType();
            companyEndorsement.EndorsementDefinition = new EndorsementDefinition();

            // Same lookup as for check endorsements, but keyed by the PaymentStub endorsement
            // type.
            companyEndorsement = WcfFactoryController.Invoke<IAdministration, CompanyEndorsement>(a => a.GetCompanyEndorsement(intCompanyID, (int)EndtTypeID.PaymentStub));

            if (companyEndorsement.EndorsementDefinition.EndorsementDefinitionID > 0)
            {
                this.lcgPaymentStubEndorsements.ComboBoxSelectedValue = companyEndorsement.EndorsementDefinition.EndorsementDefinitionID;
            }
        }

        /// <summary>
        /// Method to Display Text in Upper Case.
        /// </summary>
        private void displayTextUpperCase()
        {
            // Upper casing is only switched on here. When the box is unchecked, this method leaves
            // each text box's casing as it already is.
            if (chkIsTextUpperCase.Checked)
            {
                // CharacterCasing.Upper converts characters as they are typed into these name and
                // address boxes.
                ltgCompany.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyAdrs2.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyZip.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyAdrs3.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        #endregion

        #region New Interface for Communication Helper

        private void PopulateCommunicationHelperInterface()
        {
            // The Communication Options tab is created only when the form is in edit mode. In
            // other modes tpgCommunicationOptions is not built by this method.
            if(FormMode==FormModes.Edit)
            {
                tpgCommunicationOptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage();
                tpgCommunicationOptions.Name = "tpgCommunicationOptions";
                tpgCommunicationOptions.Text = "Communication Options";
                tpgCommunicationOptions.Tag = "tpgCommunicationOptions";

                // Each setup call runs before its Add, so the group box it creates exists when it
                // is placed on the tab.
                SetupSystemUserNotification();
                tpgCommunicationOptions.Controls.Add(grpSystemUserNotification);
                SetupCustomerNotification();
                tpgCommunicationOptions.Controls.Add(this.grpCommunicationOptions);

                // The finished page is added to tabEditCompany last, after both groups are on it.
                this.tabEditCompany.Controls.Add(this.tpgCommunicationOptions);
            }
        }

        private void SetupSystemUserNotification()
        {
            // A fresh group box is created on each call and sized to hold the shut-off section in
            // its upper part and the autopay section below it.
            grpSystemUserNotification = new NordabexGroupBox();
            grpSystemUserNotification.Name = "grpSystemUserNotification";
            grpSystemUserNotification.Text = "System User Notification";
            grpSystemUserNotification.Tag = "grpSystemUserNotification";
            grpSystemUserNotification.Size = new Size(564, 330);
            grpSystemUserNotification.Location = new Point(10, 20);

            // The shut-off check box sits at y 20 and the autopay check box at y 170. Each
            // sub-group is added right after its check box.
            SetupShutOffNotification();
            grpSystemUserNotification.Controls.Add(chkIsEmailOnShutOffPayment);
            SetupUserNotificationForShutOffGroupBox();
            grpSystemUserNotification.Controls.Add(grpUserShutOffNotification);

            SetupAutoPaySignUpNotification();
            grpSystemUserNotification.Controls.Add(chkIsEmailOnAutoPaySignUp);
            SetupUserNotificationForAutoPaySignUpGroupBox();
            grpSystemUserNotification.Controls.Add(grpUserAutoPaySignUpNotification);
        }

        private void SetupShutOffNotification()
        {
            chkIsEmailOnShutOffPayment = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            chkIsEmailOnShutOffPayment.AutoSize = true;
            chkIsEmailOnShutOffPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIsEmailOnShutOffPayment.Name = "chkIsEmailOnShutOffPayment";
            chkIsEmailOnShutOffPayment.Tag = "chkIsEmailOnShutOffPayment";
            chkIsEmailOnShutOffPayment.Text = "Notify users when shutoff account becomes current";
            chkIsEmailOnShutOffPayment.Size = new Size(100, 40);
            // Placed at the top of the system user notification group. The autopay check box sits
            // lower in the same group, at y 170.
            chkIsEmailOnShutOffPayment.Location = new Point(10, 20);
            chkIsEmailOnShutOffPayment.UseVisualStyleBackColor = false;
            // The handler keeps lstUserEmailForShutOff enabled only while this box is checked. It
            // fires only when the check state changes, not at creation.
            chkIsEmailOnShutOffPayment.CheckedChanged += new EventHandler(chkIsEmailOnShutOffPayment_CheckChanged);
        }

        private void SetupAutoPaySignUpNotification()
        {
            chkIsEmailOnAutoPaySignUp = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            chkIsEmailOnAutoPaySignUp.AutoSize = true;
            chkIsEmailOnAutoPaySignUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkIsEmailOnAutoPaySignUp.Name = "chkIsEmailOnAutoPaySignUp";
            chkIsEmailOnAutoPaySignUp.Tag = "chkIsEmailOnAutoPaySignUp";
            chkIsEmailOnAutoPaySignUp.Text = "Notify users when an account signs up for autopay";
            chkIsEmailOnAutoPaySignUp.Size = new Size(100, 40);
            chkIsEmailOnAutoPaySignUp.Location = new Point(10, 170);
            chkIsEmailOnAutoPaySignUp.UseVisualStyleBackColor = false;
            // Wires the autopay check box so that lstUserEmailForAutopay follows its checked
            // state.
            chkIsEmailOnAutoPaySignUp.CheckedChanged += new EventHandler(this.chkIsEmailOnAutoPaySignUp_CheckChanged);
        }

        private void chkIsEmailOnShutOffPayment_CheckChanged(object sender, EventArgs e)
        {
            // The list is usable only while shut-off e-mails are turned on.
            lstUserEmailForShutOff.Enabled = chkIsEmailOnShutOffPayment.Checked;
        }

        private void chkIsEmailOnAutoPaySignUp_CheckChanged(object sender, EventArgs e)
        {
            // The list is usable only while autopay sign-up e-mails are turned on.
            lstUserEmailForAutopay.Enabled = chkIsEmailOnAutoPaySignUp.Checked;
        }

        #endregion

    }
}
