using System;
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Forms;
using System.Windows.Input;
using System.Threading;
using NORDABEX.UMS.Interfaces;
using MessageBox=System.Windows.MessageBox;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// View model for the payment methods page.
    /// </summary>
    public class SetupPaymentMethodsViewModel : ViewModelBase
    {
        #region MEMBERS

        private readonly DelegateCommand _AddPaymentMethodCommand;
        private readonly RelayCommand<PaymentMethodViewModel> _DeletePaymentMethodCommand;
        private readonly DelegateCommand _SaveCommand;

        /// <summary>
        /// A window to own this view model
        /// </summary>
        public IWin32Window Owner { get; set; }

        /// <summary>
        /// The derived payment methods available to the control
        /// </summary>
        public ObservableCollection<PaymentMethodViewModel> DerivedPaymentMethods { get; set; }

        /// <summary>
        /// The core payment methods available to the control
        /// </summary>
        public ObservableCollection<PaymentMethodViewModel> CorePaymentMethods { get; set; }

        /// <summary>
        /// Call to add a payment method
        /// </summary>
        public ICommand AddPaymentMethodCommand => _AddPaymentMethodCommand;

        /// <summary>
        /// Call to delete a payment method
        /// </summary>
        public ICommand DeletePaymentMethodCommand => _DeletePaymentMethodCommand;

        /// <summary>
        /// Call to save
        /// </summary>
        public ICommand SaveCommand => _SaveCommand;

        /// <summary>
        /// Indicates if the page is processing
        /// </summary>
        public bool IsProcessing { get; private set; }

        /// <summary>
        /// Indicates if the page is not processing
        /// </summary>
        public bool IsNotProcessing => !IsProcessing;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the SetupPaymentMethodsViewModel
        /// </summary>
        public SetupPaymentMethodsViewModel()
        {
            // Only the derived list is created here; CorePaymentMethods stays null until GetData
            // replaces both collections.
            DerivedPaymentMethods = new ObservableCollection<PaymentMethodViewModel>();
            _AddPaymentMethodCommand = new DelegateCommand(DoAddPaymentMethodCommand,
                                                           CanDoAddPaymentMethodCommand);
            _DeletePaymentMethodCommand = new RelayCommand<PaymentMethodViewModel>(DoDeletePaymentMethodCommand);
            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);
          
            // RefreshData loads from the remote service during construction, so creating this view
            // model makes a remote call.
            RefreshData();
            IsProcessing = false;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Adds a new derived payment method.
        /// </summary>
        private void DoAddPaymentMethodCommand()
        {
            // New entries always start as CorePayMethod.Other and are only sent to the service on
            // save if they have changes and pass validation.
            PaymentMethodViewModel item = new PaymentMethodViewModel(new PaymentMethod())
            {
                CorePayMethod = CorePayMethod.Other
            };

            this.DerivedPaymentMethods.Add(item);
            OnPropertyChanged(() => this.DerivedPaymentMethods);
        }

        /// <summary>
        /// Checks whether a new payment method can be added.
        /// </summary>
        /// <returns>True if a payment method can be added.</returns>
        private bool CanDoAddPaymentMethodCommand()
        {
            return true;
        }

        /// <summary>
        /// Marks a payment method as delete pending
        /// </summary>
        /// <param name="Parameter">A payment method to be deleted.</param>
        /// 
        private void DoDeletePaymentMethodCommand(object Parameter)
        {
            // Parameters that are not a PaymentMethodViewModel, including null, are ignored.
            if (Parameter is PaymentMethodViewModel)
            {
                PaymentMethodViewModel pm = Parameter as PaymentMethodViewModel;

                // Toggle the delete is pending state
                if (pm.DeleteNotPending)
                {
                    // Validation is switched off while a delete is pending so a row marked for
                    // removal shows no validation errors.
                    pm.DeleteIsPending = true;
                    pm.IsValidating = false;
                }
                else
                {
                    pm.DeleteIsPending = false;
                    pm.IsValidating = true;
                }

                pm.NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Saves changes to the pay methods.
        /// </summary>
        private void DoSaveCommand()
        {
            if (CanDoSaveCommand())
            {
                // Saving runs on a separate thread so the remote calls and the minimum delay do
                // not block the UI thread.
                Thread th = new Thread(new ThreadStart(this.DoSaveCommandCore)) { Name = "SavePaymentMethodsThread" };
                th.Start();
            }
        }

        /// <summary>
        /// Do... Save Command Core function
        /// </summary>
        private void DoSaveCommandCore()
        {
            var startDateTime = DateTime.Now;
            try
            {
                // Both flags are raised because IsNotProcessing is computed from IsProcessing and
                // has no setter of its own.
                this.IsProcessing = true;
                this.OnPropertyChanged(() => IsProcessing);
                this.OnPropertyChanged(() => IsNotProcessing);

                Save();
                // Keeps the processing state visible for at least 0.6 seconds; a save taking 0.2
                // seconds waits about 0.4 more, in 100 ms steps.
                SimulateProcessTime(startDateTime, .6);                
            }
            finally
            {
                // The finally block reloads from the service even after a failure, so unsaved
                // edits in the list are replaced by stored data.
                RefreshData();
                this.IsProcessing = false;
                this.OnPropertyChanged(() => IsProcessing);
                this.OnPropertyChanged(() => IsNotProcessing);
            }
        }

        /// <summary>
        /// Invokes a delegate to save a list of payment methods.
        /// </summary>
        private void Save()
        {

            try
            {

                foreach (var PayMethod in DerivedPaymentMethods)
                {
                    // Mark it as delete pending and bail
                    if (PayMethod.DeleteIsPending)
                    {
                        // Rows with an ID of zero or less were never stored, so deleting them only
                        // means leaving them out of the save.
                        if (PayMethod.ID > 0)
                        {
                            RemoteObjects.Invoke<ICommonUtils>(r =>
                            {
                                r.DeletePaymentMethod(PayMethod.Model, AccessManager.UserIDNo);
                            });
                        }

                        continue;
                    }

                    // Only save PayMethod if it's changed.
                    if (!(PayMethod.HasChanges))
                        continue;

                    // Validation is switched on before IsValid is read, so the row shows its
                    // errors in the view.
                    PayMethod.IsValidating = true;
                    // Only save valid PayMethods
                    if (!PayMethod.IsValid)
                        continue;

                    RemoteObjects.Invoke<ICommonUtils>(r =>
                        {
                            r.UpdatePaymentMethod(PayMethod.Model, AccessManager.UserIDNo);
                        });
                }
            }
            catch (Exception exp)
            {
                // Errors from any remote call stop the loop, so rows after the failing one are not
                // saved in this run.
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Determines whether the value entered on the page can be saved. 
        /// </summary>
        /// <returns>True if the values entered are valid and can be saved.</returns>
        private bool CanDoSaveCommand()
        {
            // Only changed rows count; with no changes the command stays disabled even when every
            // row is valid.
            var allSettingsList = DerivedPaymentMethods.Where(o => o.HasChanges).ToList();

            bool atLeastOnePaymentNotValid = false;
            foreach (var pm in allSettingsList.Where(o => o.DeleteNotPending).ToList())
            {
                // Setting IsValidating here means each CanExecute check turns on error display for
                // changed rows.
                pm.IsValidating = true;
                if (!pm.IsValid)
                {
                    atLeastOnePaymentNotValid = true;
                }
            }

            // Rows pending deletion are left out of validation, so an invalid row can still be
            // saved as a delete.
            return (allSettingsList.Count > 0 && !atLeastOnePaymentNotValid);
        }
        #endregion

        #region Private members

        /// <summary>
        /// Refreshes the data.
        /// </summary>
        private void RefreshData()
        {
            // Clear runs before Get, both through InvokeExpression, so the bound lists are emptied
            // and reloaded in that order.
            InvokeExpression(new MethodInvoker(ClearData));
            InvokeExpression(new MethodInvoker(GetData));
        }

        /// <summary>
        /// Clears the displayed data.
        /// </summary>
        private void ClearData()
        {
            if (this.DerivedPaymentMethods != null)
            {
                this.DerivedPaymentMethods.Clear();
                OnPropertyChanged(() => this.DerivedPaymentMethods);
            }
            if (this.CorePaymentMethods != null)
            {
                this.CorePaymentMethods.Clear();
                OnPropertyChanged(() => this.CorePaymentMethods);
            }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        private void GetData()
        {
            var paymentmethods = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, ModelCollection<PaymentMethod>>(r => r.GetPayMethods()).Select(o => new PaymentMethodViewModel(o));

          // Derived methods are those whose PayMethodID differs from their core method's value;
          // the second OrderBy replaces the first, so the list ends up ordered by PayMethod only.
          this.DerivedPaymentMethods = new ObservableCollection<PaymentMethodViewModel>(paymentmethods.Where(o => o.Model.PayMethodID != (int)o.CorePayMethod)
                                                                                                       .Where(o => o.Model.PayMethodID != (int)CorePayMethod.Prepayment) // NOTE:  Prepayment is hidden and shouldnt be derived at the moment
                                                                                                       .OrderBy(o => o.CorePayMethod)
                                                                                                       .OrderBy(o => o.PayMethod)
                                                                                                       .ToList());

            // Core methods are the entries whose PayMethodID equals their own CorePayMethod value.
            this.CorePaymentMethods = new ObservableCollection<PaymentMethodViewModel>(paymentmethods.Where(o => (int)o.Model.CorePayMethod == o.Model.PayMethodID) 
                                                                                                     .Where(o => o.CorePayMethod != CorePayMethod.RealTime)// NOTE:  RealTime is reserved for internal use and shouldnt be shown at the moment
                                                                                                     .OrderBy(o => o.PayMethod)
                                                                                                     .ToList());
            OnPropertyChanged(() => this.DerivedPaymentMethods);
            OnPropertyChanged(() => this.CorePaymentMethods);
        }

        /// <summary>
        /// Simulates process time
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="MinimumProcessSeconds"></param>
        private void SimulateProcessTime(DateTime StartTime, double MinimumProcessSeconds)
        {
            DateTime tmpTime = StartTime.AddSeconds(MinimumProcessSeconds);
            // Returns at once when StartTime plus the minimum is already past.
            while (DateTime.Now < tmpTime)
            {
                Thread.Sleep(100);
            }
        }
        #endregion

    }
}
