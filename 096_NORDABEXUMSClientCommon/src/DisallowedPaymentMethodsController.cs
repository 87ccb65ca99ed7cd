/*
 * Lets a user mark which of a company's core payment methods a customer may not use, in a modal
 * window. Show builds the window and controller, calls Initialize to load the company's methods
 * for the property and the customer's current disallowed list, then opens the dialog. The
 * check-all property and each item's IsSelected work on the same view model list. PersistCore
 * sends only the items whose HasChanges is set, along with a flag saying whether every method
 * ended up selected.
 */
using System.Linq;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Payments;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;

using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Common
{
    using System.Windows.Forms;

    using NORDABEX.UMS.Client.Common.Views.Customer;

    public class DisallowedPaymentMethodsController : UmsPersistController<DisallowedPaymentMethodsViewModel>
    {
        private IUmsMessageService _uMsgSvc;
        private int CustomerID { get; set; }
        private bool _isAllChecked { get; set; }

        private int? PropertyID { get; set; }

        public DisallowedPaymentMethodsController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int customerID, int? propertyID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            _uMsgSvc = uMsgSvc;
            CustomerID = customerID;
            PropertyID = propertyID;
        }

        /// <summary>
        /// A new value is copied to every listed method's IsSelected, and change notices are raised
        /// for both this property and PaymentMethods. Assigning the current value does nothing, so
        /// items toggled one by one are left as they are.
        /// </summary>
        public bool IsAllChecked
        {
            get
            {
                return _isAllChecked;
            }
            set
            {
                if (_isAllChecked != value)
                {
                    _isAllChecked = value;
                    OnPropertyChanged("IsAllChecked");

                    foreach (SelectablePaymentMethodViewModel m in ViewModel.PaymentMethods)
                    {
                        m.IsSelected = value;
                    }
                    OnPropertyChanged("PaymentMethods");
                }
            }
        }

        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                ModelCollection<DisallowedPaymentMethod> models =
                    ViewModel.PaymentMethods.Where(p => p.HasChanges)
                                            .Select(p => p.ToModel(CustomerID))
                                            .ToModelCollection();


                // True only when the check-all box is on and every item is still selected. For
                // example, with 3 methods all checked and then one cleared, 2 of 3 gives false
                // even if IsAllChecked stays true.
                bool isAllSelected = IsAllChecked && ViewModel.PaymentMethods.Count == ViewModel.PaymentMethods.Count(x => x.IsSelected);
                // When nothing changed, no save call is made, yet the method still returns true.
                if (models.Any())
                {
                    RemoteObjects.Invoke<ICommonUtils>(c => c.SaveCustomerDisabledPaymentMethods(models, AccessManager.User, isAllSelected));
                }

                return true;
            });
        }

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                if (ViewModel == null)
                {
                    ViewModel = new DisallowedPaymentMethodsViewModel();
                }

                var companyPaymentMethods = RemoteObjects.Invoke<ICompanyUtils, ModelCollection<PaymentMethod>>(c => c.GetCompanyPaymentMethodsForProperty(AccessManager.CompanyID, this.PropertyID));
                var customerDisallowedPaymentMethods = RemoteObjects.Invoke<ICommonUtils, ModelCollection<DisallowedPaymentMethod>>(c => c.GetCustomerDisallowedPaymentMethods(CustomerID));

                // Only entries whose PayMethodID equals the numeric value of their CorePayMethod
                // are listed. A customer's disallowed entry marks a row selected by matching on
                // that same core value.
                foreach (var item in companyPaymentMethods.Where(x => (int)x.CorePayMethod == x.PayMethodID))
                {
                    SelectablePaymentMethodViewModel vm = new SelectablePaymentMethodViewModel(item);

                    if (customerDisallowedPaymentMethods.Any(x =>  x.CorePayMethodID == (int)item.CorePayMethod))
                    {
                        vm.IsSelected = true;
                    }

                    ViewModel.PaymentMethods.Add(vm);
                    // Resetting after the initial selection keeps the loaded state from being sent
                    // back as a change on save.
                    vm.ResetHasChanges();
                }

                // An empty list also passes this test, since 0 equals 0, so IsAllChecked turns on
                // with nothing to select.
                if (ViewModel.PaymentMethods.Count == ViewModel.PaymentMethods.Count(x => x.IsSelected))
                {
                    IsAllChecked = true;
                }
                // Clears the controller's change state so the IsAllChecked assignment above does
                // not count as a user edit.
                ResetHasChanges();
                return true;
            });
        }

        protected override bool RefreshCore()
        {
            return true;
        }

        public static void Show(IWin32Window owner, int customerID, int? propertyID)
        {
            DisallowedPaymentMethodsWindow window = new DisallowedPaymentMethodsWindow();
            DisallowedPaymentMethodsController controller = new DisallowedPaymentMethodsController(window.View, new UmsMessageService(window), new UmsErrorService(null), customerID, propertyID);
            window.DataContext = controller;
            window.Title = "Disallowed Payment Methods";
            window.OwnerForm = owner;

            controller.Initialize();
            window.ShowDialog();
        }
    }
}
