/*
 * Holds a deep observable collection of selectable payment method view models. Its change tracking
 * is extended so that a change in any item counts as a change of the whole.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Linq;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Customers
{
    public class DisallowedPaymentMethodsViewModel : ViewModelBase
    {
        #region Model Properties

        #region PaymentMethods

        private DeepObservableCollection<SelectablePaymentMethodViewModel> _PaymentMethods;
        public DeepObservableCollection<SelectablePaymentMethodViewModel> PaymentMethods { get { return _PaymentMethods; } }

        #endregion

        #endregion

        #region Functions

        public DisallowedPaymentMethodsViewModel()
        {
            // Created once here and never replaced; PaymentMethods has only a getter, so callers
            // fill this same instance.
            _PaymentMethods    = new DeepObservableCollection<SelectablePaymentMethodViewModel>();
        }

        #endregion

        #region IChangeTracking

        public override bool HasChanges
        {
            get
            {
                //If the base mode has changes, return true, otherwise
                //loop through the collection and see if any of them have changes.
                return base.HasChanges ? true : PaymentMethods.Any((p) => { return p.HasChanges; });
            }
        }

        public override void ResetHasChanges()
        {
            // Clears this object's own tracking first, then hands a reset of each item's tracking
            // to the Do extension, covering both parts that HasChanges checks.
            base.ResetHasChanges();

            PaymentMethods.Do((dcp) =>
            {
                dcp.ResetHasChanges();
            });
        }

        #endregion
    }
}
