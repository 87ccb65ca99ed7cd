/*
 * Wraps a QuickBooks Online configuration model for editing and binding. Every editable property
 * reads and writes the wrapped model directly and raises change notification only when the new
 * value differs. Required-field attributes on the company ID, base URL and profile name feed
 * validation. The connection state is derived: it counts as connected only when both the access
 * token and the refresh token are non-empty. A companion collection builds these view models from
 * plain models.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Accounting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Accounting
{
    /// <summary>
    /// Holds no state of its own, so the model always holds the current values.
    /// </summary>
    public class QuickBooksOnlineConfigurationViewModel : ViewModelBase<QBOConfiguration>
    {
        #region Constructors
       
        public QuickBooksOnlineConfigurationViewModel(QBOConfiguration config) : base(config)
        {
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the QBO Company ID.
        /// </summary>
        /// <value>QBO Company ID.</value>
        [NordabexRequired(ClientExceptionName.QuickbooksOnline_QBOCompanyID_Required)]
        [DisplayName("QuickBooks Company ID")]
        public string QBOCompanyID
        {
            get { return Model.QBOCompanyID; }
            set
            {
                // Assigning the value already stored does nothing, so bindings that write back
                // unchanged text do not raise a notification.
                if (Model.QBOCompanyID != value)
                {
                    Model.QBOCompanyID = value;
                    // The lambda names the property, so the raised name stays in step with a
                    // rename.
                    OnPropertyChanged(() => QBOCompanyID);
                }
            }
        }

        ///<summary>
        /// Gets or sets the base url.
        ///</summary>
        /// <value>QBO Base URL.</value>
        [NordabexRequired(ClientExceptionName.QuickbooksOnline_QBOBaseURL_Required)]
        [DisplayName("Base URL")]
        public string BaseUrl
        {
            // The property is named BaseUrl, while the model field it maps to is BaseURL.
            get { return Model.BaseURL; }
            set
            {
                if (Model.BaseURL != value)
                {
                    Model.BaseURL = value;
                    OnPropertyChanged(() => BaseUrl);
                }
            }
        }

        ///<summary>
        /// Gets or sets the api version.
        ///</summary>
        /// <value>Api Version.</value>
        [DisplayName("API Version")]
        public int ApiVersion
        {
            // An optional integer with no required attribute; zero is accepted like any other
            // value.
            get { return Model.ApiVersion; }
            set
            {
                if (Model.ApiVersion != value)
                {
                    Model.ApiVersion = value;
                    OnPropertyChanged(() => ApiVersion);
                }
            }
        }

        ///<summary>
        /// Gets or sets the minor version.
        ///</summary>
        /// <value>Minor Version.</value>
        [DisplayName("Minor Version")]
        public int? MinorVersion
        {
            // A lifted comparison is used: changing null to 3, or 3 to null, counts as a change
            // and notifies.
            get { return Model.MinorVersion; }
            set
            {
                if (Model.MinorVersion != value)
                {
                    Model.MinorVersion = value;
                    OnPropertyChanged(() => MinorVersion);
                }
            }
        }

        /// <summary>
        /// Checks to see if the configuration is connected to QuickBooks.
        /// </summary>
        public bool IsConnected => !string.IsNullOrEmpty(Model.AccessToken) &&
                                   !string.IsNullOrEmpty(Model.RefreshToken);

        /// <summary>
        /// Gets or sets the QBO profile name.
        /// </summary>
        /// <value>Profile Name.</value>
        [NordabexRequired(ClientExceptionName.QuickbooksOnline_QBOProfileName_Required)]
        [DisplayName("QBO Profile Name")]
        public string QBOProfileName
        {
            get { return Model.QBOProfileName; }
            set
            {
                if (Model.QBOProfileName != value)
                {
                    Model.QBOProfileName = value;
                    OnPropertyChanged(() => QBOProfileName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the QBO configuration identifier.
        /// </summary>
        /// <value>QBO Configuration ID.</value>
        public int QBOConfigID
        {
            get { return Model.QBOConfigID; }
            set
            {
                if (Model.QBOConfigID != value)
                {
                    Model.QBOConfigID = value;
                    OnPropertyChanged(() => QBOConfigID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the company identifier.
        /// </summary>
        /// <value>Company ID.</value>
        public int CompanyID
        {
            get { return Model.CompanyID; }
            set
            {
                if (Model?.CompanyID != value)
                {
                    Model.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }
        #endregion Properties
    }

    /// <summary>
    /// A collection whose items are these view models, built from view models, from plain models,
    /// or empty.
    /// </summary>
    public class QuickBooksOnlineConfigurationViewModelCollection : DeepObservableCollection<QuickBooksOnlineConfigurationViewModel>
    {
        public QuickBooksOnlineConfigurationViewModelCollection(
            IEnumerable<QuickBooksOnlineConfigurationViewModel> list) : base(list)
        {
        }

        /// <summary>
        /// Each model is wrapped in a new view model before the list goes to the base constructor.
        /// </summary>
        public QuickBooksOnlineConfigurationViewModelCollection(IEnumerable<QBOConfiguration> list)
            : this(list.Select(t => new QuickBooksOnlineConfigurationViewModel(t)))
        {
        }

        public QuickBooksOnlineConfigurationViewModelCollection()
        {
        }
    }
}
