using System;
using NORDABEX.UMS.Shared.Models.Communities;
using NORDABEX.UMS.Client.ViewModels.Company;

namespace NORDABEX.UMS.Client.ViewModels.Communities
{

    /// <summary>
    /// A view model utilized to relay community variance information
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.ViewModelBase{NORDABEX.UMS.Shared.Models.Communities.CommunityVariance}" />
    public class CommunityVarianceViewModel : ViewModelBase<CommunityVariance>
    {
        private UsageVarianceViewModel _variance;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunityVarianceViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public CommunityVarianceViewModel(CommunityVariance model) : base(model) {
            // The nested variance view model wraps model.Variance once here; assigning Variance
            // later replaces only this wrapper, not the model's own variance object.
            _variance = new UsageVarianceViewModel(model.Variance);
        }

        /// <summary>
        /// Gets or sets the variance.
        /// </summary>
        /// <value>
        /// The variance.
        /// </value>
        public UsageVarianceViewModel Variance {
            get { return _variance; }
            set {
                // Reference comparison means assigning the same instance raises no change events,
                // while an equal but distinct instance does.
                if (!ReferenceEquals(_variance, value)) {
                    OnPropertyChanging("Variance");
                    _variance = value;
                    OnPropertyChanged("Variance");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the variance is linked to a community
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is associated; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsAssociated {
            get { return Model.IsAssociated; }
            set {
                // Writes go straight through to the model, so the model and this view model never
                // disagree on association.
                if (Model.IsAssociated != value) {
                    OnPropertyChanging("IsAssociated");
                    Model.IsAssociated = value;
                    OnPropertyChanged("IsAssociated");
                }
            }
        }
    }
}
