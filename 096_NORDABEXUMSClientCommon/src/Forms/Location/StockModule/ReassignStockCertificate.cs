/*
 * Edit form that moves a stock certificate from its current location to another location chosen by
 * number. The constructor loads the certificate and current location through ILocation before
 * building the controls, and PreLoadData shows them read-only. The new location comes from Search,
 * which runs from the lookup button or when the user leaves the edited text box. Search stores the
 * chosen ID, typing resets it, and Save refuses to send while the ID is 0.
 */
using NORDABEX.UMS.Client.Presentation.Properties;
using NORDABEX.UMS.FWK.UI.Button;
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using ModelSearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

namespace NORDABEX.UMS.Client.Common.Forms.Location.StockModule
{
    public partial class ReassignStockCertificate : NordabexBaseEditForm
    {
        private DataTable dtbSearchResult;
        private DataTable dtbLocationSearchResult;
        private readonly int StockCertificateID;
        private readonly string CertificateNo;
        private readonly string CurrentLocationNo;
        private readonly int CurrentLocationID;
        private string ReassignLocationNo;
        /// <summary>
        /// 0 means no search has found a location since the text box was last edited; Save treats
        /// this as no location chosen.
        /// </summary>
        private int ReassignLocationID;
        /// <summary>
        /// Set on every text change and cleared after each search, so leaving the box searches
        /// again only when the text was edited.
        /// </summary>
        private bool blnReassignLocationChanged;

        public ReassignStockCertificate(int stockCertificateID)
        {
            // Reads only the first row; if the service returns no rows, Rows[0] throws and the
            // form is not created.
            var dtbResult = RemoteObjects.Invoke<ILocation, DataTable>(r => r.GetReassignStockCertificateInfo(stockCertificateID));

            StockCertificateID = stockCertificateID;
            CertificateNo = dtbResult.Rows[0]["CertificateNo"].ToString();
            CurrentLocationNo = dtbResult.Rows[0]["CurrentLocationNo"].ToString();
            CurrentLocationID = Convert.ToInt32(dtbResult.Rows[0]["CurrentLocationID"].ToString());
            ReassignLocationNo = null;
            ReassignLocationID = 0;
            blnReassignLocationChanged = false;

            InitializeComponent();
        }

        public override bool PreLoadData()
        {
            ltgCertificateNo.TextBoxText = CertificateNo;
            ltgCurrentLocation.TextBoxText = CurrentLocationNo;
            return base.PreLoadData();
        }

        private void btnLocationLookup_Click(object sender, EventArgs e)
        {
            try
            {
                dtbLocationSearchResult = Search(ltgReassignLocation.TextBoxText, SearchType.Location, true);
                blnReassignLocationChanged = false;
                // The lookup passes the raw text without padding and shows the search form. OK is
                // enabled only if the box holds text after the search.
                if (!string.IsNullOrEmpty(ltgReassignLocation.TextBoxText))
                    ocgOKCancel.OKBtnEnabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ltgReassignLocation_TextBoxLeave()
        {
            try
            {
                if (blnReassignLocationChanged && ltgReassignLocation.TextBoxText != null
                    && ltgReassignLocation.TextBoxText != "")
                {
                    // Pads the typed number with leading zeros to the configured length; for
                    // example, with a length of 6, "42" becomes "000042". It then searches without
                    // showing the form. If no row matches, Search leaves the ID at 0 and this
                    // message is shown.
                    dtbLocationSearchResult = Search(ltgReassignLocation.TextBoxText.PadLeft(AccessManager.LocationNoLength, '0'),
                        SearchType.Location, false);
                    if (ReassignLocationID == 0)
                    {
                        MessageBox.Show(Globalization.GetMessage(ClientExceptionName.Invalid_Location_No), "Reassign Stock Certificate",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Cleared after the search because Search writes the text box, which can raise
                    // TextBoxTextChanged and set the flag again.
                    blnReassignLocationChanged = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ltgReassignLocation_TextBoxTextChanged()
        {
            try
            {
                blnReassignLocationChanged = true;
                // Any edit drops the location found earlier, so a changed number must be searched
                // again before Save accepts it.
                ReassignLocationID = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override bool Save()
        {
            try
            {
                if (ltgReassignLocation.TextBoxText == "" || ltgReassignLocation.TextBoxText == "")
                {
                    this.SetError(this.ltgReassignLocation,
                        Globalization.GetMessage(
                            ((int)ClientExceptionName.ENTER_THE_REASSIGN_LOCATION_NO).ToString()));
                    return false;
                }
                // Text that was typed but never matched by a search still has ID 0 and gets the
                // same error as an empty box.
                if (ReassignLocationID == 0)
                {
                    this.SetError(this.ltgReassignLocation,
                        Globalization.GetMessage(
                            ((int)ClientExceptionName.ENTER_THE_REASSIGN_LOCATION_NO).ToString()));
                    return false;
                }
                RemoteObjects.Invoke<ILocation>(r => r.ReassignStockCertificate(StockCertificateID, CurrentLocationID,
                    ReassignLocationID, AccessManager.UserIDNo));
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public virtual DataTable Search(string searchText, SearchType searchType, bool showSearchForm)
        {
            try
            {
                dtbSearchResult = AccessManager.CUSIMDI.UmsExtendedMethods.GetSearchResult(ModelSearchType.Location, searchText, this, showSearchForm);
                // Only the first row is used when several locations match. The ID is written after
                // the text, so if setting the text raises TextBoxTextChanged, that handler's reset
                // to 0 happens before the new ID is stored.
                if (dtbSearchResult != null && dtbSearchResult.Rows.Count > 0)
                {
                    this.ClearError(this.ltgReassignLocation);
                    ltgReassignLocation.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                    ReassignLocationNo = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                    ReassignLocationID = Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"].ToString());
                }
                else
                {
                    // No match clears the box and both reassign fields, which keeps Save blocked.
                    ltgReassignLocation.TextBoxText = null;
                    ReassignLocationNo = null;
                    ReassignLocationID = 0;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // dtbSearchResult is a field, so after a caught exception this returns the table from
            // the previous search, or null if no search has run.
            return dtbSearchResult;
        }
    }
}
