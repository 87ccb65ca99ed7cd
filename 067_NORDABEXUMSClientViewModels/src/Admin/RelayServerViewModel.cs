/*
 * Edits the settings of a transaction relay server. The relay URL is kept as the text the user
 * typed, while the model receives it converted by TryToUri. The two endpoint strings are trimmed
 * before they are stored. The indexer sends validation through ValidateData, which takes the base
 * data annotation result and adds its own checks on the postback URL and on the relay server
 * scheme.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System;
using System.Text;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System.Net;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// A view model for viewing and editing transaction relay server settings.
    /// </summary>
    public class RelayServerViewModel : ViewModelBase<RelayServer>
    {
        #region Private Fields

        /// <summary>
        /// Keeps the typed text apart from Model.RelayServerURL so the bound field shows what was
        /// entered, not the converted Uri.
        /// </summary>
        private string _relayServerURL;

        #endregion

        #region Public Properties

        [NordabexRequired("relay server URL")]
        [NordabexStringValidation(ControlEnumerations.ValidationPatterns.HttpUrl, ControlEnumerations.ClientExceptionName.DataInputNotValid)]
        public string RelayServerURL
        {
            get { return _relayServerURL; }
            set
            {
                if (_relayServerURL != value)
                {
                    _relayServerURL = value;
                    // The model is updated on every change of the text, so the scheme check in
                    // ValidateData always sees the latest conversion.
                    Model.RelayServerURL = value.TryToUri();
                    OnPropertyChanged(() => RelayServerURL);
                }
            }
        }

        /// <summary>
        /// If true, the Relay Server will ignore certificate errors.
        /// </summary>
        public bool IgnoreCertificateErrors
        {
            get { return Model.IgnoreCertificateErrors; }
            set
            {
                if (Model.IgnoreCertificateErrors != value)
                {
                    Model.IgnoreCertificateErrors = value;
                    OnPropertyChanged(() => IgnoreCertificateErrors);
                }
            }
        }

        public string PostbackEndpoint
        {
            get { return Model.PostbackEndpoint; }
            set
            {
                if (Model.PostbackEndpoint != value)
                {
                    // The changing notification is raised before the model is written, so
                    // listeners still see the old value.
                    OnPropertyChanging(() => PostbackEndpoint);
                    Model.PostbackEndpoint = value?.Trim();
                    OnPropertyChanged(() => PostbackEndpoint);
                }
            }
        }

        public string WebApiPath
        {
            get { return Model.WebApiPath; }
            set
            {
                if (Model.WebApiPath != value)
                {
                    OnPropertyChanged(() => WebApiPath);
                    Model.WebApiPath = value?.Trim();
                    OnPropertyChanged(() => WebApiPath);
                }
            }
        }
        #endregion

        #region Constructor

        public RelayServerViewModel(RelayServer relayServer)
            : base(relayServer)
        {
            // A relay server without an altering user gets a User that carries only the current
            // AccessManager.UserIDNo.
            if (relayServer.UserAltered == null)
            {
                relayServer.UserAltered = new Shared.Models.User { UserIDNo = AccessManager.UserIDNo };
            }
            // A missing model URL gives an empty text field rather than null.
            if (relayServer.RelayServerURL != null)
                _relayServerURL = relayServer.RelayServerURL.ToString();
            else
                _relayServerURL = string.Empty;
        }

        /// <summary>
        /// Validates the data for a specific column, and updates any dependent properties as needed.
        /// </summary>
        /// <param name="columnName">The name of the column to update.</param>
        /// <returns>A string representing a localized error message or null if there were no errors.</returns>
        public override string this[string columnName]
        {
            // Every bound property's error text comes from ValidateData, so the checks below run
            // whenever the UI asks for a property's errors.
            get { return ValidateData(columnName); }
        }

        /// <summary>
        /// Validate the input parameters provided by this process implementation.
        /// </summary>
        /// <param name="columnName">The name of the column to update.</param>
        private string ValidateData(string columnName)
        {
            // When data annotation validation is off, the base result is returned and none of the
            // checks below run.
            if (!IsDataAnnotationValidationEnabled)
                return base[columnName];

            // A null or empty column name asks for the errors of every property, so both blocks
            // below run.
            var AllProps = string.IsNullOrEmpty(columnName);
            // The base data annotation messages come first; the checks below are added after them.
            var Errors = new StringBuilder(base[columnName]);

            if (AllProps || columnName.Equals("PostbackEndpoint"))
            {
                Uri PostbackUri = null;
                if (string.IsNullOrEmpty(PostbackEndpoint))
                {
                    Errors.AppendInNewLine("Please specify the public base URL for posting payments.");
                }
                else if (!Uri.TryCreate(PostbackEndpoint, UriKind.Absolute, out PostbackUri))
                {
                    Errors.AppendInNewLine("The format of the postback URL is invalid. Use format http[s]://<Hostname or IP>[:<port>]");
                }
                else if (!(PostbackUri.Scheme.Equals(Uri.UriSchemeHttp, StringComparison.InvariantCultureIgnoreCase)
                    || PostbackUri.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.InvariantCultureIgnoreCase)))
                {
                    Errors.AppendInNewLine($"The URL scheme is invalid. The postback URL should use either {Uri.UriSchemeHttp} or {Uri.UriSchemeHttps}");
                }
            }
            if (AllProps || columnName.Equals("RelayServerURL"))
            {
                if (Model.RelayServerURL != null && Model.RelayServerURL.Scheme != Uri.UriSchemeHttps)
                {
                    Errors.AppendInNewLine("The relay server scheme must be " + Uri.UriSchemeHttps);
                }
            }

            // Gives an empty string when neither the base result nor any check added text.
            return Errors.ToString();
        }
        #endregion

        #region Private Methods

        private bool TestPostbackUrl(Uri uri)
        {
            try
            {
                var request = WebRequest.CreateHttp(uri);
                var response = request.GetResponse();
            }
            catch (Exception exc)
            {
                Publisher.Publish(exc);
            }
            return false;
        }
        #endregion
    }
}
