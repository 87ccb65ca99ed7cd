/*
 * Wraps a Community model together with one variance view model for each of its variances. It
 * extends the base change, error, validation and notification behavior to those children.
 * HasChanges and HasErrors are true when the base or any variance reports them. Validation
 * switching, full property notification and change resets apply to the base first, then to every
 * variance.
 */
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Communities;

namespace NORDABEX.UMS.Client.ViewModels.Communities
{

    /// <summary>
    /// A view model utilized to relay community information
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.ViewModelBase{NORDABEX.UMS.Shared.Models.Communities.Community}" />
    public class CommunityViewModel : ViewModelBase<Community>
    {
        private ObservableCollection<CommunityVarianceViewModel> _variances;


        /// <summary>
        /// Initializes a new instance of the <see cref="CommunityViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public CommunityViewModel(Community model) : base(model) {
            // Each child wraps one model variance and keeps the model's order.
            _variances = model.Variances.Select<CommunityVariance, CommunityVarianceViewModel>(p => new CommunityVarianceViewModel(p)).ToObservableCollection();
        }

        public ObservableCollection<CommunityVarianceViewModel> Variances {
            get { return _variances; }
            set {
                // Assigning the same instance raises no changing or changed notifications.
                if (!ReferenceEquals(_variances, value)) {
                    OnPropertyChanging("Variances");
                    _variances = value;
                    OnPropertyChanged("Variances");
                }
            }
        }

        public override bool HasChanges {
            get {
                // An empty Variances collection leaves the result to the base alone.
                return base.HasChanges || Variances.Any(x => x.HasChanges);
            }
        }

        public override bool HasErrors {
            get {
                return base.HasErrors || Variances.Any(x => x.HasErrors);
            }
        }


        public override bool IsDataAnnotationValidationEnabled {
            get {
                return base.IsDataAnnotationValidationEnabled;
            }
            set {
                base.IsDataAnnotationValidationEnabled = value;
                // The getter reports only this object's own flag, while the setter pushes the same
                // value into every variance so parent and children validate alike.
                Variances.Do(x => x.IsDataAnnotationValidationEnabled = value);
            }
        }


        public override void NotifyAllPropertiesChanged() {
            base.NotifyAllPropertiesChanged();
            Variances.Do(x => x.NotifyAllPropertiesChanged());
        }

        public override void ResetHasChanges() {
            base.ResetHasChanges();
            Variances.Do(x => x.ResetHasChanges());
        }
    }
}
