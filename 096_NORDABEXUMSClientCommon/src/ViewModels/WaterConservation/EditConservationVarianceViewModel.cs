/*
 * Drives an edit form for one conservation variance and its conservation association. The caller
 * sets ActiveConservationVariance and then calls Initialize. On a background thread, Initialize
 * asks the rates service for the allocation type of the association's rate. It then loads the
 * allocation details for that type into AllocationDetails and links the association to the detail
 * whose ID matches. OK validates both the variance and its association, persists the variance and
 * clears both change flags before closing. A user-initiated close asks for confirmation when
 * either object has unsaved changes.
 */
#region

using System;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.WaterConservation
{
    public class EditConservationVarianceViewModel : FormViewModelBase
    {
        /// <summary>
        /// Counter rather than flag: each true increments and each false decrements, so the
        /// property reads true while any count is outstanding.
        /// </summary>
        private int _IsInitializing;
        private ConservationVarianceViewModel _ActiveConservationVariance;

        public bool IsInitializing
        {
            // Comparing with 0 and swapping in the current value leaves the field unchanged, so
            // this is only an atomic read of the counter.
            get => Interlocked.CompareExchange(ref _IsInitializing, _IsInitializing, 0) > 0;
            private set
            {
                if (value)
                    Interlocked.Increment(ref _IsInitializing);
                else
                    Interlocked.Decrement(ref _IsInitializing);
                OnPropertyChanged(() => IsInitializing);
            }
        }

        public ConservationVarianceViewModel ActiveConservationVariance
        {
            get => _ActiveConservationVariance;
            set
            {
                // FormText is announced too, because GetFormText chooses Insert or Update from
                // this variance's ID.
                if (_ActiveConservationVariance == value)
                    return;
                _ActiveConservationVariance = value;
                OnPropertyChanged(() => ActiveConservationVariance);
                OnPropertyChanged(() => FormText);
            }
        }

        /// <summary>
        /// Filterable list of allocation details for the rate's allocation type; InitializeCore
        /// fills AllItems, and ApplyFilter yields the visible subset.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<AllocationDetailViewModel>
            _AllocationDetails;

        public ObservableCollectionFilterConditionsViewModel<AllocationDetailViewModel>
            AllocationDetails =>
            _AllocationDetails;

        private readonly DelegateCommand _OKCommand;

        public ICommand OKCommand => _OKCommand;

        private readonly DelegateCommand _CloseCommand;

        public ICommand CloseCommand => _CloseCommand;

        /// <summary>
        /// Serialises overlapping Initialize calls so two loads never clear and refill
        /// AllocationDetails at the same time.
        /// </summary>
        private readonly object InitializeLock = new object();

        public EditConservationVarianceViewModel()
        {
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _AllocationDetails =
                new ObservableCollectionFilterConditionsViewModel<AllocationDetailViewModel>();
        }

        /// <summary>
        /// Runs the two remote calls off the calling thread; the background flag keeps this thread
        /// from holding the process open.
        /// </summary>
        public void Initialize()
        {
            var Thread = new Thread(TryInitialize) {IsBackground = true};
            Thread.Start();
        }

        /// <summary>
        /// Any failure, including a missing ActiveConservationVariance, is reported in a message
        /// box instead of escaping the worker thread.
        /// </summary>
        private void TryInitialize()
        {
            try
            {
                InitializeCore();
            }
            catch (FacadeException FacadeException)
            {
                this.ShowMessageBox(FacadeException);
            }
            catch (Exception Exception)
            {
                this.ShowMessageBox(Exception);
            }
        }

        private void InitializeCore()
        {
            lock (InitializeLock)
            {
                IsInitializing = true;
                UseWaitCursor = true;
                try
                {
                    // Cleared before the null check, so a failed load leaves an empty list rather
                    // than details from an earlier variance.
                    AllocationDetails.ClearItems();
                    var ActiveVariance = ActiveConservationVariance;
                    if (ActiveVariance == null)
                        throw new InvalidOperationException(
                            "Conservation variance must be provided before initialization.");
                    // The allocation type depends on the rate chosen in the association, so it
                    // must be fetched before the detail list.
                    var RateAllocationType = RemoteObjects
                        .Invoke<IRates, ConservationAllocationType>(r =>
                            r.GetRateAllocationType(ActiveVariance.ConservationAssociation
                                .RateID));
                    // When the rates service returns no type, 0 is passed on as the type ID.
                    var RateAllocationTypeID = RateAllocationType?.AllocationTypeID ?? 0;
                    var AllAllocationDetails = RemoteObjects
                        .Invoke<IWaterConservation, ModelCollection<AllocationDetail>>(r =>
                            r.ListAllocationDetailModels(RateAllocationTypeID));
                    // Both deferrals batch notifications while the association's AllocationDetail
                    // and the list are rewritten.
                    using (ActiveVariance.ConservationAssociation.DeferUpdate())
                    {
                        using (AllocationDetails.DeferUpdate())
                        {
                            foreach (var AllocationDetail in AllAllocationDetails)
                            {
                                var AllocationDetailViewModel =
                                    new AllocationDetailViewModel(AllocationDetail);
                                // Example: with AllocationDetailID 8 and loaded IDs 4 and 8, the
                                // association's AllocationDetail becomes the view model for 8.
                                // With no match it keeps its previous value.
                                if (
                                    ActiveVariance.ConservationAssociation.AllocationDetailID ==
                                    AllocationDetailViewModel.AllocationDetailID)
                                    ActiveVariance.ConservationAssociation.AllocationDetail =
                                        AllocationDetailViewModel;
                                AllocationDetails.AllItems.Add(AllocationDetailViewModel);
                            }
                        }

                        // Runs after the list's deferral ends, so the filter sees every loaded
                        // detail.
                        AllocationDetails.ApplyFilter();
                    }
                }
                finally
                {
                    // In finally so the cursor and the OK command recover even when a remote call
                    // throws.
                    UseWaitCursor = false;
                    IsInitializing = false;
                }
            }
        }

        private void DoOKCommand()
        {
            // Guard repeated because the method can be reached without the command's CanExecute
            // check.
            if (!CanDoOKCommand()) return;
            var ActiveVariance = ActiveConservationVariance;
            if (ActiveVariance == null) return;

            // Validation is switched on at the first OK attempt, and properties are re-announced
            // so existing errors appear immediately.
            if (!ActiveVariance.IsDataAnnotationValidationEnabled)
            {
                ActiveVariance.IsDataAnnotationValidationEnabled = true;
                ActiveVariance.NotifyAllPropertiesChanged();
            }

            // The association has its own validation state and gets the same treatment, so errors
            // in either object show.
            if (!ActiveVariance.ConservationAssociation.IsDataAnnotationValidationEnabled)
            {
                ActiveVariance.ConservationAssociation.IsDataAnnotationValidationEnabled = true;
                ActiveVariance.ConservationAssociation.NotifyAllPropertiesChanged();
            }

            // Both objects must be valid; otherwise the form stays open with its errors shown.
            if (!ActiveVariance.IsValid || !ActiveVariance.ConservationAssociation.IsValid) return;
            try
            {
                // Stamps the current user as the one who altered the record before it is sent.
                var User = new User {UserIDNo = AccessManager.UserIDNo};
                ActiveVariance.Model.UserAltered = User;
                // Only the variance model is sent; the association has no separate persist call
                // here.
                RemoteObjects.Invoke<IWaterConservation>(r =>
                {
                    r.PersistConservationVariance(ActiveVariance.Model);
                });
                // Both flags are cleared because OnFormClosed checks either one before closing.
                ActiveVariance.ResetHasChanges();
                ActiveVariance.ConservationAssociation.ResetHasChanges();
                RaiseRequestClose(true);
            }
            catch (FacadeException FacadeException)
            {
                this.ShowMessageBox(FacadeException);
            }
            catch (Exception Exception)
            {
                this.ShowMessageBox(Exception);
            }
        }

        /// <summary>
        /// OK stays disabled while loading or when there is no variance to edit.
        /// </summary>
        private bool CanDoOKCommand()
        {
            return !IsInitializing && ActiveConservationVariance != null;
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            // Close is always available, even during initialisation.
            return true;
        }

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Only a close the user starts is checked; for any other reason the method returns
            // without prompting and without calling the base handler.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            var ActiveVariance = ActiveConservationVariance;
            // A change in either the variance or its association triggers the prompt, and
            // answering No cancels the close.
            if (ActiveVariance != null)
                if (ActiveVariance.HasChanges ||
                    ActiveVariance.ConservationAssociation.HasChanges)
                    e.Cancel = this.ShowFormClosingMessageBox() == MessageBoxResult.No;

            base.OnFormClosed(sender, e);
        }

        protected override string GetFormText()
        {
            var ActiveVariance = ActiveConservationVariance;
            // Example: a new variance with ID 0 gives Insert, while a stored one with ID 3 gives
            // Update.
            var Mode = ActiveVariance != null && ActiveVariance.ConservationVarianceID > 0
                ? FormMode.Update
                : FormMode.Insert;
            return AccessManager.GetFormText("EditConservationVariance", Mode);
        }
    }
}
