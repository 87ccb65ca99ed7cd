/*
 * Backs the contract-rate edit form: the Load handler fills the lookup combos from the server,
 * then either starts a blank new rate, clones an existing one, or fetches the rate being edited
 * into the shared entity objects and the controls. On OK the control values are copied back into
 * objRate and objRateContract, fee and tax rows are rebuilt from the combos, and all four entities
 * go to the server as XML for create or edit. The fee and tax arrays filled at load are what
 * GetRateSLIP and GetRateTax reuse at save, so a loaded row keeps its ID and version. The two GL
 * buttons open a code editor and rebind the GL combos afterwards.
 */
using System.Collections;
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	using Common = NORDABEX.UMS.Client.Common;
	public partial class EditContractRate
	{

		#region "Events - Form"
		/// <summary>
		/// Wired to Load in the designer. The first try block only reports errors and lets loading
		/// go on, so the entity setup below still runs when captions or combos fail.
		/// </summary>
		private void SetupFlatRate_Load(object sender, EventArgs e)
		{
			System.Data.DataTable dbSurCharge = null;

			try {
				Client.Utils.Globalization.GetCaptions(this);
				// PopulateCombos is inherited and takes the company ID as a string.
				PopulateCombos(CompanyID.ToString());
				lcgSurchargeID.EnableControl(false);
			} catch (UMS.ExceptionManager.FacadeException eFcdExp) {
				System.Windows.Forms.MessageBox.Show(this, eFcdExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} catch (Exception eGenExp) {
				MessageBox.Show(this, CustomMessage.Get(eGenExp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// objRate comes from the base form; its FormMode (1 new, 2 edit) picks the branch
			// below and is copied onto every child entity and form-side object.
			objRate = (UMS.ELDATO.Rates.NordabexRate)base.ELDATOProperty;
			objRateContract = new UMS.ELDATO.Rates.RateContract();
			objRateSLIP = new UMS.ELDATO.Rates.RateSLIP();
			objRateTax = new UMS.ELDATO.Rates.RateTax();

			objFormNordabexRate = new Client.ELDATO.Rates.FormNordabexRate();
			objFormRateContract = new Client.ELDATO.Rates.FormRateContract();

			objRateContract.FormMode = objRate.FormMode;
			objRateSLIP.FormMode = objRate.FormMode;
			objRateTax.FormMode = objRate.FormMode;

			// The form-side mapping objects take FormMode as a string, not as the number.
			objFormNordabexRate.FormMode = objRate.FormMode.ToString();
			objFormRateContract.FormMode = objRate.FormMode.ToString();

			try {
				// Get Rate Base Detail from Remoting Service
				System.Data.DataSet dsRateBase = Client.Utils.RemoteObjects.Invoke<IRatesUtils, System.Data.DataSet>((objRatesUtils) => { 
					return objRatesUtils.PrepopulateContractRate(CompanyID);
				});
				 
				// Get the latest data from each table
				System.Data.DataTable dbTable = dsRateBase.Tables["MultipleFixedCode"];
				// AddBlankRow is set before Bind so the blank choice is part of the binding. The
				// combo is bound to a copy of the table, not to the table held by the DataSet.
				this.lcgBaseGLCodeID.AddBlankRow = true;
				this.lcgBaseGLCodeID.Bind(dbTable.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");

				// Get the latest data from each table
				dbTable = dsRateBase.Tables["ConsumptionCode"];
				this.lcgInterestGLCodeID.AddBlankRow = true;
				this.lcgInterestGLCodeID.Bind(dbTable.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");

				// Display and value members are set before DataSource so the binding uses these
				// columns as soon as the source arrives.
				this.lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
				this.lcgBillDateID.ComboBoxValueMember = "BillDateID";
				this.lcgBillDateID.ComboBoxDataSource = dsRateBase.Tables["BillDate"];

				this.lcgPrimeServiceID.ComboBoxDisplayMember = "Service";
				this.lcgPrimeServiceID.ComboBoxValueMember = "ServiceID";
				this.lcgPrimeServiceID.ComboBoxDataSource = dsRateBase.Tables["PrimaryService"];

			} catch (UMS.ExceptionManager.FacadeException eFcdExp) {
				MessageBox.Show(this, eFcdExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} catch (Exception eGenExp) {
				MessageBox.Show(this, CustomMessage.Get(eGenExp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Get Surcharge Fee
			dbSurCharge = Client.Utils.RemoteObjects.Invoke<IRatesUtils, System.Data.DataTable>((objRateUtils) => {
				// All three arguments are zero here, because no service or bill period has been
				// chosen yet. The service and bill-period handlers fetch the surcharges again with
				// real values.
				return objRateUtils.PrepopulateSurchargeRate2(0, 0, 0);
			});
			PopulateSurCharge(dbSurCharge);

			// A new rate with CloneRateID above zero is filled from that other rate and returns
			// early, so none of the defaults set further down are applied to a clone.
			if (objRate.FormMode == 1) {
				// New 
				if (objRate.CloneRateID > 0) {
					// Call Fetch Function again passing the Rate ID indicating what to clone
					System.Data.DataSet dsFetch = Client.Utils.RemoteObjects.Invoke<IRates, System.Data.DataSet>((objRates) => {
						return objRates.FetchContractRate(objRate.CloneRateID);
					});
					 
					// Clear core User code Primary Keys and other relevant data
					CloneRateHelper.ClearCoreIDs(dsFetch);

					Client.Common.Formatter objFmt = new Client.Common.Formatter();
					// Each table is first copied into its entities and form-side object, and only
					// then pushed onto the controls, so the form shows what the entities now hold.
					objFmt.CloneDatasetToEntity(dsFetch.Tables["tblRateDetail"], objFormNordabexRate, objRate);
					objFmt.CloneDatasetToEntity(dsFetch.Tables["tblRateContract"], objFormRateContract, objRateContract);
					objFmt.PopulateForm(objFormNordabexRate, this);
					objFmt.PopulateForm(objFormRateContract, this);

					// These fill objRateFeeArr and objRateTaxArr. At save, GetRateSLIP and
					// GetRateTax look in them before they create new rows.
					PopulateFees(dsFetch.Tables["tblRateSLIP"]);
					PopulateTaxes(dsFetch.Tables["tblRateTax"]);

					lcgServiceID.TabStop = false;
					ltgRateCode.TabStop = false;
					return;
				}
				// A blank new rate starts with no selection (-1) in every lookup combo, except
				// rate type and bill period, which get fixed defaults.
				lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
				lcgInterestGLCodeID.ComboBoxSelectedIndex = -1;

				lcgServiceID.ComboBoxSelectedIndex = -1;
				lcgRateTypeID.ComboBoxSelectedValue = "9";
				lcgBillPeriodID.ComboBoxSelectedIndex = 2;
				lcgDiscountID.ComboBoxSelectedIndex = -1;
				lcgPenaltyCode.ComboBoxSelectedIndex = -1;
				lcgInterestCode.ComboBoxSelectedIndex = -1;
				lcgLienCode.ComboBoxSelectedIndex = -1;
				lcgShutoffCode.ComboBoxSelectedIndex = -1;
				lcgSurchargeID.ComboBoxSelectedIndex = -1;

				lcgCity.ComboBoxSelectedIndex = -1;
				lcgState.ComboBoxSelectedIndex = -1;
				lcgCounty.ComboBoxSelectedIndex = -1;
				lcgOther.ComboBoxSelectedIndex = -1;
				lcgFederal.ComboBoxSelectedIndex = -1;
			} else if (objRate.FormMode == 2) {
				// Editing
				try {
					// Call Fetch Function to fill up the columns of the form
					System.Data.DataSet dsFetch = Client.Utils.RemoteObjects.Invoke<IRates, System.Data.DataSet>((objRates) => { 
						// The edit path fetches by the record's own RateID. Apart from that it
						// loads the same way as the clone path.
						return objRates.FetchContractRate(objRate.RateID);
					});
					// Fill in the details for the Base Rate
					Client.Common.Formatter fmtEntity = new Client.Common.Formatter();
					fmtEntity.CloneDatasetToEntity(dsFetch.Tables["tblRateDetail"], objFormNordabexRate, objRate);
					fmtEntity.CloneDatasetToEntity(dsFetch.Tables["tblRateContract"], objFormRateContract, objRateContract);
					fmtEntity.PopulateForm(objFormNordabexRate, this);
					fmtEntity.PopulateForm(objFormRateContract, this);
					// Populate Fee and Tax Arrays
					PopulateFees(dsFetch.Tables["tblRateSLIP"]);
					PopulateTaxes(dsFetch.Tables["tblRateTax"]);

					lcgServiceID.TabStop = false;
					ltgRateCode.TabStop = false;
				} catch (UMS.ExceptionManager.FacadeException eFcdExp) {
					MessageBox.Show(this, eFcdExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				} catch (Exception eGenExp) {
					MessageBox.Show(this, CustomMessage.Get(eGenExp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// These lines run even when the fetch above failed. They keep the service fixed on
				// an existing rate.
				lcgRateTypeID.TabStop = false;
				lcgServiceID.ComboBoxEnabled = false;

				ltgRateCode.TextBoxEnabled = true;

				lcgServiceID.TabStop = false;

				// & binds tighter than ||, so this reads (objRate.FormMode==2 & FormMode==4 &
				// PermissionID==3) || (PermissionID!=3 & FormMode==4). objRate.FormMode is always
				// 2 inside this branch, so the condition is true exactly when the form's own
				// FormMode is 4. For example, FormMode 4 with PermissionID 3 or with PermissionID
				// 5 both lock the fee and tax combos, and FormMode 2 locks neither.
				if (objRate.FormMode == 2 & FormMode == 4 & PermissionID == 3 || PermissionID != 3 & FormMode == 4) {
					// If In Edit Mode and Has Not Permissioned to Edit the Records
					lcgCity.ComboBoxEnabled = false;
					lcgCounty.ComboBoxEnabled = false;
					lcgDiscountID.ComboBoxEnabled = false;
					lcgFederal.ComboBoxEnabled = false;
					lcgInterestCode.ComboBoxEnabled = false;
					lcgLienCode.ComboBoxEnabled = false;
					lcgOther.ComboBoxEnabled = false;
					lcgPenaltyCode.ComboBoxEnabled = false;
					lcgShutoffCode.ComboBoxEnabled = false;
					lcgState.ComboBoxEnabled = false;
					lcgSurchargeID.ComboBoxEnabled = false;
				}
			}
		}

		/// <summary>
		/// Also reached through SaveToDB. Nothing is copied or sent unless ValidateData passes; if
		/// it fails, only the generic validation message is shown.
		/// </summary>
		private void ocgRateBase_OKClicked()
		{
			UMS.ELDATO.Rates.RateTax[] objTax = null;
			UMS.ELDATO.Rates.RateSLIP[] objSlip = null;

			if (ValidateData() == true) {
				Client.Common.Formatter objFormatter = new Client.Common.Formatter();

				// Copies the control values back into the same entity objects that load filled, so
				// keys and versions fetched at load stay in them.
				objFormatter.CloneFormToEntity(this, objFormNordabexRate, objRate);
				objFormatter.CloneFormToEntity(this, objFormRateContract, objRateContract);


				objRate.UserAltered = UserID;
				objRateContract.UserAltered = UserID;

				// Only a new rate gets stamped with the current time. In edit mode DateAltered
				// keeps whatever the entities already hold.
				if (objRate.FormMode == 1) {
					objRate.DateAltered = DateTime.Now;
					objRateContract.DateAltered = DateTime.Now;
				}

				objTax = GetTaxes();
				objSlip = GetFees();

                // When the prime-service combo is disabled, PrimeServiceID takes the selected
                // service. The unboxing cast needs the combo value to be a boxed int; ValidateData
                // rejects an empty service before this point.
                if (lcgPrimeServiceID.ComboBoxEnabled == false){ // should be set to same value as service id 
                    objRate.PrimeServiceID  = (int)lcgServiceID.ComboBoxSelectedValue;
                }else{
                    objRate.PrimeServiceID  = (int)lcgPrimeServiceID.ComboBoxSelectedValue;
                }

				try {
					// A GL code ID of -1 is sent as 0.
					if(objRateContract.BaseGLCodeID == -1) {
						objRateContract.BaseGLCodeID = 0;
					}

					if(objRateContract.InterestGLCodeID == -1){
						objRateContract.InterestGLCodeID = 0;
					}

					// The entity's FormMode picks create or edit. The rate, fees, taxes and
					// contract are serialized separately and sent in one call.
					if (objRate.FormMode == 1) {
						Client.Utils.RemoteObjects.Invoke<IRates>((objRates) => { 
							objRates.CreateContractRate(objFormatter.GetXML(objRate), objFormatter.GetXML(objSlip), objFormatter.GetXML(objTax), objFormatter.GetXML(objRateContract));
						});
					} else {
						Client.Utils.RemoteObjects.Invoke<IRates>((objRates) => {
							objRates.EditContractRate(objFormatter.GetXML(objRate), objFormatter.GetXML(objSlip), objFormatter.GetXML(objTax), objFormatter.GetXML(objRateContract));
						});
					}
					// The flag is cleared and the form closed only after the remote call returned;
					// on an exception the form stays open with the user's input.
					blnTextChanged = false;
					this.Close();
				} catch (UMS.ExceptionManager.FacadeException eFcdExp) {
					MessageBox.Show(this, CustomMessage.Get(eFcdExp ,eprBase, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				} catch (Exception eGenExp) {
					MessageBox.Show(this, CustomMessage.Get(eGenExp, Client.Utils.Enumerations.ErrorType.DataManipulation), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			} else {
				MessageBox.Show(this, CustomMessage.Get(Client.Utils.Enumerations.ErrorType.ValidationError), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}

		/// <summary>
		/// Builds one fee row per kind, in the order interest, lien, penalty, shutoff. A kind is
		/// included only when the company calculates it and its combo has a value; for example,
		/// with WillCalcLien false a selected lien code is left out. If nothing qualifies, an empty
		/// array is returned.
		/// </summary>
		private UMS.ELDATO.Rates.RateSLIP[] GetFees()
		{
			ArrayList arrlstSlip = new ArrayList();
			UMS.ELDATO.Rates.RateSLIP objSLIP = null;

			if (CompanyTaxAndFees.WillCalcInterest && lcgInterestCode.ComboBoxSelectedValue != null) {
				objSLIP = GetRateSLIP(Client.Utils.Enumerations.SLIPType.interest);
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgInterestCode.ComboBoxSelectedValue);
				arrlstSlip.Add(objSLIP);
			}

			if (CompanyTaxAndFees.WillCalcLien && lcgLienCode.ComboBoxSelectedValue != null) {
				objSLIP = GetRateSLIP(Client.Utils.Enumerations.SLIPType.lien);
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgLienCode.ComboBoxSelectedValue);
				arrlstSlip.Add(objSLIP);
			}

			if (CompanyTaxAndFees.WillCalcPenalty && lcgPenaltyCode.ComboBoxSelectedValue != null) {
				objSLIP = GetRateSLIP(Client.Utils.Enumerations.SLIPType.penalty);
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgPenaltyCode.ComboBoxSelectedValue);
				arrlstSlip.Add(objSLIP);
			}

			if (CompanyTaxAndFees.WillCalcShutOff && lcgShutoffCode.ComboBoxSelectedValue != null) {
				objSLIP = GetRateSLIP(Client.Utils.Enumerations.SLIPType.shutoff);
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgShutoffCode.ComboBoxSelectedValue);
				arrlstSlip.Add(objSLIP);
			}

			return (UMS.ELDATO.Rates.RateSLIP[])arrlstSlip.ToArray(typeof(UMS.ELDATO.Rates.RateSLIP));
		}

		/// <summary>
		/// Returns the loaded row of the same type if there is one, so its RateSLIPID and
		/// Version_No go back to the server, and the first match wins. That row object is changed
		/// in place. Otherwise a new row with FormMode 1 for the current rate is built.
		/// </summary>
		private UMS.ELDATO.Rates.RateSLIP GetRateSLIP(Client.Utils.Enumerations.SLIPType enmSLIPType)
		{
			int intSLIPType = (int)enmSLIPType;

			if ((objRateFeeArr != null)) {
				foreach (UMS.ELDATO.Rates.RateSLIP objRSLIP in objRateFeeArr) {
					if (objRSLIP.SLIPTypeID == intSLIPType) {
						objRSLIP.UserAltered = UserID;
						return objRSLIP;
					}
				}
			}

			return new UMS.ELDATO.Rates.RateSLIP() {
				FormMode = 1,
				RateID = objRate.RateID,
				DateAltered = DateTime.Now,
				SLIPTypeID = intSLIPType,
				UserAltered = UserID
			};
		}

		/// <summary>
		/// Same pattern as GetFees, in the order city, county, federal, other, state, each gated by
		/// its company flag and a non-null selection.
		/// </summary>
		private UMS.ELDATO.Rates.RateTax[] GetTaxes()
		{
			ArrayList arrlstTax = new ArrayList();
			UMS.ELDATO.Rates.RateTax objTax = null;

			if (CompanyTaxAndFees.WillCalcCityTax && lcgCity.ComboBoxSelectedValue != null) {
				objTax = GetRateTax(Client.Utils.Enumerations.TaxType.cityTax);
				objTax.TaxID = Convert.ToInt32(lcgCity.ComboBoxSelectedValue);
				arrlstTax.Add(objTax);
			}

			if (CompanyTaxAndFees.WillCalcCountyTax && lcgCounty.ComboBoxSelectedValue != null) {
				objTax = GetRateTax(Client.Utils.Enumerations.TaxType.countyTax);
				objTax.TaxID = Convert.ToInt32(lcgCounty.ComboBoxSelectedValue);
				arrlstTax.Add(objTax);
			}

			if (CompanyTaxAndFees.WillCalcFedTax && lcgFederal.ComboBoxSelectedValue != null) {
				objTax = GetRateTax(Client.Utils.Enumerations.TaxType.fedTax);
				objTax.TaxID = Convert.ToInt32(lcgFederal.ComboBoxSelectedValue);
				arrlstTax.Add(objTax);
			}

			if (CompanyTaxAndFees.WillCalcOtherTax && lcgOther.ComboBoxSelectedValue != null) {
				objTax = GetRateTax(Client.Utils.Enumerations.TaxType.otherTax);
				objTax.TaxID = Convert.ToInt32(lcgOther.ComboBoxSelectedValue);
				arrlstTax.Add(objTax);
			}

			if (CompanyTaxAndFees.WillCalcStateTax && lcgState.ComboBoxSelectedValue != null) {
				objTax = GetRateTax(Client.Utils.Enumerations.TaxType.stateTax);
				objTax.TaxID = Convert.ToInt32(lcgState.ComboBoxSelectedValue);
				arrlstTax.Add(objTax);
			}

			return (UMS.ELDATO.Rates.RateTax[])arrlstTax.ToArray(typeof(UMS.ELDATO.Rates.RateTax));
		}

		private UMS.ELDATO.Rates.RateTax GetRateTax(NORDABEX.UMS.Client.Utils.Enumerations.TaxType enmTaxType)
		{
			// TaxTypeID is a byte, so the enum is converted with Convert.ToByte before the
			// comparison.
			byte bytTaxType = System.Convert.ToByte(enmTaxType);

			if ((objRateTaxArr != null)) {
				foreach (UMS.ELDATO.Rates.RateTax objRTax in objRateTaxArr) {
					if (objRTax.TaxTypeID == bytTaxType) {
						objRTax.UserAltered = UserID;
						return objRTax;
					}
				}
			}

			return new UMS.ELDATO.Rates.RateTax() {
				FormMode = 1,
				RateID = objRate.RateID,
				DateAltered = DateTime.Now,
				TaxTypeID = bytTaxType,
				UserAltered = UserID
			};
		}

		/// <summary>
		/// Error markers on the rate name and rate percent are cleared first so markers from an
		/// earlier attempt do not stay on screen. The remaining IsValid calls each record their
		/// result on the same validator.
		/// </summary>
		private bool ValidateData()
		{
			Client.ClientValidator.Validator objValidator = new Client.ClientValidator.Validator(eprBase);
			eprBase.SetError(ltgRate, "");
			// Needed for validation checking Rate%
			eprBase.SetError(ltgRatePercent, "");

			objValidator.IsValid(lcgServiceID, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
            objValidator.IsValid(ltgRate, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
            objValidator.IsValid(ltgRateCode, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
            objValidator.IsValid(ltgRatePercent, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
            objValidator.IsValid(lcgBillPeriodID, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
            // The prime service is only checked while its combo is enabled, which
            // lcgBillDateID_CmbBoxSelectedIndexChanged controls.
            if ( lcgPrimeServiceID.ComboBoxEnabled) {
                objValidator.IsValid(lcgPrimeServiceID, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
            }
			// The GL code groups are required under the same licence and posting condition that
			// the designer uses for their IsMandatory flag.
			if (Client.Common.NORDABEXInit.AccountingInterface.IsLicensed && !Client.Common.NORDABEXInit.AccountingInterface.IsExpired && Client.Common.NORDABEXInit.WillRequireGLToPost) {
				objValidator.IsValid(lcgBaseGLCodeID, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
				objValidator.IsValid(lcgInterestGLCodeID, Client.Utils.Enumerations.ValidMethods.IsNotEmpty);
			}
			// Miscellaneous Validation
			if (objValidator.ValidationStatus) {
				// Check Interest% is between 0.0 and 100.0
				objValidator.IsValid(ltgRatePercent, "0.0", "100", Client.Utils.Enumerations.ValidMethods.TextIsBetween);
			}
			// && short-circuits, so the inherited ValidateRateData runs only if every field check
			// above passed.
			return objValidator.ValidationStatus && ValidateRateData();
		}

		#endregion

		#region "Populate Flat Rate Data - Fees, Taxes, Etc"
		/// <summary>
		/// Replaces objRateFeeArr with one entity per fetched row. The RateID is taken from
		/// objRate, not from the row, and the row-version bytes are stored as a Base64 string. Each
		/// row is also shown in its fee combo.
		/// </summary>
		private void PopulateFees(System.Data.DataTable dbFees)
		{
			objRateFeeArr = new UMS.ELDATO.Rates.RateSLIP[dbFees.Rows.Count];
			for (int i = 0; i < dbFees.Rows.Count; i++) {
					objRateFeeArr[i] = new UMS.ELDATO.Rates.RateSLIP();

					objRateFeeArr[i].FormMode = objRate.FormMode;
					objRateFeeArr[i].DateAltered = Convert.ToDateTime(dbFees.Rows[i]["DateAltered"]);
					objRateFeeArr[i].RateID = objRate.RateID;
					objRateFeeArr[i].RateSLIPID = Convert.ToInt32(dbFees.Rows[i]["RateSLIPID"]);
					objRateFeeArr[i].SLIPCodeID = Convert.ToInt32(dbFees.Rows[i]["SLIPCodeID"]);
					objRateFeeArr[i].SLIPTypeID = Convert.ToInt32(dbFees.Rows[i]["SLIPTypeID"]);
					objRateFeeArr[i].UserAltered = Convert.ToInt32(dbFees.Rows[i]["UserAltered"]);
					objRateFeeArr[i].Version_No = Convert.ToBase64String((byte[])dbFees.Rows[i]["Version_No"]);

					PopulateFeeCombos(objRateFeeArr[i]);
			}
		}

		/// <summary>
		/// Enum.ToObject turns the stored integer into a SLIPType. A type that matches no case
		/// leaves every combo unchanged.
		/// </summary>
		private void PopulateFeeCombos(UMS.ELDATO.Rates.RateSLIP objRateFee)
		{
			switch ((Client.Utils.Enumerations.SLIPType)System.Enum.ToObject(typeof(Client.Utils.Enumerations.SLIPType), objRateFee.SLIPTypeID)) {
				case Client.Utils.Enumerations.SLIPType.interest:
					lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
				case Client.Utils.Enumerations.SLIPType.lien:
					lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
				case Client.Utils.Enumerations.SLIPType.penalty:
					lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
				case Client.Utils.Enumerations.SLIPType.shutoff:
					lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
			}
		}

		private void PopulateTaxes(System.Data.DataTable dbTaxes)
		{
			// Same as PopulateFees for taxes; the result goes into objRateTaxArr and TaxTypeID is
			// read as a byte.
			objRateTaxArr = new UMS.ELDATO.Rates.RateTax[dbTaxes.Rows.Count];
			for (int i = 0; i < dbTaxes.Rows.Count; i++) {
					objRateTaxArr[i] = new UMS.ELDATO.Rates.RateTax();

					objRateTaxArr[i].FormMode = objRate.FormMode;
					objRateTaxArr[i].DateAltered = Convert.ToDateTime(dbTaxes.Rows[i]["DateAltered"]);
					objRateTaxArr[i].RateID = objRate.RateID;
					objRateTaxArr[i].RateTaxID = Convert.ToInt32(dbTaxes.Rows[i]["RateTaxID"]);
					objRateTaxArr[i].TaxID = Convert.ToInt32(dbTaxes.Rows[i]["TaxID"]);
					objRateTaxArr[i].TaxTypeID = Convert.ToByte(dbTaxes.Rows[i]["TaxTypeID"]);
					objRateTaxArr[i].UserAltered = Convert.ToInt32(dbTaxes.Rows[i]["UserAltered"]);
					objRateTaxArr[i].Version_No = Convert.ToBase64String((byte[])dbTaxes.Rows[i]["Version_No"]);

					PopulateTaxCombos(objRateTaxArr[i]);
			}
		}

		private void PopulateTaxCombos(UMS.ELDATO.Rates.RateTax objRateTaxs)
		{
			// A tax type that matches no case is ignored.
			switch ((NORDABEX.UMS.Client.Utils.Enumerations.TaxType)System.Enum.ToObject(typeof(NORDABEX.UMS.Client.Utils.Enumerations.TaxType), objRateTaxs.TaxTypeID)) {
				case Client.Utils.Enumerations.TaxType.cityTax:
					lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
				case Client.Utils.Enumerations.TaxType.countyTax:
					lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
				case Client.Utils.Enumerations.TaxType.fedTax:
					lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
				case Client.Utils.Enumerations.TaxType.otherTax:
					lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
				case Client.Utils.Enumerations.TaxType.stateTax:
					lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
			}
		}
		#endregion

		/// <summary>
		/// Both values are read from NORDABEXInit on every access and are not cached.
		/// </summary>
		private int UserID {
			get { return Common.NORDABEXInit.UserIDNo; }
		}

		private int CompanyID {
			get { return Common.NORDABEXInit.CompanyID; }
		}

		/// <summary>
		/// A save started from the base form goes through the same validation and remote path as
		/// the OK button.
		/// </summary>
		protected override void SaveToDB()
		{
			this.ocgRateBase_OKClicked();
		}

		/// <summary>
		/// The guard tests the rate-type combo, not the service combo. Convert.ToInt32 turns a null
		/// service or bill period into 0, so with no bill period chosen the surcharges are fetched
		/// for period 0.
		/// </summary>
		private void lcgServiceID_CmbBoxSelectedIndexChanged()
		{
			System.Data.DataTable dbSurchargeRate = null;

			try {
				if (lcgRateTypeID.ComboBoxSelectedValue != null) {
					// If not 'Select ...' Item
					dbSurchargeRate = Client.Utils.RemoteObjects.Invoke<IRatesUtils, System.Data.DataTable>((objRateUtils) => {
						// The returned table replaces the surcharge list through
						// PopulateSurCharge.
						return objRateUtils.PrepopulateSurchargeRate2(Common.NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue));
					});
					PopulateSurCharge(dbSurchargeRate);
				}
			} catch (UMS.ExceptionManager.FacadeException eFcdExp) {
				MessageBox.Show(this, eFcdExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} catch (Exception eGenExp) {
				MessageBox.Show(this, CustomMessage.Get(eGenExp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs the same surcharge refetch as the service handler whenever the bill period changes.
		/// </summary>
		private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
		{
			System.Data.DataTable dbSurchargeRate = null;
			if (lcgRateTypeID.ComboBoxSelectedValue != null) {
					// If not 'Select ...' Item
					dbSurchargeRate = Client.Utils.RemoteObjects.Invoke<IRatesUtils, System.Data.DataTable>((objRateUtils) => {
						return objRateUtils.PrepopulateSurchargeRate2(Common.NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue));
					});
					PopulateSurCharge(dbSurchargeRate);
			}
		}

		/// <summary>
		/// Advanced accounting opens the view-model dialog and always refreshes afterwards.
		/// Otherwise EditGLCodeDetails opens with FormMode 1 and GLType 1, and the refresh only
		/// runs after OK when the new code's chkIsActive box is checked or cannot be found.
		/// </summary>
		private void btnPrinciCodeGroup_Click(object sender, EventArgs e)
		{
			try {
				if (GetAccountingType() == Shared.Models.AccountingType.Advanced) {
					ShowAdvancedAccountingEditGLCodeDialog(Shared.Models.GLCodeTypeType.Consumption);

					RefreshGLCodes();
				} else {
					using (Client.Forms.CodeLibrary.EditGLCodeDetails frmEditGLCode = new CodeLibrary.EditGLCodeDetails()) {
						frmEditGLCode.FormMode = 1;
						frmEditGLCode.GLType = 1;
					if (frmEditGLCode.ShowDialog(this) == DialogResult.OK) {
						// Refresh GL Codes list
						if(frmEditGLCode.Controls.Find("chkIsActive", true).Length>0){
								if (!((CheckBox)frmEditGLCode.Controls.Find("chkIsActive", true)[0]).Checked) {
								return;
							}
						}
							RefreshGLCodes();
						}
					}
				}
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same flow as btnPrinciCodeGroup_Click, with the same GL code type and GLType.
		/// </summary>
		private void btnInterestCode_Click(object sender, EventArgs e)
		{
			try {
				if (GetAccountingType() == Shared.Models.AccountingType.Advanced) {
					ShowAdvancedAccountingEditGLCodeDialog(Shared.Models.GLCodeTypeType.Consumption);

					RefreshGLCodes();
				} else {
					using (Client.Forms.CodeLibrary.EditGLCodeDetails frmEditGLCode = new CodeLibrary.EditGLCodeDetails()) {
						frmEditGLCode.FormMode = 1;
						frmEditGLCode.GLType = 1;
					if (frmEditGLCode.ShowDialog(this) == DialogResult.OK) {
						// Refresh GL Codes list
						if(frmEditGLCode.Controls.Find("chkIsActive", true).Length>0){
								if (!((CheckBox)frmEditGLCode.Controls.Find("chkIsActive", true)[0]).Checked) {
								return;
							}
						}
							RefreshGLCodes();
						}
					}
				}
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Fetches the lookup tables again and rebinds both GL combos to the new tables directly,
		/// not to copies. Both combos are moved to a new selection, whichever button was pressed.
		/// </summary>
		private void RefreshGLCodes()
		{
			// Get the latest data from each table
			System.Data.DataSet dsRateBase = Client.Utils.RemoteObjects.Invoke<IRatesUtils, System.Data.DataSet>((objRatesUtils) => { 
				return objRatesUtils.PrepopulateContractRate(NORDABEXInit.CompanyID);
			});

			System.Data.DataTable dbTable = dsRateBase.Tables["MultipleFixedCode"];
			lcgBaseGLCodeID.Bind(dbTable, "GLCode", "GLCodeID", "GLCodeDesc");
			// to find the latest of the new glcodes since we don't know if it's the last row in table
			if ((dbTable.Rows.Count > 0)) {
				// The newest code is taken to be the one with the highest ID. With IDs 3, 7 and 5
				// Compute returns 7, and 7 is selected. The Rows.Count check keeps Compute from
				// running on an empty table.
				object objTmpKey = dbTable.Compute("Max(GLCodeID)", "");
				lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objTmpKey);
				lcgBaseGLCodeID.Focus();
				// Enables OK even if nothing else was edited, because the selection was changed in
				// code.
				ocgRateBase.OKBtnEnabled = true;
			}

			// This reads the ConsumptionCode table, and the interest combo is bound to its
			// latest list.
			dbTable = dsRateBase.Tables["ConsumptionCode"];
			lcgInterestGLCodeID.Bind(dbTable, "GLCode", "GLCodeID", "GLCodeDesc");
			// to find the latest of the new glcodes since we don't know if it's the last row in table
			if ((dbTable.Rows.Count > 0)) {
				object objTmpKey = dbTable.Compute("Max(GLCodeID)", "");
				lcgInterestGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objTmpKey);
				lcgInterestGLCodeID.Focus();
				ocgRateBase.OKBtnEnabled = true;
			}
		}

		private void ShowAdvancedAccountingEditGLCodeDialog(Shared.Models.GLCodeTypeType GLCodeType)
		{
			// The using block disposes the window once the modal ShowDialog returns.
			using (var window = new Common.Windows.Accounting.EditAdvancedAccountingGLCodeWindow()) {
				window.OwnerForm = this;
				var viewModel = new Common.ViewModels.Accounting.EditAdvancedAccountingGLCodeViewModel(new ViewModels.Accounting.AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });
				window.DataContext = viewModel;
				window.ShowDialog();
			}
		}

		private AccountingType GetAccountingType()
		{
			// Asks the server each time, so a change of accounting type applies from the next
			// button click.
			return Client.Utils.RemoteObjects.Invoke<ICodeLibrary, AccountingType>((objCodeLib) => { 
				return objCodeLib.GetAccountingType(AccessManager.CompanyID);
			});
		}

		private void RateComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a combo that has focus counts as a user edit, so selections set during binding
			// or by RefreshGLCodes do not mark the form as changed.
			if(((ComboBox)sender).Focused){
			   ocgRateBase.OKBtnEnabled = true;
			   blnTextChanged = true;
			}
		}

		private void lcgBillDateID_CmbBoxSelectedIndexChanged()
		{
            // A null selection leaves the prime-service combo as it was. ReadDate turns it on and
            // makes it required; any other bill date turns it off, and then OK copies the service
            // into PrimeServiceID.
            if (lcgBillDateID.ComboBoxSelectedValue != null) {
                if ((int)lcgBillDateID.ComboBoxSelectedValue == (int)Shared.Models.BillDateEnum.ReadDate)
                {
                    this.lcgPrimeServiceID.ComboBoxEnabled = true;
                    this.lcgPrimeServiceID.IsMandatory = true;
                    this.lcgPrimeServiceID.IsRequired = true;
                } else {
                    this.lcgPrimeServiceID.ComboBoxEnabled = false;
                    this.lcgPrimeServiceID.IsMandatory = false;
                    this.lcgPrimeServiceID.IsRequired = false;
                }

            }
        }


    }
}
