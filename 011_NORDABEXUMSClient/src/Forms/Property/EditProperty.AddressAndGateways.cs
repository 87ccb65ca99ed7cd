/*
 * Supports the address, lookup, billing and gateway parts of the property edit form. Address
 * certification reads the street, city, state and ZIP controls into an address model and passes it
 * to a correction service. When the service returns true, the corrected values are written back to
 * row 0 of the form's "Property" table and to the matching controls. The country and state buttons
 * open an add dialog; on success they reload the lookup data from the server, rebind the combo,
 * select the new item, store its ID in the same Property row and call NotifyStateChange. Gateway,
 * endorsement and interface methods fetch server data and preselect saved values in their combos,
 * and the communication options tab is built in code only in edit mode before a save.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controllers.Communities;
using NORDABEX.UMS.Client.Common.Forms;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Skins;
using ContextMenu = System.Windows.Forms.ContextMenu;
using MenuItem = System.Windows.Forms.MenuItem;
using Point = System.Drawing.Point;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.ViewModels.Common.Information;

namespace NORDABEX.UMS.Client.Forms.Property
{
	public partial class EditProperty : NordabexBaseEditForm
	{
		#region Controller
		/// <summary>
		/// Returns the flag from the correction service and copies corrected fields back when it is
		/// true. Any exception is shown in a message box, and the method returns whatever the flag
		/// held at that point, so a failure before the certification call returns false.
		/// </summary>
		bool CertifyAddress()
		{
			var FoundInvalid = false;
			// The Tables indexer returns the form's own Property table rather than a duplicate, so
			// the writes below change the data bound to the form.
			var dtbCopy = ((DataSet)DataSource).Tables["Property"];

			try
			{
				// Copy() gives the correction object its own table, so nothing it does to States
				// changes the form's CountryState lookup.
				var Certification = new SingleAddressCorrection { States = dsPropertyAddressInfo.Tables["CountryState"].Copy() };
				Certification.AddressDesc = "Community";

				// Address1 takes the street name and Address2 takes txtAddress1, and the
				// write-back below maps them the same way. The state combo must hold an integer
				// state ID, or int.Parse throws and the catch reports the error.
				var Address = new NORDABEX.UMS.Shared.Models.Address
				{
					Address1 = ltgStreetName.TextBoxText.Trim(),
					Address2 = txtAddress1.Text.Trim(),
					City = ltgCity.TextBoxText.Trim(),
					State = new NORDABEX.UMS.Shared.Models.State()
					{
						StateID = int.Parse(lcgStateID.ComboBoxSelectedValue.ToString()),
						StateAbv = Certification.GetStateAbv(int.Parse(lcgStateID.ComboBoxSelectedValue.ToString()))
					},
					ZIPCode = ltgZip.TextBoxText.Trim()
				};

				// The write-back reads the fields of this same Address object, so any corrections
				// the call makes to it are the values that get stored.
				FoundInvalid = Certification.CertifyAddress(Address);

				if (FoundInvalid)
				{
					// BeginEdit and EndEdit group the five column changes into one edit of the
					// row. AcceptChanges then marks the row as unchanged, so the corrected values
					// become the row's current original values rather than pending changes.
					dtbCopy.Rows[0].BeginEdit();

					// Each column is set together with its control so the data row and the screen
					// show the same corrected address.
					dtbCopy.Rows[0]["StreetName"] = Address.Address1;
					ltgStreetName.TextBoxText = Address.Address1;

					dtbCopy.Rows[0]["Address1"] = Address.Address2;
					txtAddress1.Text = Address.Address2;

					dtbCopy.Rows[0]["City"] = Address.City;
					ltgCity.TextBoxText = Address.City;

					dtbCopy.Rows[0]["StateID"] = Address.State.StateID;
					lcgStateID.ComboBoxSelectedValue = Address.State.StateID;

					dtbCopy.Rows[0]["Zip"] = Address.ZIPCode;
					ltgZip.TextBoxText = Address.ZIPCode;

					dtbCopy.Rows[0].EndEdit();
					dtbCopy.Rows[0].AcceptChanges();
				}
			}
			catch (Exception objErr)
			{
				MessageBox.Show(this, CustomMessage.Get(objErr), Text,
									   MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return FoundInvalid;
		}

		/// <summary>
		/// To populate the interface list in combo box
		/// </summary>
		private void PopulateInterfaceList()
		{
			// Binds the provider list with a leading blank row. It then keeps the property's saved
			// interface data in dtbPropertyInterfaceData, which
			// lcgInterface_ComboBoxSelectedIndexChanged compares against later.
			DataTable dtbInterface = null;
			dtbInterface = RemoteObjects.Invoke<SDK.Common.ExternalInterfaces.DataExchange.IDataExchangeService, DataTable>(objDataExchangeService => objDataExchangeService.GetDataExchangeProviders(0, null));
			dtbInterface.TableName = "tblExportType";
			lcgInterface.NordabexCombo.AddBlankRow = true;
			lcgInterface.NordabexCombo.Bind(dtbInterface, "ExportType", "ExportTypeID");
			dtbPropertyInterfaceData = RemoteObjects.Invoke<SDK.Common.ExternalInterfaces.DataExchange.IPropertyManagement, DataTable>(objPropertyManagement => objPropertyManagement.GetPropertyInterfaceData(intPropertyID));
			// A DBNull ExportTypeID turns into an empty string, so a null column falls through to
			// the else branch just like a missing row.
			if (dtbPropertyInterfaceData.Rows.Count >= 1 && dtbPropertyInterfaceData.Rows[0]["ExportTypeID"].ToString() != string.Empty)
				lcgInterface.NordabexCombo.SelectedValue = int.Parse(dtbPropertyInterfaceData.Rows[0]["ExportTypeID"].ToString());
			else
			{
				// An index of -1 leaves the combo with nothing selected.
				lcgInterface.NordabexCombo.SelectedIndex = -1;
			}

		}
		#endregion

		#region Country
		private void btnCountryLookUp_Click(object sender, EventArgs e)
		{
			try
			{
				new CountryViewModel(new NORDABEX.UMS.Shared.Models.Country());
				// Both the view model and the window are disposed at the end of the using block,
				// whatever the dialog result.
				using (var viewModel = new EditCountryViewModel(0))
				using (var objEditCountry = new EditCountryWindow())
				{
					objEditCountry.ViewModel = viewModel;
					objEditCountry.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
					objEditCountry.OwnerForm = this;
					bool? result = objEditCountry.ShowDialog();
					// ShowDialog returns a nullable bool, and only an explicit true counts as a
					// saved country.
					if (result != null && result == true)
					{
						DataTable dtbCountries = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCountries());
						dtbCountries.TableName = "Country";

						// A DataSet cannot hold two tables with the same name, so the old Country
						// table is removed before the freshly fetched one is added.
						if (dsPropertyAddressInfo.Tables.Contains("Country"))
							dsPropertyAddressInfo.Tables.Remove("Country");

						dsPropertyAddressInfo.Tables.Add(dtbCountries);
						lcgCountryID.Bind(dtbCountries, "CountryAbv", "CountryID", "CountryName");
						// The new country is selected in the combo and also stored in the Property
						// row, so the data and the screen agree before NotifyStateChange runs.
						lcgCountryID.ComboBoxSelectedValue = viewModel.ActiveCountry.CountryID;
						((DataSet)DataSource).Tables["Property"].Rows[0]["CountryID"] = viewModel.ActiveCountry.CountryID;
						NotifyStateChange();
					}
					objEditCountry.OwnerForm = null;
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				// Facade exceptions show their own message, and every other exception is formatted
				// through CustomMessage.Get.
				MessageBox.Show(this, ex.Message, Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception objErr)
			{
				MessageBox.Show(this, CustomMessage.Get(objErr), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region State
		/// <summary>
		/// btnStateLkUp_Click event: Launching the EditState window for creating new State
		/// </summary>
		private void btnStateLkUp_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the state editor in add mode for the selected country. Convert.ToInt32
				// turns a null selection into 0.
				using (CodeLibrary.EditState objEditState = new CodeLibrary.EditState
				{
					CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue)
				})
				{
					objEditState.FormParent = this;
					objEditState.FormMode = NordabexBaseForm.EditFormMode.Add;
					if (objEditState.ShowDialog(this) == DialogResult.OK)
					{
						// The address lookup data set is replaced as a whole with a fresh server
						// copy, so the new state is included. The country handler and the state
						// rebind then run against that reloaded data.
						dsPropertyAddressInfo.Tables.Clear();
						dsPropertyAddressInfo = RemoteObjects.Invoke<IPropertyUtils, DataSet>(objPropertyUtils => objPropertyUtils.PrePopulateProperty(NORDABEXInit.CompanyID));
						lcgCountryID_ComboBoxSelectedIndexChanged();
						lcgStateID.Bind(dsPropertyAddressInfo.Tables["CountryState"], "StateAbv", "StateID", "StateName");
						// The combo is bound on the line above before this selection, so the new
						// StateID is already in its list when it is chosen.
						lcgStateID.ComboBoxSelectedValue = objEditState.StateID;
						((DataSet)DataSource).Tables["Property"].Rows[0]["StateID"] = objEditState.StateID;
						NotifyStateChange();
					}
				}
			}
			catch (ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, Text,
				   MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception objErr)
			{
				MessageBox.Show(this, CustomMessage.Get(objErr), Text,
				   MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		// Opens the billing information entry for the property
		private void btnBillingInfo_Click(object sender, EventArgs e)
		{
			// The grid is reloaded only when the billing dialog closes with OK.
			using (PropertyBillInformation frmPropertyBillInformation = new PropertyBillInformation())
			{
				frmPropertyBillInformation.PropertyID = intPropertyID;
				frmPropertyBillInformation.PropertyName = strPropertyName;
				if (frmPropertyBillInformation.ShowDialog(this) == DialogResult.OK)
				{
					PopulateGrid();
				}
			}
		}

		private void AssociateVariances(object sender, EventArgs e)
		{
			// Passes the property ID and this form as owner to the controller.
			CommunityVarianceController.Show(intPropertyID, this);
		}

		/// <summary>
		/// Saves the image into a memory stream in the requested format. ToArray returns the bytes
		/// as an array that stays usable after the stream is disposed.
		/// </summary>
		private byte[] ConvertImageToByteArray(System.Drawing.Image imageToConvert, System.Drawing.Imaging.ImageFormat formatOfImage)
		{
			byte[] Ret;
			try
			{
				using (MemoryStream ms = new MemoryStream())
				{
					imageToConvert.Save(ms, formatOfImage);
					Ret = ms.ToArray();
				}
			}
			catch (Exception ex) { throw ex; }
			return Ret;
		}

		private System.Drawing.Image ConvertByteArrayToImage(byte[] byteToConvert)
		{
			System.Drawing.Image Ret = null;
			try
			{
				// The stream stays open because the image reads from it for as long as it is used.
				MemoryStream ms = new MemoryStream();
				{
					// A null array skips decoding and returns null.
					if (byteToConvert != null)
					{
						ms.Write(byteToConvert, 0, byteToConvert.Length);
						// The second argument asks GDI+ to apply any colour management data
						// embedded in the image.
						Ret = System.Drawing.Image.FromStream(ms, true);
					}
				}
			}
			catch (Exception ex) { throw ex; }
			return Ret;
		}



		#region Billing Tab


		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// This handler only ever turns the button off, when no export type is selected;
				// otherwise it leaves the button as it was.
				if (lcgExportTypeID.NordabexCombo.SelectedIndex == -1)
				{
					btnSave.Enabled = false;
				}
			}
			catch (Exception objErr)
			{
				MessageBox.Show(this, CustomMessage.Get(objErr), Text,
									   MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		private void lcgCreditCardGateWay_SelectedIndexChanged()
		{

		}

		private void lcgECheckGateway_SelectedIndexChanged()
		{

		}

		/// <summary>
		/// Check endorsement combo's value changed event
		/// </summary>
		private void lcgCheckEndorsements_SelectedIndexChanged()
		{
			try
			{
				// Setting the field to 1 marks that the check endorsement selection has changed.
				checkEndorsementAdded = 1;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text,
											MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		//RSP-3908 -- Start -- Mailed Bills with Payment Stub Recognition

		/// <summary>
		/// RSP-3908 - Mailed Bills with Payment Stub Recognition
		/// to get call while change in lcgPaymentStubEndorsements combobox
		/// </summary>
		private void lcgPaymentStubEndorsements_SelectedIndexChanged()
		{
			try
			{
				// Setting the field to 1 marks that the payment stub endorsement selection has
				// changed.
				paymentStubEndorsementAdded = 1;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text,
											MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		//RSP-3908 -- End -- Mailed Bills with Payment Stub Recognition

		private void lcgInterface_ComboBoxSelectedIndexChanged()
		{

			// The selected value is unboxed as a nullable int, so null or -1 both count as no
			// interface and turn off setup and export. Once the selection differs from the saved
			// ExportTypeID (compared as strings), setup and export are turned off too. For
			// example, with 3 saved and 5 picked, "5" does not equal "3". When there is no saved
			// row, or the pick matches the saved value, save is enabled instead.
			if (((int?)lcgInterface.ComboBoxSelectedValue ?? -1) != -1)
			{
				if (dtbPropertyInterfaceData.Rows.Count > 0)
				{
					if ((lcgInterface.ComboBoxSelectedValue).ToString() != (dtbPropertyInterfaceData.Rows[0]["ExportTypeID"] ?? string.Empty).ToString())
					{
						btnSetupInterface.Enabled = false;
						btnExportTransactions.Enabled = false;
					}
					else
					{
						btnSave.Enabled = true;
					}
				}
				else
				{
					btnSave.Enabled = true;
				}
			}
			else
			{
				btnSetupInterface.Enabled = false;
				btnExportTransactions.Enabled = false;
			}

		}

		private void GetGateWayDetails()
		{
			DataTable dtbGateWay = new DataTable();
			int PropertyID = this.intPropertyID;
			// Fetches the gateways assigned to this property and flattens them into a two-column
			// table of gateway ID and gateway type ID.
			var objGateWay = RemoteObjects.Invoke<IAdministration, Shared.Models.ModelCollection<Shared.Models.Gateway>>(objAdmin => objAdmin.ListPropertyGateways(PropertyID));

			dtbGateWay = new DataTable("GateWay");
			dtbGateWay.Columns.Add("GateWayID", typeof(int));
			dtbGateWay.Columns.Add("GateWayTypeID", typeof(int));

			foreach (var Gateway in objGateWay)
			{
				dtbGateWay.Rows.Add(Gateway.GatewayID, Gateway.GatewayType.GatewayTypeID);
			}
			if (dtbGateWay != null && dtbGateWay.Rows.Count > 0)
			{
				// Type 1 fills the credit card combo and type 2 the eCheck combo, and any other
				// type is ignored. If two gateways share a type, the later row's ID is the one
				// left selected.
				foreach (DataRow dr in dtbGateWay.Rows)
				{
					if ((int)dr["GateWayTypeID"] == 1)
					{
						lcgCreditCardGateway.NordabexCombo.SelectedValue = dr["GateWayID"];
					}
					else if ((int)dr["GateWayTypeID"] == 2)
					{
						lcgECheckGateway.NordabexCombo.SelectedValue = dr["GateWayID"];
					}
				}
			}


			// RelayClient Credentials retrieval and assignment does not guarantee null values, since no selections will
			// return a null value for EndorsementDefinitionID, so eliminate the collection and select first of list instead.
			var TempRelayClientCredentials = RemoteObjects.Invoke<IAdministration, Shared.Models.Payments.RelayServer.RelayClientCredentials>(objAdmin => objAdmin.ListPropertyRelayClientCredentials(PropertyID).FirstOrDefault());
			// The pattern test is a null check; with no credentials, the combo keeps its current
			// selection.
			if(TempRelayClientCredentials is object)
				lcgRelayClientCredentials.NordabexCombo.SelectedValue = TempRelayClientCredentials.RelayClientCredentialsID;

		}

		/// <summary>
		/// To get the Endorsements details of CheckEndorsements.
		/// </summary>
		private void GetCheckEndorsementsDetails()
		{
			// Fills the dtbCheckEndorsements field that PopulateCheckEndorsementsCombo binds, so
			// this method must run before that one.
			dtbCheckEndorsements = new DataTable();
			endtTypeID = Shared.Models.EndtTypeID.CheckEndorsements;
			var objCheckEndorsements = RemoteObjects.Invoke<IAdministration, Shared.Models.ModelCollection<Shared.Models.EndorsementDefinition>>(objAdmin => objAdmin.ListEndorsementDefinitions(endtTypeID));
			dtbCheckEndorsements = new DataTable("EndorsementDefinition");
			dtbCheckEndorsements.Columns.Add("EndorsementDefinitionID", typeof(int));
			dtbCheckEndorsements.Columns.Add("EndorsementDefinitionName", typeof(string));

			foreach (var EndorsementDefinition in objCheckEndorsements)
			{
				dtbCheckEndorsements.Rows.Add(EndorsementDefinition.EndorsementDefinitionID, EndorsementDefinition.EndorsementDefinitionName);
			}
			if (dtbCheckEndorsements != null && dtbCheckEndorsements.Rows.Count > 0)
			{
				// Each row's ID is assigned in turn, so the last definition's ID is the one left
				// as the selected value.
				foreach (DataRow dr in dtbCheckEndorsements.Rows)
				{
					lcgCheckEndorsements.NordabexCombo.SelectedValue = dr["EndorsementDefinitionID"];
				}
			}
		}

		/// <summary>
		/// To populate the CheckEndorsements Combo for drop down selection
		/// </summary>
		private void PopulateCheckEndorsementsCombo()
		{
			// Binds the definitions with a blank row, then selects the endorsement saved for this
			// property. The returned object must carry an EndorsementDefinition, because its ID is
			// read directly.
			lcgCheckEndorsements.AddBlankRow = true;
			lcgCheckEndorsements.Bind(dtbCheckEndorsements, "EndorsementDefinitionName", "EndorsementDefinitionID");
			var objCheckEndorsements = new Shared.Models.CommunityEndorsement();
			objCheckEndorsements.EndorsementType = new Shared.Models.Admin.EndorsementType();
			objCheckEndorsements.EndorsementDefinition = new Shared.Models.EndorsementDefinition();
			objCheckEndorsements = RemoteObjects.Invoke<IAdministration, Shared.Models.CommunityEndorsement>(objAdmin => objAdmin.GetCommunityEndorsement(intPropertyID, (int)Shared.Models.EndtTypeID.CheckEndorsements));
			// An ID of 0 or less means nothing is saved, and the combo keeps its blank selection.
			if (objCheckEndorsements.EndorsementDefinition.EndorsementDefinitionID > 0)
			{
				lcgCheckEndorsements.ComboBoxSelectedValue = objCheckEndorsements.EndorsementDefinition.EndorsementDefinitionID;
			}
		}



		/// <summary>
		/// Sets up a tab for community communication options, such as for SMS.
		/// </summary>
		private void PopulateCommunicationHelperInterface()
		{
			// The tab is built only when editing and before a save, so it is not added a second
			// time after a save.
			if ((FormMode == NordabexBaseForm.EditFormMode.Edit))
			{
				if (!IsSaveClicked)
				{
					tpgCommunicationOptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage();
					tpgCommunicationOptions.Name = "tpgCommunicationOptions";
					tpgCommunicationOptions.Text = "Communication Options";
					tpgCommunicationOptions.Tag = "tpgCommunicationOptions";
					// Each group box is created by its setup method before it is added, so the
					// setup call must come first.
					SetupSystemUserNotification();
					tpgCommunicationOptions.Controls.Add(grpSystemUserNotification);
					SetupMessageTemplate();
					tpgCommunicationOptions.Controls.Add(grpCommunicationOptions);
					tabProperty.Controls.Add(tpgCommunicationOptions);
				}
			}
		}

		/// <summary>
		/// Builds the outer notification group with two sections, shut-off and auto pay, each made
		/// of a checkbox followed by its user list.
		/// </summary>
		private void SetupSystemUserNotification()
		{
			grpSystemUserNotification = new NordabexGroupBox();
			grpSystemUserNotification.Name = "grpSystemUserNotification";
			grpSystemUserNotification.Text = "System User Notification";
			grpSystemUserNotification.Tag = "grpSystemUserNotification";
			grpSystemUserNotification.Size = new System.Drawing.Size(564, 330);
			grpSystemUserNotification.Location = new System.Drawing.Point(10, 20);

			// Each checkbox is created before its list's group box, because that setup reads the
			// checkbox's Checked value to enable the list.
			SetupShutOffNotification();
			grpSystemUserNotification.Controls.Add(chkIsEmailOnShutOffPayment);
			SetupUserNotificationForShutOffGroupBox();
			grpSystemUserNotification.Controls.Add(grpUserShutOffNotification);

			SetupAutoPayNotification();
			grpSystemUserNotification.Controls.Add(chkIsEmailOnAutoPaySignUp);
			SetupUserNotificationForAutoPaySignUpGroupBox();
			grpSystemUserNotification.Controls.Add(grpUserAutoPaySignUpNotification);

		}

		private void SetupShutOffNotification()
		{

			chkIsEmailOnShutOffPayment = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
			chkIsEmailOnShutOffPayment.AutoSize = true;
			chkIsEmailOnShutOffPayment.FlatStyle = FlatStyle.System;
			chkIsEmailOnShutOffPayment.Name = "chkIsEmailOnShutOffPayment";
			chkIsEmailOnShutOffPayment.Tag = "chkIsEmailOnShutOffPayment";
			chkIsEmailOnShutOffPayment.Text = "Notify users when shutoff account becomes current";
			chkIsEmailOnShutOffPayment.Size = new System.Drawing.Size(200, 40);
			chkIsEmailOnShutOffPayment.Location = new System.Drawing.Point(10, 20);
			chkIsEmailOnShutOffPayment.UseVisualStyleBackColor = false;
			// Unboxing a DBNull in this column would throw, so row 0 must hold a boolean. The
			// handler is attached after the initial value is set, so that assignment does not run
			// it before lstUserEmailForShutOff exists.
			chkIsEmailOnShutOffPayment.Checked = (bool)DtbProperty.Rows[0]["WillEmailOnShutOffPayment"];
			chkIsEmailOnShutOffPayment.CheckedChanged += new System.EventHandler(chkIsEmailOnShutOffPayment_CheckChanged);
		}

		private void SetupAutoPayNotification()
		{
			chkIsEmailOnAutoPaySignUp = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
			chkIsEmailOnAutoPaySignUp.AutoSize = true;
			chkIsEmailOnAutoPaySignUp.FlatStyle = FlatStyle.System;
			chkIsEmailOnAutoPaySignUp.Name = "chkIsEmailOnShutOffPayment";
			chkIsEmailOnAutoPaySignUp.Tag = "chkIsEmailOnShutOffPayment";
			chkIsEmailOnAutoPaySignUp.Text = "Notify users when an account signs up for auto pay";
			chkIsEmailOnAutoPaySignUp.Size = new System.Drawing.Size(200, 40);
			chkIsEmailOnAutoPaySignUp.Location = new System.Drawing.Point(10, 170);
			chkIsEmailOnAutoPaySignUp.UseVisualStyleBackColor = false;
			// Same pattern as the shut-off checkbox, reading WillEmailOnAutoPaySignUp from row 0
			// before the handler is attached.
			chkIsEmailOnAutoPaySignUp.Checked = (bool)DtbProperty.Rows[0]["WillEmailOnAutoPaySignUp"];
			chkIsEmailOnAutoPaySignUp.CheckedChanged += new System.EventHandler(chkIsEmailOnAutoPaySignUp_CheckChanged);
		}

		private void chkIsEmailOnShutOffPayment_CheckChanged(object sender, System.EventArgs e)
		{
			// The user list is enabled only while the shut-off checkbox is ticked.
			lstUserEmailForShutOff.Enabled = chkIsEmailOnShutOffPayment.Checked;
		}

		private void chkIsEmailOnAutoPaySignUp_CheckChanged(object sender, System.EventArgs e)
		{
			// The user list is enabled only while the auto pay checkbox is ticked.
			lstUserEmailForAutopay.Enabled = chkIsEmailOnAutoPaySignUp.Checked;
		}

		private void SetupUserNotificationForShutOffGroupBox()
		{
			grpUserShutOffNotification = new NordabexGroupBox();
			grpUserShutOffNotification.Name = "grpUserShutOffNotification";
			grpUserShutOffNotification.Tag = "grpUserShutOffNotification";
			grpUserShutOffNotification.Text = "Users to notify:";
			grpUserShutOffNotification.Location = new System.Drawing.Point(10, 40);
			grpUserShutOffNotification.Size = new System.Drawing.Size(540, 120);

			// The list shows each user's UserID, uses UserIDNo as the value, and is checked by a
			// single click. Its enabled state starts from the shut-off checkbox, which must
			// already exist.
			lstUserEmailForShutOff = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox();
			lstUserEmailForShutOff.CheckMember = null;
			lstUserEmailForShutOff.CheckOnClick = true;
			lstUserEmailForShutOff.Name = "lstUserEmailForShutOff";
			lstUserEmailForShutOff.Location = new System.Drawing.Point(10, 20);
			lstUserEmailForShutOff.Size = new System.Drawing.Size(520, 100);
			lstUserEmailForShutOff.DataSource = GetUsersFromServer();
			lstUserEmailForShutOff.DisplayMember = "UserID";
			lstUserEmailForShutOff.ValueMember = "UserIDNo";
			lstUserEmailForShutOff.Enabled = chkIsEmailOnShutOffPayment.Checked;
			grpUserShutOffNotification.Controls.Add(lstUserEmailForShutOff);
		}

		private void SetupUserNotificationForAutoPaySignUpGroupBox()
		{
			grpUserAutoPaySignUpNotification = new NordabexGroupBox();
			grpUserAutoPaySignUpNotification.Name = "grpUserAutoPaySignUpNotification";
			grpUserAutoPaySignUpNotification.Tag = "grpUserAutoPaySignUpNotification";
			grpUserAutoPaySignUpNotification.Text = "Users to notify:";
			grpUserAutoPaySignUpNotification.Location = new System.Drawing.Point(10, 190);
			grpUserAutoPaySignUpNotification.Size = new System.Drawing.Size(540, 120);

			// Same layout as the shut-off list, placed at y 190 below the auto pay checkbox. Its
			// enabled state starts from chkIsEmailOnAutoPaySignUp.
			lstUserEmailForAutopay = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox();
			lstUserEmailForAutopay.CheckMember = null;
			lstUserEmailForAutopay.CheckOnClick = true;
			lstUserEmailForAutopay.Name = "lstUserEmailForAutopay";
			lstUserEmailForAutopay.Location = new System.Drawing.Point(10, 20);
			lstUserEmailForAutopay.Size = new System.Drawing.Size(520, 100);
			lstUserEmailForAutopay.DataSource = GetUsersFromServer();
			lstUserEmailForAutopay.DisplayMember = "UserID";
			lstUserEmailForAutopay.ValueMember = "UserIDNo";
			lstUserEmailForAutopay.Enabled = chkIsEmailOnAutoPaySignUp.Checked;
			grpUserAutoPaySignUpNotification.Controls.Add(lstUserEmailForAutopay);

		}

	}
}
