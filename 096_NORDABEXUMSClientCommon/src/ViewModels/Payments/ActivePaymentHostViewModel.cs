/*
 * A base view model that holds one current payment view model and shares it with a tree of child
 * hosts, which subclasses expose through ChildActivePaymentHosts. Assigning ActivePayment marks
 * every host in the tree as busy, then unsubscribes all hosts from the old payment, then stores
 * the new reference in each host, then subscribes them to it. Finally it clears the busy flags and
 * raises change notifications down the tree. Subclasses react to the payment's property and
 * collection events through the empty virtual On... hooks.
 */
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public abstract class ActivePaymentHostViewModel : FormViewModelBase
    {
        /// <summary>
        /// Per-instance lock taken only by this host's own setter; child hosts receive the payment
        /// through AssignRecurse and never enter their own setter or lock.
        /// </summary>
        private readonly object ActivePaymentLock = new object();
        private PaymentViewModel _ActivePayment;

        protected ActivePaymentHostViewModel()
        {
        }

        /// <summary>
        /// Null means no children, and every recursive helper treats it as an empty sequence.
        /// </summary>
        protected virtual System.Collections.Generic.IEnumerable<ActivePaymentHostViewModel> ChildActivePaymentHosts => null;

        public virtual PaymentViewModel ActivePayment
        {
            get => _ActivePayment;
            set
            {
                // Reference equality, not Equals, decides a change, so assigning the same instance
                // again does nothing and raises no notifications.
                lock (ActivePaymentLock)
                    if (!ReferenceEquals(_ActivePayment, value))
                        try
                        {
                            IsSettingRecurse();

                            if (_ActivePayment != null)
                                DetachRecurse(_ActivePayment);

                            AssignRecurse(value);

                            // When value is null nothing is attached, which leaves
                            // HasActivePayment false and FormMode as ViewMode.
                            if (_ActivePayment != null)
                                AttachRecurse(_ActivePayment);
                        }
                        finally
                        {
                            // In finally so the busy flags are cleared and notifications still go
                            // out even if a hook or handler throws during the swap.
                            IsNotSettingRecurse();

                            RaiseActivePaymentEventsRecurse();
                        }
            }
        }

        public bool HasActivePayment
        {
            get { return ActivePayment != null; }
        }

        public NORDABEX.UMS.FWK.UI.FormMode FormMode
        {
            // ViewMode unless an unsaved payment is present; for example, a payment with IsSaved
            // false gives EditMode, and after it is saved it gives ViewMode.
            get { return !HasActivePayment || ActivePayment.IsSaved ? NORDABEX.UMS.FWK.UI.FormMode.ViewMode : NORDABEX.UMS.FWK.UI.FormMode.EditMode; }
        }

        /// <summary>
        /// True on every host in the tree for the whole swap, so overrides can check it to tell
        /// transient swap events from ordinary edits.
        /// </summary>
        public bool IsSettingActivePayment { get; private set; }

        public bool FormClosed { get; private set; }

        private void ActivePayment_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnActivePaymentPropertyChanged(e.PropertyName);
        }

        private void ActivePayment_PayTransCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnActivePaymentPayTransCollectionChanged(e);
        }

        private void ActivePayment_PayMethodDetailsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnActivePaymentPayMethodDetailsCollectionChanged(e);
        }

        /// <summary>
        /// Overrides should call the base so these three handlers are added here and removed again
        /// by DetachActivePayment.
        /// </summary>
        protected virtual void AttachActivePayment(PaymentViewModel PaymentViewModel)
        {
            PaymentViewModel.PropertyChanged += ActivePayment_PropertyChanged;
            PaymentViewModel.PayTransCollectionChanged += ActivePayment_PayTransCollectionChanged;
            PaymentViewModel.PayMethodDetailsCollectionChanged += ActivePayment_PayMethodDetailsCollectionChanged;
        }

        protected virtual void DetachActivePayment(PaymentViewModel PaymentViewModel)
        {
            PaymentViewModel.PropertyChanged -= ActivePayment_PropertyChanged;
            PaymentViewModel.PayTransCollectionChanged -= ActivePayment_PayTransCollectionChanged;
            PaymentViewModel.PayMethodDetailsCollectionChanged -= ActivePayment_PayMethodDetailsCollectionChanged;
        }

        protected virtual void OnActivePaymentPropertyChanged(string PropertyName)
        {
        }

        protected virtual void OnActivePaymentPayTransCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        protected virtual void OnActivePaymentPayMethodDetailsCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Flags are set parent first, while IsNotSettingRecurse clears them children first, so a
        /// parent stays flagged until its whole subtree is done.
        /// </summary>
        private void IsSettingRecurse()
        {
            IsSettingActivePayment = true;

            foreach (var child in ChildActivePaymentHosts ?? Enumerable.Empty<ActivePaymentHostViewModel>())
                child.IsSettingRecurse();
        }

        /// <summary>
        /// Children detach before this host, the reverse of AttachRecurse, where this host attaches
        /// before its children.
        /// </summary>
        private void DetachRecurse(PaymentViewModel PaymentViewModel)
        {
            if (PaymentViewModel == null)
                return;

            foreach (var child in ChildActivePaymentHosts ?? Enumerable.Empty<ActivePaymentHostViewModel>())
                child.DetachRecurse(PaymentViewModel);

            DetachActivePayment(PaymentViewModel);
        }

        private void AssignRecurse(PaymentViewModel PaymentViewModel)
        {
            _ActivePayment = PaymentViewModel;

            foreach (var child in ChildActivePaymentHosts ?? Enumerable.Empty<ActivePaymentHostViewModel>())
                child.AssignRecurse(PaymentViewModel);
        }

        private void AttachRecurse(PaymentViewModel PaymentViewModel)
        {
            AttachActivePayment(PaymentViewModel);

            foreach (var child in ChildActivePaymentHosts ?? Enumerable.Empty<ActivePaymentHostViewModel>())
                child.AttachRecurse(PaymentViewModel);
        }

        private void IsNotSettingRecurse()
        {
            foreach (var child in ChildActivePaymentHosts ?? Enumerable.Empty<ActivePaymentHostViewModel>())
                child.IsNotSettingRecurse();

            IsSettingActivePayment = false;
        }

        /// <summary>
        /// Runs only after every flag has been cleared, so listeners see IsSettingActivePayment
        /// false; FormText is included because GetFormText depends on FormMode.
        /// </summary>
        private void RaiseActivePaymentEventsRecurse()
        {
            OnPropertyChanged(() => ActivePayment);
            OnPropertyChanged(() => HasActivePayment);
            OnPropertyChanged(() => FormMode);
            OnPropertyChanged(() => FormText);

            foreach (var child in ChildActivePaymentHosts ?? Enumerable.Empty<ActivePaymentHostViewModel>())
                child.RaiseActivePaymentEventsRecurse();
        }

        protected override string GetFormText()
        {
            return AccessManager.GetFormText("NewPayment", FormMode);
        }

        /// <summary>
        /// Sets the flag on direct children only; grandchildren are not reached, because the flag
        /// is assigned directly rather than through each child's OnFormClosed.
        /// </summary>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            base.OnFormClosed(sender, e);

            FormClosed = true;
            foreach (var child in ChildActivePaymentHosts ?? Enumerable.Empty<ActivePaymentHostViewModel>())
                child.FormClosed = true;
        }
    }
}
