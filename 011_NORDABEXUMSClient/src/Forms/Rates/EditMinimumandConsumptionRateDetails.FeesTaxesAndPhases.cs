/*
 * Supports the minimum-and-consumption rate editor: it fills the estimate-option and prorate
 * combos, binds the two tier grids, and turns fee, tax and phase rows into entity arrays and combo
 * selections. The Populate methods store fees, taxes and phases in objRateFeeArr, objRateTaxArr
 * and objRatePhase. GetFees, GetTaxes and GetRatePhase then look in those arrays by type or phase
 * ID, reuse a match and stamp it with the current user, or create a new AddMode entity for this
 * rate. Tier details are rebuilt from dtbMinTier and dtbConsTier on each call, so those tables
 * must hold the final rows before the Get methods run.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.DataGrid;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using NORDABEX.UMS.ELDATO.Rates;

#endregion

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMinimumandConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// Binds the regular and final estimate combos from dsEstimate, which must hold at least
        /// two tables: table 0 feeds the estimate-option combos and table 1 the no-estimate-option
        /// combos.
        /// </summary>
        private void PopulateEstimationCombos(DataSet dsEstimate)
        {
            try
            {
                // The row filter is set on table 1's shared DefaultView, so rows with
                // NoEstimateOptionID 4 are dropped from both ToTable results below. The filter
                // also stays on that view after this method returns.
                dsEstimate.Tables[1].DefaultView.RowFilter = "NoEstimateOptionID <> 4";

                this.lcgRegularEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                this.lcgRegularEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                // Each combo gets its own table instance from Copy or ToTable instead of sharing
                // one DataTable with its twin.
                this.lcgRegularEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();

                this.lcgRegularNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                this.lcgRegularNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                // ToTable builds a new table from only the rows that pass the filter set above.
                this.lcgRegularNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();

                this.lcgFinalEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                this.lcgFinalEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                this.lcgFinalEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();

                this.lcgFinalNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                this.lcgFinalNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                this.lcgFinalNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();
            }
            catch (FacadeException facadeException)
            {
                // Failures are shown and then swallowed. Any combo bound before the failing step
                // keeps its data source and later ones stay unbound.
                MessageBox.Show(this, facadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                // Exceptions other than FacadeException are shown through CustomMessage.Get
                // instead of their raw message.
                MessageBox.Show(this, CustomMessage.Get(exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Binds the first, regular and final prorate combos, each to its own copy of table 2, so
        /// dsProrate must hold at least three tables.
        /// </summary>
        private void PopulateProrateTypes(DataSet dsProrate)
        {
            try
            {
                this.lcgProrateFirstID.ComboBoxDisplayMember = "ProrateDesc";
                this.lcgProrateFirstID.ComboBoxValueMember = "ProrateID";
                this.lcgProrateFirstID.ComboBoxDataSource=dsProrate.Tables[2].Copy();

                this.lcgProrateRegularID.ComboBoxDisplayMember="ProrateDesc";
                this.lcgProrateRegularID.ComboBoxValueMember="ProrateID";
                this.lcgProrateRegularID.ComboBoxDataSource=dsProrate.Tables[2].Copy();

                this.lcgProrateFinalID.ComboBoxDisplayMember="ProrateDesc";
                this.lcgProrateFinalID.ComboBoxValueMember="ProrateID";
                this.lcgProrateFinalID.ComboBoxDataSource=dsProrate.Tables[2].Copy();
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// The grid is bound to a copy, so grid edits do not reach dtbMinTier, which
        /// GetMinTierDetail reads. Rebinding also counts as a change through EnableButtons.
        /// </summary>
        private void PopulateMinTierGrid()
        {
            this.grdMinChargeCalculation.DataSource = dtbMinTier.Copy();
            this.grdMinChargeCalculation.Refresh();
            EnableButtons();
        }
        /// <summary>
        /// Same as PopulateMinTierGrid, for the consumption grid and dtbConsTier.
        /// </summary>
        private void PopulateCosTierGrid()
        {
            this.grdConsChargeCalculation.DataSource = dtbConsTier.Copy();
            this.grdConsChargeCalculation.Refresh();
            EnableButtons();
        }
        /// <summary>
        /// Each call sets blnTextChanged and enables the OK button on ocgRateBase. Neither value is
        /// reset here.
        /// </summary>
        private void EnableButtons()
        {
            //This is required so that we can identify whether the data has changed
            if(!blnTextChanged)
            {
                blnTextChanged = true;
            }
            if(!ocgRateBase.NordabexOKBtn.Enabled)
            {
                ocgRateBase.NordabexOKBtn.Enabled = true;
            }
        }
        /// <summary>
        /// Builds the fee list in a fixed order: interest, lien, penalty, shut-off. A fee is
        /// included only when the company setting for it is on and its combo has a selection. For
        /// example, with only interest and penalty enabled and selected, the result holds two
        /// items. With none, it is an empty array. Loaded fees that fail these checks are left out
        /// of the result.
        /// </summary>
        private RateSLIP[] GetFees()
        {
            ArrayList arrrFee = new ArrayList();
            RateSLIP objRateFee = null;
            if(CompanyTaxAndFees.WillCalcInterest && this.lcgInterestCode.ComboBoxSelectedValue!=null)
            {
                objRateFee = GetRateSLIP(SLIPType.Interest);
                // The chosen code replaces the code on a reused loaded fee. Its type, ID and
                // version stay as they were loaded.
                objRateFee.SLIPCodeID = Convert.ToInt32(this.lcgInterestCode.ComboBoxSelectedValue);
                arrrFee.Add(objRateFee);
            }
            if(CompanyTaxAndFees.WillCalcLien && this.lcgLienCode.ComboBoxSelectedValue!=null)
            {
                objRateFee = GetRateSLIP(SLIPType.Lien);
                objRateFee.SLIPCodeID = Convert.ToInt32(this.lcgLienCode.ComboBoxSelectedValue);
                arrrFee.Add(objRateFee);
            }
            if(CompanyTaxAndFees.WillCalcPenalty && this.lcgPenaltyCode.ComboBoxSelectedValue!=null)
            {
                objRateFee = GetRateSLIP(SLIPType.Penalty);
                objRateFee.SLIPCodeID = Convert.ToInt32(this.lcgPenaltyCode.ComboBoxSelectedValue);
                arrrFee.Add(objRateFee);
            }
            if(CompanyTaxAndFees.WillCalcShutOff && this.lcgShutoffCode.ComboBoxSelectedValue!=null)
            {
                objRateFee = GetRateSLIP(SLIPType.ShutOff);
                objRateFee.SLIPCodeID = Convert.ToInt32(this.lcgShutoffCode.ComboBoxSelectedValue);
                arrrFee.Add(objRateFee);
            }
            return (RateSLIP[])arrrFee.ToArray(typeof(RateSLIP));
        }
        /// <summary>
        /// Looks up the first loaded fee whose SLIPTypeID equals the enum's integer value. A match
        /// is returned as is, with only UserAltered updated, so it keeps its loaded FormMode and
        /// DateAltered. When objRateFeeArr is null or has no match, a new AddMode fee is created
        /// for objRate.RateID and stamped with DateTime.Now.
        /// </summary>
        private RateSLIP GetRateSLIP(SLIPType enmSLIPType)
        {
            int intSLIPType = (int)enmSLIPType;
            if(objRateFeeArr!=null)
            {
                foreach(RateSLIP objRateFee in objRateFeeArr)
                {
                    if(objRateFee.SLIPTypeID==intSLIPType)
                    {
                        objRateFee.UserAltered = this.UserID;
                        return objRateFee;
                    }
                }
            }
            RateSLIP objNewRateFee = new RateSLIP
                                         {
                                             FormMode = FormModes.AddMode,
                                             RateID = this.objRate.RateID,
                                             DateAltered = DateTime.Now,
                                             SLIPTypeID = intSLIPType,
                                             UserAltered = this.UserID
                                         };
            return objNewRateFee;
        }
        /// <summary>
        /// Same pattern as GetFees for the five tax types, in the order city, county, federal,
        /// other, state. Each included tax takes its TaxID from the matching combo.
        /// </summary>
        private RateTax[] GetTaxes()
        {
            ArrayList arrTax = new ArrayList();
            RateTax objRateTax = null;
            if (CompanyTaxAndFees.WillCalcCityTax && this.lcgCity.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.City);
                objRateTax.TaxID = Convert.ToInt32(this.lcgCity.ComboBoxSelectedValue);
                arrTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcCountyTax && this.lcgCounty.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.County);
                objRateTax.TaxID = Convert.ToInt32(this.lcgCounty.ComboBoxSelectedValue);
                arrTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcFedTax && this.lcgFederal.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.Federal);
                objRateTax.TaxID = Convert.ToInt32(this.lcgFederal.ComboBoxSelectedValue);
                arrTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcOtherTax && this.lcgOther.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.Other);
                objRateTax.TaxID = Convert.ToInt32(this.lcgOther.ComboBoxSelectedValue);
                arrTax.Add(objRateTax);
            }
            if (CompanyTaxAndFees.WillCalcStateTax && this.lcgState.ComboBoxSelectedValue != null)
            {
                objRateTax = GetRateTax(TaxType.State);
                objRateTax.TaxID = Convert.ToInt32(this.lcgState.ComboBoxSelectedValue);
                arrTax.Add(objRateTax);
            }
            return (RateTax[])arrTax.ToArray(typeof(RateTax));
        }
        /// <summary>
        /// Finds the first loaded tax with this type, or else creates an AddMode tax for the
        /// current rate with DateTime.Now.
        /// </summary>
        private RateTax GetRateTax(TaxType enmTaxType)
        {
            // TaxTypeID is a byte, so the enum value is converted first. Convert.ToByte throws
            // OverflowException for values outside 0 to 255.
            byte bytTaxType = Convert.ToByte((int)enmTaxType);
            if(objRateTaxArr!=null)
            {
                foreach(var objRateTax in objRateTaxArr)
                {
                    if(objRateTax.TaxTypeID==bytTaxType)
                    {
                        objRateTax.UserAltered = this.UserID;
                        return objRateTax;
                    }
                }
            }
            RateTax objNewRateTax = new RateTax
                                        {
                                            FormMode = FormModes.AddMode,
                                            RateID = this.objRate.RateID,
                                            DateAltered = DateTime.Now,
                                            TaxTypeID = bytTaxType,
                                            UserAltered = this.UserID
                                        };

            return objNewRateTax;
        }
        /// <summary>
        /// Replaces objRateFeeArr with one fee per row and selects each fee's code in its combo.
        /// RateID comes from objRate rather than the row, and FormMode comes from the rate's
        /// current mode. If two rows share a type, the combo shows the later row's code, while
        /// GetRateSLIP returns the earlier entity.
        /// </summary>
        private void PopulateFees(DataTable dbFees)
        {
            this.objRateFeeArr = new RateSLIP[dbFees.Rows.Count];
            for (int intIndex = 0; intIndex < dbFees.Rows.Count; intIndex++)
            {
                this.objRateFeeArr[intIndex] = new RateSLIP();
                this.objRateFeeArr[intIndex].FormMode = this.objRate.FormMode;
                this.objRateFeeArr[intIndex].DateAltered = Convert.ToDateTime(dbFees.Rows[intIndex]["DateAltered"]);
                this.objRateFeeArr[intIndex].RateID = this.objRate.RateID;
                this.objRateFeeArr[intIndex].RateSLIPID = Convert.ToInt32(dbFees.Rows[intIndex]["RateSLIPID"]);
                this.objRateFeeArr[intIndex].SLIPCodeID = Convert.ToInt32(dbFees.Rows[intIndex]["SLIPCodeID"]);
                this.objRateFeeArr[intIndex].SLIPTypeID = Convert.ToInt32(dbFees.Rows[intIndex]["SLIPTypeID"]);
                this.objRateFeeArr[intIndex].UserAltered = Convert.ToInt32(dbFees.Rows[intIndex]["UserAltered"]);
                // Version_No must be a byte array in the row. It is kept as Base64 text, and a
                // DBNull value would fail the cast.
                this.objRateFeeArr[intIndex].Version_No = Convert.ToBase64String((byte[])dbFees.Rows[intIndex]["Version_No"]);
                this.PopulateFeeCombos(objRateFeeArr[intIndex]);
            }
        }
        private void PopulateFeeCombos(RateSLIP objRateFee)
        {
            // Enum.ToObject does not check the value. A type ID outside the four cases falls
            // through the switch, so no combo is set, but the fee stays in objRateFeeArr.
            SLIPType enmSLIPType = (SLIPType)Enum.ToObject(typeof(SLIPType), objRateFee.SLIPTypeID);
            switch (enmSLIPType)
            {
                case SLIPType.Interest:
                this.lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                break;
                case SLIPType.Lien:
                    this.lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                break;
                case SLIPType.Penalty:
                    this.lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                break;
                case SLIPType.ShutOff:
                    this.lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
                break;
            }
        }
        /// <summary>
        /// Mirrors PopulateFees for taxes: it fills objRateTaxArr from the rows and selects each
        /// tax's TaxID in the combo for its type.
        /// </summary>
        private void PopulateTaxes(DataTable dbTaxes)
        {
            this.objRateTaxArr = new RateTax[dbTaxes.Rows.Count];
            for (int intIndex = 0; intIndex < dbTaxes.Rows.Count; intIndex++)
            {
                this.objRateTaxArr[intIndex] = new RateTax();
                this.objRateTaxArr[intIndex].FormMode = this.objRate.FormMode;
                this.objRateTaxArr[intIndex].DateAltered = Convert.ToDateTime(dbTaxes.Rows[intIndex]["DateAltered"]);
                this.objRateTaxArr[intIndex].RateID = this.objRate.RateID;
                this.objRateTaxArr[intIndex].RateTaxID = Convert.ToInt32(dbTaxes.Rows[intIndex]["RateTaxID"]);
                this.objRateTaxArr[intIndex].TaxID = Convert.ToInt32(dbTaxes.Rows[intIndex]["TaxID"]);
                this.objRateTaxArr[intIndex].TaxTypeID = Convert.ToByte(dbTaxes.Rows[intIndex]["TaxTypeID"]);
                this.objRateTaxArr[intIndex].UserAltered = Convert.ToInt32(dbTaxes.Rows[intIndex]["UserAltered"]);
                // As with fees, the row's Version_No must be a byte array and is stored as Base64
                // text.
                this.objRateTaxArr[intIndex].Version_No = Convert.ToBase64String((byte[])dbTaxes.Rows[intIndex]["Version_No"]);
                PopulateTaxCombos(objRateTaxArr[intIndex]);
            }
        }
        private void PopulateTaxCombos(RateTax objRateTaxs)
        {
            // Unlisted tax type values select no combo but remain in objRateTaxArr.
            TaxType enmTaxType = (TaxType)Enum.ToObject(typeof(TaxType), objRateTaxs.TaxTypeID);
            switch (enmTaxType)
            {
                case TaxType.City:
                    this.lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
                break;
                case TaxType.County:
                    this.lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
                break;
                case TaxType.Federal:
                    this.lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
                break;
                case TaxType.Other:
                    this.lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
                break;
                case TaxType.State:
                    this.lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
                break;
            }
        }
        /// <summary>
        /// Rebuilds objRateMinTier and objFormRateMinTier from every row of dtbMinTier. Each row is
        /// copied into a FormRateDetail and then into a RateDetail through objFormatter. Every
        /// detail is marked as a minimum tier and stamped with the current user.
        /// </summary>
        private void GetMinTierDetail()
        {
            this.objRateMinTier = new RateDetail[dtbMinTier.Rows.Count];
            this.objFormRateMinTier = new FormRateDetail[dtbMinTier.Rows.Count];

            for (int intIndex = 0; intIndex < dtbMinTier.Rows.Count; intIndex++)
            {
                objRateMinTier[intIndex] = new RateDetail();
                objFormRateMinTier[intIndex] = new FormRateDetail();
                objFormatter.CloneDatasetToFormProperty(dtbMinTier, objFormRateMinTier[intIndex], intIndex);
                objFormatter.CloneFormPropertyToEntity(objFormRateMinTier[intIndex], objRateMinTier[intIndex]);
                objRateMinTier[intIndex].RDTypeID = (int)NORDABEX.UMS.Client.Utils.Enumerations.RDType.Min;
                objRateMinTier[intIndex].UserAltered = this.UserID;
                // A detail is added when the whole rate is new or its RateDetailID is 0, meaning
                // the row has no stored ID. For example, editing a rate with rows whose IDs are 15
                // and 0 gives the first the rate's FormMode and the second AddMode with today's
                // date.
                if (objRate.FormMode == FormModes.AddMode || objRateMinTier[intIndex].RateDetailID == 0)
                {
                    objRateMinTier[intIndex].FormMode = FormModes.AddMode;
                    objRateMinTier[intIndex].DateAltered = DateTime.Today;
                }
                else
                {
                    // Rows with a stored ID keep the DateAltered cloned from the table.
                    objRateMinTier[intIndex].FormMode = objRate.FormMode;
                }
            }
        }
        /// <summary>
        /// Same as GetMinTierDetail for dtbConsTier, writing objRateDetails and objFormRateDetails
        /// and marking each detail as a consumption tier.
        /// </summary>
        private void GetConTierDetail()
        {
            this.objRateDetails = new RateDetail[dtbConsTier.Rows.Count];
            this.objFormRateDetails = new FormRateDetail[dtbConsTier.Rows.Count];
            for (int intIndex = 0; intIndex < dtbConsTier.Rows.Count; intIndex++)
            {
                objRateDetails[intIndex] = new RateDetail();
                objFormRateDetails[intIndex] = new FormRateDetail();

                objFormatter.CloneDatasetToFormProperty(dtbConsTier, objFormRateDetails[intIndex], intIndex);
                objFormatter.CloneFormPropertyToEntity(objFormRateDetails[intIndex], objRateDetails[intIndex]);
                objRateDetails[intIndex].RDTypeID = (int)NORDABEX.UMS.Client.Utils.Enumerations.RDType.Consumption;
                objRateDetails[intIndex].UserAltered = this.UserID;
                if (objRate.FormMode == FormModes.AddMode || objRateDetails[intIndex].RateDetailID == 0)
                {
                    objRateDetails[intIndex].FormMode = FormModes.AddMode;
                    objRateDetails[intIndex].DateAltered = DateTime.Today;
                }
                else
                {
                    objRateDetails[intIndex].FormMode = objRate.FormMode;
                }
            }
        }
        /// <summary>
        /// Returns exactly three phases, in the order first, normal, final. When nothing was
        /// loaded, objRatePhase becomes three null slots so the lookup below can loop over it,
        /// which makes all three phases new.
        /// </summary>
        private RatePhase[] GetRatePhase()
        {
            if (objRatePhase == null)
            {
                this.objRatePhase = new RatePhase[3];
            }
            RatePhase objNewRatePhase = null;
            ArrayList retRatePhaseList = new ArrayList();
            objNewRatePhase = GetRatePhase(Phase.First);
            retRatePhaseList.Add(objNewRatePhase);
            objNewRatePhase = GetRatePhase(Phase.Normal);
            retRatePhaseList.Add(objNewRatePhase);
            objNewRatePhase = GetRatePhase(Phase.Final);
            retRatePhaseList.Add(objNewRatePhase);
            return (RatePhase[])retRatePhaseList.ToArray(typeof(RatePhase));
        }
        /// <summary>
        /// Matches on PhaseID rather than array position and skips null slots. A new phase is
        /// stamped with DateTime.Today, unlike new fees and taxes, which use DateTime.Now.
        /// </summary>
        private RatePhase GetRatePhase(Phase enmPhase)
        {
            foreach(RatePhase objExistingRatePhase in this.objRatePhase)
            {
                if(objExistingRatePhase!=null && objExistingRatePhase.PhaseID==(int)enmPhase)
                {
                    objExistingRatePhase.UserAltered = this.UserID;
                    return objExistingRatePhase;
                }
            }
            RatePhase objNewRatePhase = new RatePhase
                                            {
                                                PhaseID = (int)enmPhase,
                                                DateAltered = DateTime.Today,
                                                FormMode = FormModes.AddMode,
                                                RateID = objRate.RateID,
                                                UserAltered = this.UserID
                                            };
            return objNewRatePhase;
        }
        /// <summary>
        /// Needs at least three rows in dbRatePhase and reads rows 0, 1 and 2 into objRatePhase.
        /// Each phase keeps the PhaseID from its row, so its slot does not have to match its phase.
        /// Each phase takes the rate's current FormMode.
        /// </summary>
        private void PopulateRatePhase(DataTable dbRatePhase)
        {
            this.objRatePhase = new RatePhase[3];
            // One FormRatePhase instance is shared by all three rows and refilled from each row in
            // turn.
            FormRatePhase objFormRatePhase = new FormRatePhase();
            objRatePhase[0] = new RatePhase();
            objFormatter.CloneDatasetToFormProperty(dbRatePhase, objFormRatePhase, 0);
            objFormatter.CloneFormPropertyToEntity(objFormRatePhase, objRatePhase[0]);
            objRatePhase[0].FormMode = this.objRate.FormMode;
            // Refresh is called on the shared form object after each of the first two rows, before
            // it is refilled from the next row.
            objFormRatePhase.Refresh();

            objRatePhase[1] = new RatePhase();
            objFormatter.CloneDatasetToFormProperty(dbRatePhase, objFormRatePhase, 1);
            objFormatter.CloneFormPropertyToEntity(objFormRatePhase, objRatePhase[1]);
            objRatePhase[1].FormMode = this.objRate.FormMode;
            objFormRatePhase.Refresh();

            objRatePhase[2] = new RatePhase();
            objFormatter.CloneDatasetToFormProperty(dbRatePhase, objFormRatePhase, 2);
            objFormatter.CloneFormPropertyToEntity(objFormRatePhase, objRatePhase[2]);
            // No Refresh follows the last row, so the shared form object still holds row 2's
            // values when the method returns.
            objRatePhase[2].FormMode = this.objRate.FormMode;
        }
    }
}
