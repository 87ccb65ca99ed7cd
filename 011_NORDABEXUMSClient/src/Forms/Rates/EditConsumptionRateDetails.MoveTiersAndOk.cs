/*
 * Handles reordering of the tier grid, saving, and lookup loading for a consumption-rate form. The
 * up and down click handlers call MoveRow, which rebuilds the chosen row of dtbRateDetail at the
 * neighbouring index. When both rows share an effective date it swaps their TierNo values, then
 * binds a fresh copy of the table to grdChargeCalculation and sets blnHasMoved so the handler can
 * recompute button state. On OK, the form is validated, cloned into rate, usage, average, tier,
 * tax and fee entities, serialized to XML through objFormatter, and sent to IRates2 as a create or
 * an edit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Settings ;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.ELDATO.Rates;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ELDATO.Rates;
using System.Collections;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Controls.Rates;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.ExceptionManager;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using Permission = NORDABEX.UMS.FWK.UI.AccessPermission;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    using RateSLIP = NORDABEX.UMS.ELDATO.Rates.RateSLIP;
    using RateTax = NORDABEX.UMS.ELDATO.Rates.RateTax;
	/// <summary>
	/// Edit form for a consumption rate.
	/// </summary>
	public partial class EditConsumptionRateDetails : RateBase
	{
		#region UI Action

		/// <summary>
		/// Moves the selected tier one row up, then turns the move buttons on only where the moved
		/// row's new neighbour has the same EffectiveDate.
		/// </summary>
		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Cleared first so the button recalculation below runs only if MoveRow finished
				// during this click.
				blnHasMoved =false;
				int currentRow = grdChargeCalculation.CurrentRowIndex;
				// Nothing moves unless the grid's current row is also selected.
				if (grdChargeCalculation.IsSelected(currentRow))
				{
					MoveRow(currentRow, true);
				}

				// currentRow is the index before the move, so 1 means the row now sits at index 0
				// and cannot go higher.
				if (currentRow == 1)
				{
					btnMoveUp.Enabled = false;
					if (grdChargeCalculation != null && grdChargeCalculation.DataSource != null && ((DataTable)grdChargeCalculation.DataSource).Rows.Count > 0)
					{
						btnMoveDown.Enabled = true;
					}
				}

				if (blnHasMoved)
				{
					DataTable gridTable = (DataTable)grdChargeCalculation.DataSource;
					// After MoveRow sets CurrentCell to the new index, the currency manager's
					// Position points at the moved row in the copied grid table.
					CurrencyManager cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
					if (cm.Position > 0)
					{
						// Example: dates A, A, B with the moved row now at index 1; row 0 is also
						// A, so up stays enabled.
						btnMoveUp.Enabled = gridTable.Rows[cm.Position]["EffectiveDate"].Equals(gridTable.Rows[cm.Position - 1]["EffectiveDate"]);
					}
					// dtbRateDetail and the grid copy have the same row count here, because
					// MoveRow has just bound a copy of it.
					if (cm.Position < dtbRateDetail.Rows.Count - 1)
					{
						// Continuing the example, row 2 has date B, which differs from A, so down
						// is disabled.
						btnMoveDown.Enabled = gridTable.Rows[cm.Position]["EffectiveDate"].Equals(gridTable.Rows[cm.Position + 1]["EffectiveDate"]);
					}
				}
			}
			catch (FacadeException oEx)
			{
				// Facade errors show their own message; other errors go through CustomMessage.
				MessageBox.Show (this, oEx.Message ,Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

			}  
			catch (Exception oEx)
			{
				MessageBox.Show (this,CustomMessage.Get (oEx),Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same flow as moving up, but there is no first-row check because the end cases are left
		/// to the date comparison.
		/// </summary>
		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			try
			{
				blnHasMoved =false;
				int currentRow = grdChargeCalculation.CurrentRowIndex;
				if (grdChargeCalculation.IsSelected(currentRow))
				{
					MoveRow(currentRow, false);
				}

				if (blnHasMoved)
				{
					DataTable gridTable = (DataTable)grdChargeCalculation.DataSource;
					CurrencyManager cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
					if (cm.Position > 0)
					{
						btnMoveUp.Enabled = gridTable.Rows[cm.Position]["EffectiveDate"].Equals(gridTable.Rows[cm.Position - 1]["EffectiveDate"]);
					}
					if (cm.Position < dtbRateDetail.Rows.Count - 1)
					{
						btnMoveDown.Enabled = gridTable.Rows[cm.Position]["EffectiveDate"].Equals(gridTable.Rows[cm.Position + 1]["EffectiveDate"]);
					}
				}
			}
			catch (FacadeException oEx)
			{
				MessageBox.Show (this, oEx.Message ,Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

			}  
			catch (Exception oEx)
			{
				MessageBox.Show (this,CustomMessage.Get (oEx),Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Moves row index one step up or down in dtbRateDetail and rebinds the grid. The neighbour
		/// at index - 1 or index + 1 must exist; the button state set by the callers and by
		/// EnableUpDownButtons is what keeps a move inside the table.
		/// </summary>
		private void MoveRow(int index , bool isUp)
		{
			// Example: index 3 moving up targets 2; moving down targets 4.
			int insertRow = isUp ? index - 1 : index + 1;
			
			//New Row will be inserted in the specified position
			DataRow rw = dtbRateDetail.NewRow();

			//Copying data from data row 
			for (int r = 0; r < dtbRateDetail.Columns.Count; r ++)
			{
				// The values are copied into a new row so it can be inserted after the original
				// row is removed.
				rw[r] = dtbRateDetail.Rows[index][r];
			}

			// Both TierNo and EffectiveDate of the moving row and its neighbour are read before
			// any change, for the swap test below.
			byte tierNo = Convert.ToByte(rw["TierNo"]);
			byte replaceTierNo = Convert.ToByte(this.dtbRateDetail.Rows[insertRow]["TierNo"]);
			DateTime effDate = Convert.ToDateTime(rw["EffectiveDate"]);
			DateTime replaceEffDate = Convert.ToDateTime(this.dtbRateDetail.Rows[insertRow]["EffectiveDate"]);
			//Create the new row and before insert the new row it will check weather the inserted row will
			//in same position in rates based on the date
			if ((isUp && replaceTierNo < tierNo && replaceEffDate == effDate) || !isUp && replaceTierNo > tierNo && replaceEffDate == effDate )
			{
				// TierNo values are swapped only within one effective date. Example: tier 3 moving
				// up over tier 2 of the same date becomes 2 and the neighbour becomes 3. Across
				// different dates the row moves but keeps its TierNo.
				rw["TierNo"] = replaceTierNo;
				this.dtbRateDetail.Rows[insertRow]["TierNo"] = tierNo;
			}

			// Removal shifts later rows down by one. Moving down from 2 removes it, and inserting
			// at 3 then places it after the old row 3; moving up from 3 and inserting at 2 places
			// it before the old row 2.
			dtbRateDetail.Rows.RemoveAt(index);
			dtbRateDetail.Rows.InsertAt(rw,insertRow);
			// Commits the swap and the reinsertion so every row in the table reads as Unchanged.
			dtbRateDetail.AcceptChanges();
			// The grid is bound to a separate copy of the table, which matches dtbRateDetail as of
			// this move.
			grdChargeCalculation.DataSource = dtbRateDetail.Copy();

			grdChargeCalculation.Refresh();

			//Enable OK button and set blnTextChanged to true
			EnableButton();

			// Update the cell position
			grdChargeCalculation.CurrentCell = new DataGridCell(insertRow, grdChargeCalculation.CurrentCell.ColumnNumber);

			//Unselect all rows and select the proper row 

			for (int i = 0; i < ((DataTable)grdChargeCalculation.DataSource).Rows.Count; i++)
			{
				// Clears every selection so that only the moved row is highlighted afterwards.
				grdChargeCalculation.UnSelect( i );
			}

			grdChargeCalculation.Select(insertRow);
			// Tells the calling click handler that a move happened, so it updates the buttons.
			blnHasMoved =true;
		}


		/// <summary>
		/// Enable the OK button,set blnTextChanged= true
		/// </summary>
		private void EnableButton()
		{
			// Marks the form as changed and makes sure OK can be pressed after a tier move.
			if (!blnTextChanged)
			{
				blnTextChanged = true;
			}
			if(!ocgRateBase.NordabexOKBtn.Enabled)
			{
				ocgRateBase.NordabexOKBtn.Enabled = true;
			}
		}

		/// <summary>
		/// Saves the rate. It fills in a default, validates, copies the form into entities, builds
		/// the tax, fee and tier arrays, serializes everything to XML, calls the remote create or
		/// edit, and then closes. Any exception leaves the form open with a message.
		/// </summary>
		private void ocgRateBase_OKClicked()
		{

			string strRateXml = null;
			string strRateSlip = null;
			string strRateTax = null;
			string strRateDtlXml = null;
			string strRateAvgXml = null;
			string strRateUsgXml = null;
			string strRateDelXML = null;
			string strRateUsageFactorXML = null;
			string strRateSeasonalXML = null;
			string allowanceXml = null;
			string rateUsageMeasurementTypeXml = null;

			try
			{
				//user can have Minimum Charge with effective date and can not add value in Minimum charge, 
				//so default value is setting for this case
				if (ltgMaxAmount.TextBoxText.Trim().Length == 0) 
				{
					// Filled in before validation, so an empty amount is saved as zero and does
					// not fail the checks.
					ltgMaxAmount.TextBoxText = "0.00"; 
				}

				// OkToSave has already shown its own message when it returns false.
				if (OkToSave())
				{
					//converts Form-Data to Rates-Entity
					objFormatter.CloneFormToEntity (this, objFormRates, objRatesEldato);

					objFormatter.CloneFormToEntity (this, this.objFormRateUsage, objRateUsage);
					// The override ID is fixed to 1 on both the entity and its form-side
					// counterpart.
					objRateUsage.RateOverrideID=1;
					this.objFormRateUsage.RateOverrideID ="1";
					objFormatter.CloneFormToEntity (this.tpAvgBilling, this.objFormRateAvg, objRateAvg);

					objRatesEldato.UserAltered = NORDABEXInit.UserIDNo;
					objRateUsage.UserAltered=NORDABEXInit.UserIDNo;
					tpUsageFactor.UserAltered = NORDABEXInit.UserIDNo;
					objFormRateUsage.UserAltered=NORDABEXInit.UserIDNo.ToString();
					objRateAvg.UserAltered=NORDABEXInit.UserIDNo;
					objFormRateAvg.UserAltered=NORDABEXInit.UserIDNo.ToString();
					//MeteredServiceID
					objRatesEldato.PrimeServiceID =(int)lcgAltServiceID.ComboBoxSelectedValue;
					// Stores 1 when prorating is checked and 0 otherwise.
					objRatesEldato.RateChangeMethodID = chkProrateChange.Checked == false ? Convert.ToInt16(0) : Convert.ToInt16(1);

					//Set Tax
					RateTax [] objRateTaxArr = GetTaxes();
					// Fees and taxes reuse entries already held in objRateFeeArr and
					// objRateTaxArr, so existing rows keep their state.
					RateSLIP [] objRateFeeArr = GetFees();
					RateDetail [] objRateDetailELDATOArr = GetRateDetails();

					//Update the form mode of the rate and its parts
					if (objRatesEldato.FormMode == (int)FormModes.New)
					{
						// For a new rate, the rate itself, its usage, its average settings and the
						// usage-factor page are all marked New and stamped with the current time.
						tpUsageFactor.FormMode = (int)FormModes.New;
						objRatesEldato.DateAltered = DateTime.Now;
						objRateUsage.DateAltered = DateTime.Now;
						objRateUsage.FormMode =(int)FormModes.New;
						objRateAvg.DateAltered = DateTime.Now;
						objRateAvg.FormMode=(int)FormModes.New;
					}
					else
						if (objRatesEldato.FormMode == (int)FormModes.Edit)
					{
						// For an edit, the usage-factor page is tied to the existing rate ID
						// before its XML is built.
						tpUsageFactor.FactorRateID = objRatesEldato.RateID;
						tpUsageFactor.FormMode = (int)FormModes.Edit;
						objRateUsage.FormMode =(int)FormModes.Edit;
						objRateAvg.FormMode =(int)FormModes.Edit;
					}

					// IDs collected in arlDelList are sent only with an edit, as strRateDelXML.
					string [] strRateDelArr = (string[]) arlDelList.ToArray (typeof (string));
				   
					strRateXml = this.objFormatter.GetXML(objRatesEldato) ; 

					if (objRateUsage.UsageGLCodeID==-1) {	objRateUsage.UsageGLCodeID=0;}//here User can select blank. and we save it as zero
					strRateUsgXml = this.objFormatter.GetXML(objRateUsage) ; 
					strRateAvgXml = this.objFormatter.GetXML (objRateAvg);

					strRateDtlXml = this.objFormatter.GetXML(objRateDetailELDATOArr) ; 
					strRateSlip = this.objFormatter.GetXML(objRateFeeArr) ; 
					strRateTax = this.objFormatter.GetXML(objRateTaxArr) ; 
					strRateDelXML = this.objFormatter.GetXML(strRateDelArr) ; 
					// The usage-factor, seasonal, allowance and measurement-type sections build
					// their own XML rather than going through objFormatter.
					strRateUsageFactorXML = tpUsageFactor.GetFactorXML();
					strRateSeasonalXML = SeasonalRate.GetXml();
					allowanceXml = tpUsageAllowance.GetXml();
					rateUsageMeasurementTypeXml = dsRateUsageMeasurementType.GetXml();

					if (objRatesEldato.FormMode == (int)FormModes.New)

					{
						// A create sends no deletion list; apart from that, it takes the same XML
						// pieces as the edit call below, plus objRateTierMultiplier.
						RemoteObjects.Invoke<IRates2>(objRates =>  objRates.CreateConsumptionRate 
							(strRateXml, strRateSlip, strRateTax, strRateDtlXml, 
							strRateAvgXml, strRateUsgXml, strRateUsageFactorXML,
							strRateSeasonalXML, allowanceXml, rateUsageMeasurementTypeXml, objRateTierMultiplier));
					}
					else
					{
						RemoteObjects.Invoke<IRates2>(objRates =>  objRates.EditConsumptionRate 
							(strRateXml, strRateSlip, strRateTax, strRateDtlXml, 
							strRateAvgXml, strRateUsgXml, strRateDelXML, strRateUsageFactorXML, 
							strRateSeasonalXML, allowanceXml, rateUsageMeasurementTypeXml, objRateTierMultiplier));
					}
					//We set the Text-Update-indicator as false
					blnTextChanged=false;
					// Close the form
					this.Close();
				}
				else
				{
					return;
				}
			}
			catch (FacadeException oEx)
			{
				// Facade errors are formatted with the error provider and the form; any other
				// error is reported as Unhandled.
				MessageBox.Show(this,CustomMessage.Get (oEx,eprBase,this),this.Text,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
			catch(Exception oEx)
			{
				MessageBox.Show(this,CustomMessage.Get (oEx,Enumerations.ErrorType.Unhandled),this.Text,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns true only when the main validation and the allowance page both pass and at least
		/// one tier row exists.
		/// </summary>
		private bool OkToSave()
		{

			bool valid = ValidateData();
			bool allowanceValid = tpUsageAllowance.IsValidData();
			if (!valid || !allowanceValid)
			{
				// Example: if the main fields pass but the allowance data fails, the allowance tab
				// is brought forward before the message shows. If the main fields fail, the tab
				// stays where it is.
				if (valid && !allowanceValid)
				{
					this.tpcRateBase.SelectedTab = this.tpUsageAllowance;
				}
				MessageBox.Show (this, CustomMessage.Get (Enumerations.ErrorType.Validation),Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			//Check to see that a tier row has been added
			if (dtbRateDetail.Rows.Count == 0)
			{
				// Message 227 is shown when the rate has no tier rows at all.
				MessageBox.Show	(Globalization.GetMessage (227.ToString()), this.Text,
					MessageBoxButtons.OK,  MessageBoxIcon.Error);
				return false;
			}

			
			return true;
		}

        /// <summary>
        /// Renumbers TierNo from 1 upward for the rows whose EffectiveDate matches datestr. A null
        /// or unparsable string returns without changing anything.
        /// </summary>
        private void ReOrderTier(string datestr)
        {
            if (datestr == null)
                return;

            try
            {
                // Used only as a parse check; a parse failure ends the method before any change.
                Convert.ToDateTime(datestr);

            }
            catch (Exception) { return; }

            // Pending edits are committed before filtering so that the Select below sees current
            // values.
            dtbRateDetail.AcceptChanges();

            // The filter compares against the short date text, so it follows the current culture's
            // date format. The "1 = 1" prefix is always true.
            string selectString = " 1 = 1 AND EffectiveDate = '" + Convert.ToDateTime(datestr).ToShortDateString() + "'";

            DataRow[] selectedRows = dtbRateDetail.Select(selectString);

            for (int i=0;i<selectedRows.Length;i++)
            {
                selectedRows[i].BeginEdit();
                // Example: three rows with that date, in the order Select returns them, get tiers
                // 1, 2 and 3.
                selectedRows[i]["TierNo"] = i + 1;
                selectedRows[i].EndEdit();

            }

            dtbRateDetail.AcceptChanges();
            return;
        }

		/// <summary>
		/// Sets the move buttons from the current row's position, the form mode and permission, the
		/// neighbouring effective dates after a move, and finally ViewOnly.
		/// </summary>
		private void EnableUpDownButtons()
		{
			try
			{
				//at least need 2 data to move up or move down otherwise do not need to enable any buttons
				if (dtbRateDetail.Rows.Count > 1 )
				{
					grdChargeCalculation.Select(grdChargeCalculation.CurrentRowIndex );
					// First row: up off, down on. Last row: down off, up on. Any row in between:
					// both on.
					if (grdChargeCalculation.CurrentRowIndex  == 0)
					{
						btnMoveUp.Enabled = false;
						btnMoveDown.Enabled = true;
					}
					else
					{
						btnMoveDown.Enabled = true;
					}


					if (grdChargeCalculation.CurrentRowIndex  == dtbRateDetail.Rows.Count  - 1)
					{
						btnMoveDown.Enabled = false;
						btnMoveUp.Enabled = true;
					}
					else
					if (grdChargeCalculation.CurrentRowIndex!=0) 
					{
						btnMoveUp.Enabled = true;
					}
				}

				// Because && binds tighter than ||, View mode turns both buttons off unless the
				// permission is Add and the rate is not in Edit mode.
				if (objRatesEldato.FormMode == (int)FormModes.Edit && 
					FormMode == FormModes.View &&
					this.PermissionID == (int)Permission.Add ||
					(this.PermissionID != (int)Permission.Add && FormMode == FormModes.View))
				{
					btnMoveUp.Enabled = false;
					btnMoveDown.Enabled = false;
				}
                // After a move, each direction stays on only if the neighbour on that side has the
                // same EffectiveDate.
                if(blnHasMoved)
                {
                    CurrencyManager cm = (CurrencyManager)grdChargeCalculation.BindingContext[grdChargeCalculation.DataSource];
                    if (cm.Position > 0)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position - 1]["EffectiveDate"]))
                        {
                            btnMoveUp.Enabled = false;
                        }
                        else
                        {
                            btnMoveUp.Enabled = true;
                        }
                    }
                    if (cm.Position < dtbRateDetail.Rows.Count - 1)
                    {
                        if (!((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position]["EffectiveDate"].Equals(((DataTable)grdChargeCalculation.DataSource).Rows[cm.Position+1]["EffectiveDate"]))
                        {
                            btnMoveDown.Enabled = false;
                        }
                        else
                        {
                            btnMoveDown.Enabled = true;
                        }
                    }
                }
                // Each button stays enabled only if ViewOnly is true.
                btnMoveDown.Enabled &= this.ViewOnly;
                btnMoveUp.Enabled &= this.ViewOnly;

			}
			catch (FacadeException oEx)
			{
				MessageBox.Show (this, oEx.Message ,Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

			}  
			catch (Exception oEx)
			{
				MessageBox.Show (this,CustomMessage.Get (oEx),Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region DataHandle

		/// <summary>
		/// Builds one RateDetail per row of dtbRateDetail, in table order, so the tier order set by
		/// the move buttons is kept. Each row goes through a FormRateDetail before being cloned
		/// into the entity.
		/// </summary>
		private RateDetail [] GetRateDetails ()
		{
			FormRateDetail [] objFormRateDetail = new FormRateDetail [dtbRateDetail.Rows.Count] ; 
			RateDetail [] objRatesDtlELDATOArr = new RateDetail [dtbRateDetail.Rows.Count]; 
			for (int i = 0; i < dtbRateDetail.Rows.Count; i++)
			{
				objFormRateDetail [i] = new FormRateDetail ();
				objRatesDtlELDATOArr [i] = new RateDetail ();
				objFormRateDetail [i].Refresh();
				objRatesDtlELDATOArr [i].Refresh();
				objFormatter.CloneDatasetToFormProperty (dtbRateDetail, objFormRateDetail[i], i);
				objFormatter.CloneFormPropertyToEntity (objFormRateDetail[i], objRatesDtlELDATOArr[i] );
				objRatesDtlELDATOArr [i].UserAltered = NORDABEXInit.UserIDNo;

				// A row counts as new when the whole rate is new or the row has no RateID yet;
				// such rows are stamped and given the consumption detail type.
				if (objRatesEldato.FormMode == (int)FormModes.New || objRatesDtlELDATOArr [i].RateID == 0)
				{ 
					objRatesDtlELDATOArr [i].FormMode = (int)FormModes.New; 
					objRatesDtlELDATOArr [i].DateAltered = DateTime.Now;
					objRatesDtlELDATOArr [i].RDTypeID = (int)NORDABEX.UMS.FCL.Utils.Enumerations.RDType.Consumption; 
				}
				// In Edit mode every detail row is tied to the parent rate's ID, including rows
				// that were just marked New.
				if (objRatesEldato.FormMode == (int)FormModes.Edit)
				
					objRatesDtlELDATOArr[i].RateID = objRatesEldato.RateID; 
				
			}	
			return objRatesDtlELDATOArr;
		}

		/// <summary>
		/// Adds one fee entry for each of interest, lien, penalty and shut-off whose company flag
		/// is on and whose combo has a value. If none apply, the array is empty.
		/// </summary>
		private RateSLIP [] GetFees ()
		{
			ArrayList arlSLIP = new ArrayList(); 
			RateSLIP objSLIP = null; 

			if (CompanyTaxAndFees.WillCalcInterest && lcgInterestCode.ComboBoxSelectedValue!=null)
			{ 
				objSLIP = GetRateSLIP (Enumerations.SLIPType.Interest); 
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgInterestCode.ComboBoxSelectedValue); 
				arlSLIP.Add (objSLIP); 
			} 

			if (CompanyTaxAndFees.WillCalcLien && lcgLienCode.ComboBoxSelectedValue!=null)
			{ 
				objSLIP = GetRateSLIP (Enumerations.SLIPType.Lien); 
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgLienCode.ComboBoxSelectedValue); 
				arlSLIP.Add (objSLIP); 
			} 

			if (CompanyTaxAndFees.WillCalcPenalty && lcgPenaltyCode.ComboBoxSelectedValue!=null)
			{ 
				objSLIP = GetRateSLIP (Enumerations.SLIPType.Penalty); 
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgPenaltyCode.ComboBoxSelectedValue); 
				arlSLIP.Add (objSLIP); 
			}
			if (CompanyTaxAndFees.WillCalcShutOff && lcgShutoffCode.ComboBoxSelectedValue!=null)
			{ 
				objSLIP = GetRateSLIP (Enumerations.SLIPType.Shutoff); 
				objSLIP.SLIPCodeID = Convert.ToInt32(lcgShutoffCode.ComboBoxSelectedValue); 
				arlSLIP.Add (objSLIP); 
			} 

			return (RateSLIP []) arlSLIP.ToArray (typeof (RateSLIP));
		}

		/// <summary>
		/// Returns the matching slip from objRateFeeArr, stamped with the current user, or
		/// otherwise a new slip for the current rate.
		/// </summary>
		private RateSLIP GetRateSLIP (Enumerations.SLIPType enmSLIPType)
		{
			// check for an existing slip
			int SLIPTypeID = (int)enmSLIPType;
			if (objRateFeeArr!=null)
			{
				foreach (RateSLIP rateSLIP in objRateFeeArr)
				{
					if (rateSLIP.SLIPTypeID == SLIPTypeID)
					{
						rateSLIP.UserAltered = NORDABEXInit.UserIDNo;
						return rateSLIP;
					}
				}
			}
			return new RateSLIP ()
			{
				FormMode = (int)FormModes.New,
				RateID  = objRatesEldato.RateID,
				DateAltered = DateTime.Now,
				SLIPTypeID = SLIPTypeID, 
				UserAltered = NORDABEXInit.UserIDNo
			};
		}


		/// <summary>
		/// Same pattern as GetFees for the city, county, federal, other and state taxes. Each tax
		/// is included only when its company flag is on and its combo has a value.
		/// </summary>
		private RateTax [] GetTaxes ()
		{
			ArrayList arlTax = new ArrayList(); 
			RateTax objTax = null; 

			if (CompanyTaxAndFees.WillCalcCityTax && lcgCity .ComboBoxSelectedValue !=null) 
			{ 
				objTax = GetRateTax (Enumerations.TaxType.City); 
				objTax.TaxID = Convert.ToInt32(lcgCity.ComboBoxSelectedValue); 
				arlTax.Add (objTax); 
			} 

			if (CompanyTaxAndFees.WillCalcCountyTax && lcgCounty.ComboBoxSelectedValue!=null)			
			{ 
				objTax = GetRateTax (Enumerations.TaxType.County); 
				objTax.TaxID = Convert.ToInt32(lcgCounty.ComboBoxSelectedValue); 
				arlTax.Add (objTax); 
			} 

			if (CompanyTaxAndFees.WillCalcFedTax && lcgFederal.ComboBoxSelectedValue!=null)						
			{ 
				objTax = GetRateTax (Enumerations.TaxType.Federal); 
				objTax.TaxID = Convert.ToInt32(lcgFederal.ComboBoxSelectedValue); 
				arlTax.Add (objTax); 
			}

			if (CompanyTaxAndFees.WillCalcOtherTax && lcgOther.ComboBoxSelectedValue!=null)
			{ 
				objTax = GetRateTax (Enumerations.TaxType.Other); 
				objTax.TaxID = Convert.ToInt32(lcgOther.ComboBoxSelectedValue); 
				arlTax.Add (objTax); 
			} 

			if (CompanyTaxAndFees.WillCalcStateTax && lcgState.ComboBoxSelectedValue!=null)						
			{ 
				objTax = GetRateTax (Enumerations.TaxType.State); 
				objTax.TaxID = Convert.ToInt32(lcgState.ComboBoxSelectedValue); 
				arlTax.Add (objTax); 
			} 

			return (RateTax [])arlTax.ToArray (typeof (RateTax));	
		}

		/// <summary>
		/// The tax type is converted to a byte to match TaxTypeID. A match in objRateTaxArr is
		/// reused; otherwise a new entry is created for the current rate.
		/// </summary>
		private RateTax GetRateTax (Enumerations.TaxType enmTaxType)
		{
			// check for an existing tax
			byte TaxTypeID = Convert.ToByte((int)enmTaxType);
			if (objRateTaxArr!=null)
			{
				foreach (RateTax rateTax in objRateTaxArr)
				{
					if (rateTax.TaxTypeID == TaxTypeID)
					{
						rateTax.UserAltered = NORDABEXInit.UserIDNo;
						return rateTax;
					}
				}
			}
			return new RateTax ()
			{
				FormMode = (int)FormModes.New,
				RateID  = objRatesEldato.RateID,
				DateAltered = DateTime.Now,
				TaxTypeID = TaxTypeID, 
				UserAltered = NORDABEXInit.UserIDNo
			};
		}

		#endregion

		private void PopulateCombos()
		{
			// A single remote call returns every lookup table used below, and each combo reads its
			// table by name from dsConsumptionCombo.
			dsConsumptionCombo = RemoteObjects.Invoke<IRatesUtils, DataSet>
				(objRateUtils => objRateUtils.PrepopulateConsumptionRate (NORDABEXInit.CompanyID, 1, 2, 4));

			DataTable dtbConsumptionCombo = dsConsumptionCombo.Tables ["ConsumptionCode"];
			PopulateGlCombo (dtbConsumptionCombo);

			DataTable dtbMeteredService = dsConsumptionCombo.Tables ["MeteredService"];
			PopulateMeteredService(dtbMeteredService);

			DataTable dtbMeasureUnit = dsConsumptionCombo.Tables ["Uom"];
			PopulateMeasureUnit(dtbMeasureUnit);

			DataTable dtbRateComm = dsConsumptionCombo.Tables ["ComodityAdj"];
			PopulateRate(dtbRateComm);

			DataTable dtbAvgOption = dsConsumptionCombo.Tables ["UsageCalculation"];
			PopulateUsageCalcMethod (dtbAvgOption);

			DataTable dtbAvgRange = dsConsumptionCombo.Tables ["ConsumptionType"];
			PopulateAvgRange(dtbAvgRange);

			DataTable dtbRoundDirection = dsConsumptionCombo.Tables ["RoundDirection"];
			PopulateRoundDirection(dtbRoundDirection);

			DataTable dtbRoundIncriment = dsConsumptionCombo.Tables ["RoundIncrement"];
			PopulateRoundIncriment(dtbRoundIncriment);

            DataTable dtbAvgComparision = dsConsumptionCombo.Tables["AvgComparision"];
            PopulateAvgCCM(dtbAvgComparision);

			DataTable dtbNoUsageOption = dsConsumptionCombo.Tables ["NoofUsageBill"];
			PopulateNoUsageOption(dtbNoUsageOption);

			DataTable dtbFirstUsageOption = dsConsumptionCombo.Tables ["FirstUsageBill"];
			PopulateFirstUsageOption(dtbFirstUsageOption);

			DataTable dtbRegularUsageOption = dsConsumptionCombo.Tables ["RegularUsageBill"];
			PopulateRegularUsageOption(dtbRegularUsageOption);

			DataTable dtbLastUsageOption = dsConsumptionCombo.Tables ["LastUsageBill"];
			PopulateLastUsageOption(dtbLastUsageOption);

			DataTable dtbBillDateOption = dsConsumptionCombo.Tables ["BillDate"];
			PopulateBillDateOption(dtbBillDateOption);

			// Get The Estimation Method and Factor details
			DataSet dsMethodAndFactor = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrePopulateRateEstimate(false));

			PopulateEstimationCombos(dsMethodAndFactor);

			this.lcgAverageAggregationOptionID.ComboBoxDisplayMember = "Description" ;
			this.lcgAverageAggregationOptionID.ComboBoxValueMember = "AverageAggregationOptionID" ;
			// The averaging-option combo is bound directly to a table of the same dataset.
			this.lcgAverageAggregationOptionID.ComboBoxDataSource = dsConsumptionCombo.Tables [ "AverageAggregationOption" ];
			// Each label's text is looked up in the resources using the control's Tag as the key.
			this.ltgTopN.LabelText =ResourceHolder.GetString(this.ltgTopN.Tag.ToString ());
			this.ltgCustomAveragingRoutine.LabelText=ResourceHolder.GetString(this.ltgCustomAveragingRoutine.Tag.ToString ());
			this.ltgMinBills.LabelText=ResourceHolder.GetString(this.ltgMinBills.Tag.ToString ());
			this.ltgMinUsage.LabelText=ResourceHolder.GetString(this.ltgMinUsage.Tag.ToString ());
			this.ltgMaxUsage.LabelText=ResourceHolder.GetString(this.ltgMaxUsage.Tag.ToString ());
		}
	}
}
