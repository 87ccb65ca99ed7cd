/*
 * Holds the form input (service URL, username, password and date range), with change notifications
 * and validation attributes. Its constructor loads the stored settings from the remote ITTech
 * service and decodes the stored password. Validation starts switched off, and Controller turns it
 * on when Generate is first run. Controller reads these properties to make the remote call and to
 * fill the report's date parameters.
 */
using System;

using NORDABEX.UMS.TTechCommon;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

using Microsoft.VisualBasic.FileIO;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Client.Common;

using Nordabex.Ums.Security.Cryptography;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.TTechClient
{
    public class ViewModel : ViewModelBase
    {
    #region Data Members

        /// <summary>
        /// Starts empty, but the constructor replaces it with the stored URL.
        /// </summary>
        private string _url = string.Empty;
        private DateTime _fromDate;
        private DateTime _toDate;
        private string _username;
        private string _password;
    #endregion

        #region Properties

        [NordabexRequired("service url")]
        public string Url
        {
            get { return _url; }
            set
            {
                // Notifications are raised only when the value actually changes, so setting the
                // same value again does nothing.
                if (_url != value)
                {
                    OnPropertyChanging(() => Url);
                    _url = value;
                    OnPropertyChanged(() => Url);
                }
            }
        }

        [NordabexRequired("username")]
        [NordabexStringLength(50, ClientExceptionName.GreaterThanTooLong, "Username", "50")]
        public string Username
        {
            get { return _username; }
            set
            {
                if (_username != value)
                {
                    OnPropertyChanging(() => Username);
                    _username = value;
                    OnPropertyChanged(() => Username);
                }
            }
        }

        [NordabexRequired(ClientExceptionName.PasswordRequired)]
        [NordabexStringLength(50, ClientExceptionName.GreaterThanTooLong, "Password", "50")]
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    OnPropertyChanging(() => Password);
                    _password = value;
                    OnPropertyChanged(() => Password);
                }
            }
        }

        [NordabexRequired("from date")]
        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                if (_fromDate != value)
                {
                    OnPropertyChanging(() => FromDate);
                    _fromDate = value;
                    OnPropertyChanged(() => FromDate);
                }
            }
        }

        [NordabexRequired("to date")]
        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                if (_toDate != value)
                {
                    OnPropertyChanging(() => ToDate);
                    _toDate = value;
                    OnPropertyChanged(() => ToDate);
                }
            }
        }

        #endregion

        public ViewModel()
            : base()
        {
            // Fields are set directly below, bypassing the setters, so construction raises no
            // change notifications.
            IsDataAnnotationValidationEnabled = false;
            TripleDesCryptography tripleDesCryptography = new TripleDesCryptography();

            // Both dates default to today, giving a one-day range.
            _fromDate = DateTime.Today;
            _toDate = DateTime.Today;

            // The settings are expected in the order username, encrypted password, URL, and the
            // array needs at least three entries. A remote failure leaves the constructor and
            // reaches Controller.Initialize.
            string[] tTechSettings = RemoteObjects.Invoke<ITTech, string[]>(x => x.GetTTechSettings());

            _username = tTechSettings[0];

            // With no stored password, _password stays null, so the Required rule fails until the
            // user enters one. Otherwise the value is Base64-decoded and then decrypted with
            // TripleDES.
            if (!string.IsNullOrEmpty(tTechSettings[1]))
            {
                byte[] textBytes = Convert.FromBase64String(tTechSettings[1]);
                _password = tripleDesCryptography.Decrypt(textBytes);
            }

            _url = tTechSettings[2];

        }
    }
}
