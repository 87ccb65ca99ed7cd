/*
 * Dialog that asks for a new customer (account) number or location number and returns it
 * zero-padded. The caller sets TypeAccountOrLocation before the form loads: 1 means account and 0
 * means location. PreLoadData then sets the title, the tags and the maximum length for that mode,
 * and FormLoad forces upper-case typing. Save trims and left-pads the entry to the configured
 * length, then asks the remote ILocation service whether the number is taken. Only an unused
 * number is stored in AccountORLocationNo, and Save then returns true.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Common
{
    public partial class NewAccountLocationNo : FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Instances
        /// <summary>
        /// Holds the mode: 1 for account, 0 for location. Any other value leaves the designer
        /// labels in place, and Save defers to the base form.
        /// </summary>
        int blnTypeAccountOrLocation;
        /// <summary>
        /// Written only by a successful Save, so it always holds the trimmed, zero-padded number.
        /// </summary>
        string strAccountORLocationNo;
        #endregion

        #region Properties
        /// <summary>
        /// Must be set before PreLoadData and Save run, because both branch on it.
        /// </summary>
        public int TypeAccountOrLocation
        {
            get
            {
                return blnTypeAccountOrLocation;
            }
            set
            {
                blnTypeAccountOrLocation = value;
            }
        }

        /// <summary>
        /// Meant to be read by the caller after Save has returned true. Before that it is null
        /// unless the caller set it.
        /// </summary>
        public string AccountORLocationNo
        {
            get
            {
                return strAccountORLocationNo;
            }
            set
            {
                strAccountORLocationNo = value;
            }
        }
        #endregion

        #region Contructor
        public NewAccountLocationNo()
        {
            InitializeComponent();
        }
        #endregion

        #region Overriden Events
        /// <summary>
        /// Adapts the shared layout to the mode. The mode's configured length replaces the
        /// designer's fixed maximum length of 12 characters.
        /// </summary>
        public override bool PreLoadData()
        {
            if (TypeAccountOrLocation == 1)
            {
                this.Text = "New Customer No.";
                grpNewAccLoc.Tag = "lblCreateNewLocAccNo";
                ltgAccLocNo.Tag = "ltgAccountNo";
                ltgAccLocNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
            }
            else if (TypeAccountOrLocation == 0)
            {
                this.Text = "New Location No.";
                grpNewAccLoc.Tag = "lblCreateNewLocAccNo2";
                ltgAccLocNo.Tag = "ltgLocationNo";
                ltgAccLocNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
            }

            // Repaints the group, the field and its inner text box after the changes, then moves
            // focus to the input.
            grpNewAccLoc.Refresh();
            ltgAccLocNo.Refresh();
            ltgAccLocNo.NordabexTextBox.Refresh();
            ltgAccLocNo.Focus();
            return base.PreLoadData();
        }
        #region formload
        public override void FormLoad()
        {
            // Upper-case typing keeps the entry in line with the designer's pattern, which allows
            // only A–Z, 0–9, dot, hyphen and underscore.
            DisplayTextUpperCase();
            base.FormLoad();
        }
        #endregion
        protected override bool Save()
        {
            // Clears any error marker left by an earlier failed attempt before validating again.
            SetError(this.ltgAccLocNo, "");
            // The service receives this as its mode argument, 1 for account and 0 for location.
            // The lambda captures the variable, so it must be set before the call.
            int intMode = 0;
            if (TypeAccountOrLocation == 1)
            {
                try
                {

                    intMode = 1;
                    //Validate the account/location no length.
                    ltgAccLocNo.TextBoxText = ltgAccLocNo.TextBoxText.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
                    // A true result is treated as "number already exists". The field is cleared
                    // and Save returns false.
                    if (RemoteObjects.Invoke<ILocation, bool>(r => r.IsValidAccountNoOrLocationNo(ltgAccLocNo.TextBoxText, NORDABEXInit.CompanyID, intMode)))
                    {
                        MessageBox.Show(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(((int)(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.MSG_ACCOUNT_NO_EXISTS)).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgAccLocNo.TextBoxText = string.Empty;
                        ltgAccLocNo.Focus();
                        return false;
                    }

                    // Trimming and padding text that is already padded leaves it unchanged, so
                    // this stores exactly what the service checked.
                    AccountORLocationNo = ltgAccLocNo.TextBoxText.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
                    return true;
                }
                catch (FacadeException ex)
                {
                    string strMessage = ex.Message;

                    // Facade error 90119 marks the field with the raw message and shows the
                    // formatted facade message. Any other facade error shows the raw message.
                    // Exceptions that are not FacadeException are not caught here.
                    if (ex.ErrorCode == 90119)
                    {
                        SetError(ltgAccLocNo, strMessage);
                        strMessage = ResourceHolder.GetMessage(ClientExceptionName.ExceptionOccured);
                        SetControlFocus();
                        MessageBox.Show(this, CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.Facade), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                    {
                        MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }  
            }
            else if (TypeAccountOrLocation == 0)
            {
                intMode = 0;
                // Same padding rule as the account branch, using LocationNoLength. For example,
                // with a length of 6, "42" becomes "000042".
                ltgAccLocNo.TextBoxText = ltgAccLocNo.TextBoxText.Trim().PadLeft(NORDABEXInit.LocationNoLength, '0');
                try
                {
                    //Validate the account/location no length.
                    ltgAccLocNo.TextBoxText = ltgAccLocNo.TextBoxText.Trim().PadLeft(NORDABEXInit.LocationNoLength, '0');
                    // As with accounts, true means the location number is taken, so the user must
                    // enter another one.
                    if (RemoteObjects.Invoke<ILocation, bool>(r => r.IsValidAccountNoOrLocationNo(ltgAccLocNo.TextBoxText, NORDABEXInit.CompanyID, intMode)))
                    {                        
                        MessageBox.Show(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(((int)(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.MSG_LOCATION_NO_EXISTS)).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgAccLocNo.TextBoxText = string.Empty;
                        ltgAccLocNo.Focus();
                        return false;
                    }

                    AccountORLocationNo = ltgAccLocNo.TextBoxText.Trim().PadLeft(NORDABEXInit.LocationNoLength, '0');
                    return true;
                }
                catch (FacadeException ex)
                {
                    string strMessage = ex.Message;

                    // Facade error 90120 is the location counterpart of 90119 and is handled the
                    // same way.
                    if (ex.ErrorCode == 90120)
                    {
                        SetError(ltgAccLocNo, strMessage);
                        strMessage = ResourceHolder.GetMessage(ClientExceptionName.ExceptionOccuredLocationNo);
                        SetControlFocus();
                        MessageBox.Show(this, CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.Facade), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                    {
                        MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            else
            {
                // Any other mode skips the duplicate check entirely and uses the base form's Save.
                return base.Save();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets casing on the inner text box directly, overriding the designer's Normal casing on
        /// the group control.
        /// </summary>
        private void DisplayTextUpperCase()
        {          
            ltgAccLocNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
        }
        #endregion
    }
}
