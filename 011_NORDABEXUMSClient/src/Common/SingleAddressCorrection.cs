/*
 * Sends an address to the active addressing service for CASS certification and reports the outcome
 * as an AddressCertificationResultType. WPF message boxes ask the user to accept a correction,
 * continue past a warning, or continue when the address is not found. An accepted correction is
 * copied onto the caller's Address object in place. Casing follows NORDABEXInit.IsTextUpperCase,
 * and the state ID comes from a States table that is fetched from the code library service on
 * first use and cached on the instance. CanCertify lets callers check for CASS support beforehand,
 * and AddressDesc labels the dialogs. CertifyAddress reduces the detailed result to a bool.
 */
using System;
using System.Data;
using System.Text;
using System.Windows;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using MessageBox = System.Windows.MessageBox;
using System.ServiceModel;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Keep one instance per screen to reuse the cached States table and the AddressDesc label
    /// across calls.
    /// </summary>
    public class SingleAddressCorrection
    {
        #region Constants
        /// <summary>
        /// Base dialog caption. GetMessageBoxTitle appends AddressDesc when one is set.
        /// </summary>
        private const string MESSAGE_BOX_CAPTION = "CASS Module Response";
        #endregion Constants

        #region Private Attributes
        /// <summary>
        /// Short label for the address being checked. It appears in dialog titles and, lower-cased,
        /// inside the not-found message.
        /// </summary>
        private string strAddressDesc;
        /// <summary>
        /// Filled lazily by GetStateAbv or GetStateID, or up front through States.
        /// </summary>
        private System.Data.DataTable dtbState;
        #endregion Private Attributes

        #region Enumerators

        /// <summary>
        /// Defines the result of a certification.
        /// </summary>
        public enum AddressCertificationResultType
        {
            /// <summary>
            /// User accepted the correction of address.
            /// </summary>
            CorrectionAccepted,

            /// <summary>
            /// Inquiry got a result, however the user declined the correction of address.
            /// </summary>
            CorrectionDeclined,

            /// <summary>
            /// Address could not be found at all, but user agreed to continue.
            /// </summary>
            AddressNotFoundUserWantsToContinue,

            /// <summary>
            /// Address could not be found at all, and user agreed to cancel.
            /// </summary>
            AddressNotFoundUserWantsToCancel,

            /// <summary>
            /// Exception or other error occurred. Address cannot be certified.
            /// </summary>
            Error
        };

        #endregion Enumerators

        #region Public Attributes

        /// <summary>
        /// Server will throw un-necessary one general exception, instead of specific
        /// exceptions. Hence no point of certifying the address, if the server lacks
        /// Supporting CASS
        /// </summary>
        public static bool CanCertify()
        {
            // Do not cache, the SAS may have been changed at the server.
            var c = WcfFactoryController.Invoke<IAddressingService, AddressingProviderCapabilities>(a => a.GetActiveProviderCapabilities());
            // Each call queries the service afresh. The result is true only when the Cass flag is
            // among the provider's capabilities.
            return c.HasFlag(AddressingProviderCapabilities.Cass);
        }

        public string AddressDesc
        {
            get
            {
                return this.strAddressDesc;
            }
            set
            {
                this.strAddressDesc = value;
            }
        }

        /// <summary>
        /// A table supplied here replaces the service lookup. It must have the StateID and StateAbv
        /// columns that the Select filters use.
        /// </summary>
        public System.Data.DataTable States
        {
            get
            {
                return this.dtbState;
            }
            set
            {
                this.dtbState = value;
            }
        }

        #endregion Public Attributes

        #region Public Methods

        /// <summary>
        /// Use this method when you need to take further action based upon the certification results.
        /// </summary>
        /// <param name="address">Address</param>
        /// <returns>Returns detailed information about the result of this operation.</returns>
        public AddressCertificationResultType CertifyAddressWithDetailedResult(Address address)
        {
            // Every path through the try and both catches assigns returnResultType or returns
            // early, so the final return always has a value.
            CertifyAddressResult certResult;
            AddressCertificationResultType returnResultType;

            try
            {
                // Any exception from the service call, including a fault, lands in one of the two
                // catch blocks below and yields Error.
                certResult = WcfFactoryController.Invoke<IAddressingService, CertifyAddressResult>(a => a.CertifySingleAddress(address));

                if (certResult.IsCertified)
                {
                    // Only a certified address that the service changed needs the user's consent.
                    // The prompt shows the corrected address block and its carrier route.
                    if (certResult.AddressChanged)
                    {
                        // BEGIN PBI#72712 - 09/10/2019 - CUS-18481
                        if (MessageBox.Show(CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.CorrectedAddress), new string[] { certResult.AddressBlock, certResult.Address.CarrierRte }), GetMessageBoxTitle(),
                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        // END PBI#72712
                        {
                            // BEGIN PBI#1013 - CUS-18007 - 10/21/2019
                            // If the state changed, make sure to update the StateID accordingly
                            address.StreetNo = ApplyTextCasing(certResult.Address.StreetNo);
                            // Text fields go through ApplyTextCasing so that accepted corrections
                            // match the configured upper-case setting.
                            address.StreetName = ApplyTextCasing(certResult.Address.StreetName);
                            // Unit number and suffix are joined with a space. For example, "ST"
                            // and "APT 4" give "ST APT 4", and an empty unit leaves "ST " with a
                            // trailing space.
                            address.StreetSuffix = ApplyTextCasing(certResult.Address.StreetSuffix)
                                + " " + ApplyTextCasing(certResult.Address.UnitNo);
                            // Cleared because the unit now lives in StreetSuffix, so it is not
                            // repeated.
                            address.UnitNo = string.Empty; // combine unit# with street suffix
                            address.Address1 = ApplyTextCasing(certResult.Address.Address1);
                            address.Address2 = ApplyTextCasing(certResult.Address.Address2);
                            address.City = ApplyTextCasing(certResult.Address.City);
                            // The State object is replaced only when the abbreviation differs. The
                            // new object carries just the ID and the abbreviation, and the ID is 0
                            // if the abbreviation is not in the States table.
                            if (address.State.StateAbv != certResult.Address.State.StateAbv)
                            {
                                address.State = new State() { StateID = GetStateID(certResult.Address.State.StateAbv), StateAbv = certResult.Address.State.StateAbv };
                            }
                            // ZIP code, carrier route and barcode are copied verbatim, without
                            // casing.
                            address.ZIPCode = certResult.Address.ZIPCode;
                            address.CarrierRte = certResult.Address.CarrierRte;
                            address.BarCode = certResult.Address.BarCode;
                            // END PBI#1013
                            returnResultType = AddressCertificationResultType.CorrectionAccepted;
                        }
                        else
                        {
                            // Declining leaves the caller's address untouched.
                            returnResultType = AddressCertificationResultType.CorrectionDeclined;
                        }
                    }
                    else
                    {
                        // Determine if there is a Warning Code
                        if (certResult.ErrorCode >= (int)ClientExceptionName.GeneralAddressingExceptionWarningCode 
                            && certResult.ErrorCode <= (int)ClientExceptionName.GeneralAddressingExceptionDefaultDataClass1WithWarningCode
                            || certResult.ErrorCode == (int)ClientExceptionName.LoadingProviderAssembly)
                        {
                            // Codes between the two warning bounds (inclusive), or equal to
                            // LoadingProviderAssembly, are treated as warnings, since && binds
                            // tighter than ||. Answering No returns CorrectionDeclined at once.
                            var code = ClientExceptionName.GeneralAddressingWarning;
                            if (MessageBox.Show(CustomMessage.Get(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(code.ToString()), 
                                new string[] { certResult.ErrorMsg }), GetMessageBoxTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                            {
                                return AddressCertificationResultType.CorrectionDeclined;
                            }
                        }
                        // A certified, unchanged address counts as accepted even though nothing
                        // was copied.
                        returnResultType = AddressCertificationResultType.CorrectionAccepted;
                    }
                }
                else
                {
                    // Not-certified codes at or above CassServerTimeout are service-side failures.
                    // Timeout and lock-expired get their own messages, and every other code in
                    // that range gets the CassServerCount message.
                    if (certResult.ErrorCode >= (int)ClientExceptionName.CassServerTimeout)
                    {
                        string message;
                        if (certResult.ErrorCode == (int)ClientExceptionName.CassServerTimeout)
                        {
                            message = CustomMessage.Get(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.CassServerTimeout));
                        }
                        else if (certResult.ErrorCode == (int)ClientExceptionName.CassLockExpired)
                        {
                            message = CustomMessage.Get(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.CassLockExpired));
                        }
                        else
                        {
                            message = CustomMessage.Get(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.CassServerCount));
                        }
                        // PBI#9258 - CUS-18480
                        MessageBox.Show(message, GetMessageBoxTitle(), MessageBoxButton.OK);
                        // Service failures report Error, which CertifyAddress still treats as
                        // true.
                        returnResultType = AddressCertificationResultType.Error;
                    }
                    else
                    {
                        // Builds the not-found text line by line. For example, City "Springfield",
                        // state "IL" and ZIP "62701" produce the line "Springfield, IL 62701".
                        var address1FormatMessage = new System.Text.StringBuilder();
                        if (!string.IsNullOrEmpty(address.CareOf))
                            address1FormatMessage.Append(address.CareOf + Environment.NewLine);
                        if (!string.IsNullOrEmpty(address.Address1))
                            address1FormatMessage.Append(address.Address1 + Environment.NewLine);
                        if (!string.IsNullOrEmpty(address.Address2))
                            address1FormatMessage.Append(address.Address2 + Environment.NewLine);
                        if (!string.IsNullOrEmpty(address.Address3))
                            address1FormatMessage.Append(address.Address3 + Environment.NewLine);
                        if (!string.IsNullOrEmpty(address.Address4))
                            address1FormatMessage.Append(address.Address4 + Environment.NewLine);
                        if (!string.IsNullOrEmpty(address.City))
                            address1FormatMessage.Append(address.City + ", ");

                        // Without a ZIP code, the state abbreviation ends the line on its own. A
                        // null State contributes nothing but the separator.
                        if (!string.IsNullOrEmpty(address.ZIPCode))
                        {
                            address1FormatMessage.Append(address.State?.StateAbv + " ");
                            address1FormatMessage.Append(address.ZIPCode + Environment.NewLine);
                        }
                        else
                        {
                            address1FormatMessage.Append(address.State?.StateAbv + Environment.NewLine);
                        }

                        if (!string.IsNullOrEmpty(address.County?.CountyName))
                            address1FormatMessage.Append(address.County?.CountyName + Environment.NewLine);
                        if (!string.IsNullOrEmpty(address.Country?.CountryName))
                            address1FormatMessage.Append(address.Country?.CountryName + Environment.NewLine);
                        // The label is lower-cased to sit mid-sentence in the message. It may be
                        // null if AddressDesc was never set.
                        string addressDesc = this.AddressDesc?.ToLower();
                        var message = CustomMessage.Get(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.AddressNotFound), new string[] { address1FormatMessage.ToString(), addressDesc });
                        // Yes means continue with the uncertified address, and No means cancel.
                        if (MessageBox.Show(message, GetMessageBoxTitle(), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            returnResultType = AddressCertificationResultType.AddressNotFoundUserWantsToContinue;
                        }
                        else
                        {
                            returnResultType = AddressCertificationResultType.AddressNotFoundUserWantsToCancel;
                        }
                    }
                }
            }
            catch (NotSupportedException ex)
            {
                // NotSupportedException is shown as information rather than as an error, but it
                // still yields Error.
                MessageBox.Show(ex.Message, GetMessageBoxTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                returnResultType = AddressCertificationResultType.Error;
            }
            catch (Exception ex)
            {
                // Uses the exception's own message when there is one. Otherwise CustomMessage
                // builds text from the exception.
                if (string.IsNullOrEmpty(ex.Message))
                {
                    MessageBox.Show(CustomMessage.Get(ex), GetMessageBoxTitle(), MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else
                {
                    MessageBox.Show(ex.Message, GetMessageBoxTitle(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                returnResultType = AddressCertificationResultType.Error;
            }

            return returnResultType;
        }

        /// <summary>
        /// This method certifies the user-inputed address. If certification succeeds
        /// it will return true, otherwise it will return false.
        /// </summary>
        /// <param name="address">Address</param>
        /// <returns>Boolean, true if certified, false if failed to certify</returns>
        public bool CertifyAddress(Address address)
        {
            // Only AddressNotFoundUserWantsToCancel blocks the caller. Errors and declined
            // corrections still return true, so saving can go ahead.
            AddressCertificationResultType result = CertifyAddressWithDetailedResult(address);
            switch (result)
            {
                case AddressCertificationResultType.CorrectionAccepted:
                case AddressCertificationResultType.CorrectionDeclined:
                case AddressCertificationResultType.AddressNotFoundUserWantsToContinue:
                case AddressCertificationResultType.Error:
                    return true;

                case AddressCertificationResultType.AddressNotFoundUserWantsToCancel:
                    return false;
            }
            // Reached only for values outside the declared enum members.
            return false;
        }

        // BEGIN PBI#1013 - 10/21/2019 - Added method
        private string ApplyTextCasing(string input)
        {
            // Null or whitespace input is returned as it is. Other text is upper-cased with the
            // current culture only when IsTextUpperCase is on.
            if (!string.IsNullOrWhiteSpace(input))
            {
                if (NORDABEXInit.IsTextUpperCase)
                {
                    return input.ToUpper();
                }
            }

            return input;
        }
        // END PBI#1013

        /// <summary>
        /// Gets the StateAbv of the given stateID. Note this makes a call to
        /// the webservice once, and will keep States table cached for performance
        /// on future calls.
        /// </summary>
        /// <param name="stateID"></param>
        /// <returns></returns>
        public string GetStateAbv(int stateID)
        {
            // Returned unchanged, as an empty string, when no row matches.
            string stateAbv = string.Empty;

            // cache states table
            if (this.dtbState == null)
            {
                // The first call from either lookup loads the table, and later calls from both
                // methods reuse it.
                this.dtbState = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(c => c.ListStates());
            }
            // The numeric ID goes into the filter unquoted. For example, 5 gives "StateID = 5".
            DataRow[] rows = this.dtbState.Select("StateID = " + stateID.ToString());

            if (rows.Length > 0)
            {
                stateAbv = rows[0]["StateAbv"].ToString();
            }

            return stateAbv;
        }

        /// <summary>
        /// Gets the StateID of the given StateAbv. Note this makes a call to
        /// the webservice once, and will keep States table cached for performance
        /// on future calls.
        /// </summary>
        /// <param name="stateAbv"></param>
        /// <returns></returns>
        public int GetStateID(string stateAbv)
        {
            // Stays 0 when no row matches, which is also what an unknown abbreviation produces in
            // the correction path.
            int stateID = 0;

            // cache states table
            if (this.dtbState == null)
            {
                this.dtbState = WcfFactoryController.Invoke<ICodeLibrary, DataTable>(c => c.ListStates());
            }
            // Single quotes are doubled for the DataTable expression syntax, so O'X becomes
            // 'O''X'. A null abbreviation becomes '', which matches only rows whose abbreviation
            // is empty.
            DataRow[] rows = this.dtbState.Select("StateAbv = '" + stateAbv?.Replace("'", "''") + "'");

            if (rows.Length > 0)
            {
                // When several rows match, the first one in the result is used.
                stateID = Convert.ToInt32(rows[0]["StateID"]);
            }

            return stateID;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// With AddressDesc "Billing", the title is "CASS Module Response - Billing". Null or empty
        /// gives the bare caption.
        /// </summary>
        private string GetMessageBoxTitle()
        {
            if (!string.IsNullOrEmpty(this.AddressDesc))
            {
                return string.Format("{0} - {1}", MESSAGE_BOX_CAPTION, this.AddressDesc);
            }
            else
            {
                return MESSAGE_BOX_CAPTION;
            }
        }

        #endregion Private Methods
    }
}
