/*
 * Backs a dialog listing a statement's deferred charges, each wrapped in a
 * StatementDeferredChargeViewModel. OK runs on a new thread, and the _OkRunning flag lets only one
 * run happen at a time. The run saves each changed charge through a remote call, replaces its list
 * entry with a view model of the returned charge, and then requests close. Any failure shows an
 * error message and leaves the dialog open. The edit permission is read once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class EditStatementDeferredChargesViewModel : FormViewModelBase
    {
        #region Fields

        private IList<StatementDeferredChargeViewModel> _StatementDeferredCharges;

        private DelegateCommand _OkCommand;
        private AccessPermission _PermissionLevel;
        private bool _IsSaving;
        /// <summary>
        /// 0 means idle and 1 means an OK run is in progress; the flag is only changed through
        /// Interlocked.
        /// </summary>
        private int _OkRunning;

        #endregion

        #region Properties

        public IList<StatementDeferredChargeViewModel> StatementDeferredCharges
        {
            get { return _StatementDeferredCharges; }
            set
            {
                _StatementDeferredCharges = value;
                OnPropertyChanged(() => StatementDeferredCharges);
            }
        }

        public bool CanEdit
        {
            // Relies on AccessPermission values being ordered, so any level at or above Edit
            // allows editing.
            get { return _PermissionLevel >= AccessPermission.Edit; }
        }

        public bool IsSaving
        {
            get { return _IsSaving; }
            set
            {
                _IsSaving = value;
                OnPropertyChanged(() => IsSaving);
            }
        }

        public ICommand OkCommand
        {
            get { return _OkCommand; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Wraps each model in a view model and passes the resulting list to the other constructor.
        /// </summary>
        public EditStatementDeferredChargesViewModel(IEnumerable<StatementDeferredCharge> statementDeferredCharges)
            : this(statementDeferredCharges.Select(o => new StatementDeferredChargeViewModel(o)).ToList())
        {
        }

        public EditStatementDeferredChargesViewModel(IList<StatementDeferredChargeViewModel> statementDeferredCharges)
        {
            _PermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.EditStatementDeferredCharges);

            _StatementDeferredCharges = statementDeferredCharges;
            _OkCommand = new DelegateCommand(this.DoOk, this.CanDoOk);
        }

        #endregion

        #region Commands

        private void DoOk()
        {
            // The atomic 0-to-1 swap makes a second OK press, made while a run is active, return
            // without starting another thread.
            if (Interlocked.CompareExchange(ref _OkRunning, 1, 0) != 0)
            {
                return;
            }
            Thread t = new Thread(this.DoOkCore);
            t.Name = "EditStatementDeferredChargesViewModel.okThread";
            t.Start();
        }

        private void DoOkCore()
        {
            try
            {
                if (_StatementDeferredCharges != null)
                {
                    // The changed entries are copied first, because Save replaces entries in the
                    // list it would otherwise be enumerating.
                    var changedCharges = _StatementDeferredCharges.Where(o => o.HasChanges).ToList();

                    if (changedCharges.Count() > 0)
                    {
                        this.Save(changedCharges);
                    }
                }

                // Reached also when nothing changed, so OK then closes without any remote call.
                RaiseRequestClose(true);
            }
            catch
            {
                this.ShowError();
            }
            finally
            {
                // The flag is reset even after a failure, so OK can be pressed again.
                Interlocked.Exchange(ref _OkRunning, 0);
            }
        }

        private void Save(List<StatementDeferredChargeViewModel> changedCharges)
        {
            try
            {
                this.IsSaving = true;
                DateTime start = DateTime.Now;

                // Save one by one
                foreach (var charge in changedCharges)
                {
                    // The index is taken before the replacement, so the returned charge goes back
                    // into the same position. If a call throws, charges saved earlier in the loop
                    // stay replaced.
                    var index = _StatementDeferredCharges.IndexOf(charge);
                    var edited = RemoteObjects.Invoke<ICodeLibrary, StatementDeferredCharge>(
                        r => r.EditStatementDeferredCharge(charge.Model, AccessManager.UserIDNo));
                    _StatementDeferredCharges.RemoveAt(index);
                    _StatementDeferredCharges.Insert(index, new StatementDeferredChargeViewModel(edited));
                }
                //Simulate Longer process
                this.SimulateProcessTimeIfNeeded(start, 0.7);
            }
            finally
            {
                // Cleared in finally, so a failed save does not leave IsSaving stuck at true.
                this.IsSaving = false;
            }
        }

        private bool CanDoOk()
        {
            // Compare-exchange with equal values reads the flag atomically without changing it.
            return Interlocked.CompareExchange(ref _OkRunning, 0, 0) == 0;
        }

        private void ShowError()
        {
            MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.EditStatementDeferredChargeFailed), FormText, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sleeps in 100 ms steps until the given number of seconds has passed since StartTime.
        /// Example: if the save took 0.2 s, about five sleeps reach 0.7 s; if the time has already
        /// passed, it returns at once.
        /// </summary>
        private void SimulateProcessTimeIfNeeded(DateTime StartTime, double MinimumProcessSeconds)
        {
            DateTime minimumTime = StartTime.AddSeconds(MinimumProcessSeconds);
            while (DateTime.Now < minimumTime)
            {
                Thread.Sleep(100);
            }
        }

        #endregion

        #region Overrides

        protected override string GetFormText()
        {
            return AccessManager.GetFormText("EditStatementDeferredCharges");
        }

        #endregion
    }
}
