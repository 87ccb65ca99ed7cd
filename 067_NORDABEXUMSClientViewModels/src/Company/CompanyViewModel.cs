/*
 * Wraps a Company model for binding. Identity and logo are read-only pass-throughs. The
 * challenge-question settings read and write the model's CompanyDetails and notify only on a real
 * change. The class also acts as an IModelIdentifier keyed by CompanyID and as an IDisplayName
 * showing the company name. IsValidating gates error display: column errors come back empty until
 * it is set, and toggling it re-notifies every property so bound views re-read their errors.
 * Gateways and relay credentials live only in this view model, not in the model.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using system = System;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class CompanyViewModel : ViewModelBase<Shared.Models.Company>, IModelIdentifier<int>, IDisplayName
    {
        #region Properties

        public int CompanyID => Model.CompanyID;

        public string CompanyName => Model.CompanyName;

        public byte[] Logo => Model.Logo;

        [NordabexRequired("use challenge questions")]
        public bool UseChallengeQuestions
        {
            // Reads through Model.CompanyDetails, which the constructor does not create, so the
            // model must arrive with its details set.
            get { return Model.CompanyDetails.UseChallengeQuestions; }
            set
            {
                if (Model.CompanyDetails.UseChallengeQuestions == value) return;
                Model.CompanyDetails.UseChallengeQuestions = value;
                OnPropertyChanged(() => UseChallengeQuestions);
            }
        }

        [NordabexRequired("always show challenge answers")]
        public bool AlwaysShowChallengeAnswers
        {
            get { return Model.CompanyDetails.AlwaysShowChallengeAnswers; }
            set
            {
                if (Model.CompanyDetails.AlwaysShowChallengeAnswers == value) return;
                Model.CompanyDetails.AlwaysShowChallengeAnswers = value;
                OnPropertyChanged(() => AlwaysShowChallengeAnswers);
            }
        }

        /// <summary>
        /// The range attribute bounds the value to 0 through 100, with the labels 0% and 100%.
        /// </summary>
        [NordabexRequired("minimum correct percentage"), NordabexRangeProperty("MinimumChallengePercentage", 0, 100, ClientExceptionName.Min0Max100Error, "Minimum correct percentage", "0%", "100%")]
        public decimal MinimumChallengePercentage
        {
            get { return Model.CompanyDetails.MinimumChallengePercentage; }
            set
            {
                if (Model.CompanyDetails.MinimumChallengePercentage == value) return;
                Model.CompanyDetails.MinimumChallengePercentage = value;
                OnPropertyChanged(() => MinimumChallengePercentage);
            }
        }

        #endregion Properties

        #region Backing Fields For Properties

        private bool _IsValidating;
        private ModelCollection<Gateway> _gateways;
        private ModelCollection<RelayClientCredentials> _relayClientCredentials;
        #endregion Backing Fields For Properties

        #region Constructors

        public CompanyViewModel(Shared.Models.Company Company)
            : base(Company)
        { }

        #endregion Constructors

        #region IModelIdentifier

        int IModelIdentifier<int>.ModelID => this.CompanyID;

        public string DisplayName => CompanyName;

        /// <summary>
        /// Equality is by ID only: any identifier with ModelID 5 equals a company whose CompanyID
        /// is 5, whatever its type, and null gives false.
        /// </summary>
        public bool Equals(IModelIdentifier<int> other) => other != null && (this.CompanyID.Equals(other.ModelID));

        #endregion

        #region IDataErrorInfo

        public bool IsValidating
        {
            get { return this._IsValidating; }
            set
            {
                if (_IsValidating == value) return;
                _IsValidating = value;
                // Every property is re-notified because the indexer's result for each column
                // switches between empty and the base error when this flag changes.
                NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// While IsValidating is false, every column reports an empty error string, hiding base
        /// errors from the view.
        /// </summary>
        public override string this[string columnName] => this.IsValidating ? base[columnName] : string.Empty;

        /// <summary>
        /// IsValid is not gated by IsValidating, so it can report invalid while the indexer still
        /// shows no errors.
        /// </summary>
        public override bool IsValid => base.IsValid;

        #endregion

        public ModelCollection<Shared.Models.Gateway> Gateways
        {
            get { return _gateways; }
            set
            {
                if (_gateways == value)
                {
                    return;
                }
                // Only the field changes; the company model is not touched.
                _gateways = value;
                this.OnPropertyChanged(nameof(Gateways), true);
            }
        }

        public ModelCollection<RelayClientCredentials> RelayClientCredentials
        {
            get { return _relayClientCredentials; }
            set { if (_relayClientCredentials == value) { return; } _relayClientCredentials = value; this.OnPropertyChanged(nameof(RelayClientCredentials), true); }
        }
    }
}
