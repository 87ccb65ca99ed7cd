/*
 * Drives the bill-adjustment dialog. The static AdjustBill builds the window and the controller.
 * Initialize then loads the bill for the stored transaction ID and wraps it in an
 * AdjustedBillViewModel, and PersistCore sends the edited model back with the signed-in user's ID.
 * Four commands bound by the view keep meter readings consistent across the bill's detail rows:
 * when one row's start or current reading, or its date, is edited, other rows that refer to the
 * same read ID receive the same value. Errors from either remote call are shown through the
 * message service and turned into a false result.
 */
using System;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.Views.Billing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controllers
{ 
    public class AdjustedBillController : UmsPersistController<AdjustedBillViewModel>
    {
        #region Variables

        /// <summary>
        /// Identifies the bill to load; it is set once in the constructor and sent to
        /// GetCustomerBillDetailToAdjust.
        /// </summary>
        private readonly long TranMasterID;

        private DelegateCommand _currentReadChangedCommand;  
        private DelegateCommand _currentDateChangedCommand;
        private DelegateCommand _startReadChangedCommand;
        private DelegateCommand _startDateChangedCommand;
        #endregion

        #region Constructors

        public AdjustedBillController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, long id)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.TranMasterID = id;

            // The commands are created once here, so the properties below always hand the view the
            // same instances.
            this._currentReadChangedCommand = new DelegateCommand(this.DoCurrentReadChanged, this.CanDoCurrentReadChanged);
            this._currentDateChangedCommand = new DelegateCommand(this.DoCurrentDateChanged, this.CanDoCurrentDateChanged);
            this._startReadChangedCommand = new DelegateCommand(this.DoStartReadChanged, this.CanDoStartReadChanged);
            this._startDateChangedCommand = new DelegateCommand(this.DoStartDateChanged, this.CanDoStartDateChanged);
        }

        #endregion

        #region Methods

        public override bool Initialize()
        {
            try
            {
                AdjustedBill adjustedBill = RemoteObjects.Invoke((ICustomer objCust) =>
                    objCust.GetCustomerBillDetailToAdjust(this.TranMasterID));
                this.ViewModel = new AdjustedBillViewModel(adjustedBill);
                // The DataContext is the controller, not the view model, so the view reaches the
                // commands through this object and the bill data through ViewModel. It is set only
                // after the bill has loaded.
                this.View.DataContext = this;
                return true;
            }
            catch (FacadeException ex)
            {
                // Both catch blocks show the same message and fall through to return false, which
                // makes AdjustBill skip showing the dialog.
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        protected override bool PersistCore()
        {
            try
            {
                RemoteObjects.Invoke((IBilling billing) =>
                {
                    // Sends the whole edited model together with NORDABEXInit.UserIDNo; true is
                    // returned only if this call does not throw.
                    billing.AdjustCustomerBill(this.ViewModel.Model, NORDABEXInit.UserIDNo);
                });

                return true;
            }
            catch (FacadeException ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        protected override bool RefreshCore()
        {
            // Returns false without reloading the bill.
            return false;
        }

        #endregion

        #region Properties

        public DelegateCommand CurrentReadChangedCommand
        {
            get
            {
                return this._currentReadChangedCommand;
            }
        }

        public DelegateCommand CurrentDateChangedCommand
        {
            get
            {
                return this._currentDateChangedCommand;
            }
        }

        public DelegateCommand StartReadChangedCommand
        {
            get
            {
                return this._startReadChangedCommand;
            }
        }

        public DelegateCommand StartDateChangedCommand
        {
            get
            {
                return this._startDateChangedCommand;
            }
        }

        #endregion

        #region Command Implementations

        /// <summary>
        /// Each CanDo guard admits only a detail-row view model; any other parameter, null
        /// included, disables the command.
        /// </summary>
        private bool CanDoCurrentReadChanged(object parameter)
        {
            return parameter is AdjustedBillDetailViewModel;
        }

        private void DoCurrentReadChanged(object parameter)
        {
            AdjustedBillDetailViewModel adjustedBillDetail = parameter as AdjustedBillDetailViewModel;
            if (adjustedBillDetail != null)
            {
                // Rows whose prior read is this row's current read take the new value as their
                // start. Example: if the edited row has CurrentReadID 7 and CurrentRead 120, a row
                // with PriorReadID 7 gets PriorRead 120.
                this.ViewModel.Details.Where(p => p.PriorReadID == adjustedBillDetail.CurrentReadID).Do(p =>
                {
                    p.PriorRead = adjustedBillDetail.CurrentRead;
                });
                // Other rows sharing the same current read ID get the same current value; the
                // edited row is excluded because it already holds it.
                this.ViewModel.Details.Where(p => p != adjustedBillDetail && p.CurrentReadID == adjustedBillDetail.CurrentReadID).Do(p =>
                {
                    p.CurrentRead = adjustedBillDetail.CurrentRead;
                });
            }
        }

        private bool CanDoCurrentDateChanged(object parameter)
        {
            return parameter is AdjustedBillDetailViewModel;
        }

        private void DoCurrentDateChanged(object parameter)
        {
            AdjustedBillDetailViewModel adjustedBillDetail = parameter as AdjustedBillDetailViewModel;
            if (adjustedBillDetail != null)
            {
                // Same propagation as DoCurrentReadChanged, but for the reading date: the date
                // moves to dependent prior-read dates and to rows sharing the current read ID.
                this.ViewModel.Details.Where(p => p.PriorReadID == adjustedBillDetail.CurrentReadID).Do(p =>
                {
                    p.PriorReadDate = adjustedBillDetail.CurrentReadDate;
                });
                this.ViewModel.Details.Where(p => p != adjustedBillDetail && p.CurrentReadID == adjustedBillDetail.CurrentReadID).Do(p =>
                {
                    p.CurrentReadDate = adjustedBillDetail.CurrentReadDate;
                });
            }
        }

        private bool CanDoStartReadChanged(object parameter)
        {
            return parameter is AdjustedBillDetailViewModel;
        }

        private void DoStartReadChanged(object parameter)
        {
            AdjustedBillDetailViewModel adjustedBillDetail = parameter as AdjustedBillDetailViewModel;
            if (adjustedBillDetail != null)
            {
                // A start-reading edit only reaches rows with the same PriorReadID; e.g. two rows
                // with PriorReadID 5 both end with the edited PriorRead. Current readings are not
                // touched.
                this.ViewModel.Details.Where(p => p != adjustedBillDetail && p.PriorReadID == adjustedBillDetail.PriorReadID).Do(p =>
                {
                    p.PriorRead = adjustedBillDetail.PriorRead;
                });
            }
        }

        private bool CanDoStartDateChanged(object parameter)
        {
            return parameter is AdjustedBillDetailViewModel;
        }

        private void DoStartDateChanged(object parameter)
        {
            AdjustedBillDetailViewModel adjustedBillDetail = parameter as AdjustedBillDetailViewModel;
            if (adjustedBillDetail != null)
            {
                this.ViewModel.Details.Where(p => p != adjustedBillDetail && p.PriorReadID == adjustedBillDetail.PriorReadID).Do(p =>
                {
                    p.PriorReadDate = adjustedBillDetail.PriorReadDate;
                });
            }
        }

        #endregion

        #region Static members

        /// <summary>
        /// Returns true only when Initialize succeeds and the dialog returns true; a null dialog
        /// result counts as false.
        /// </summary>
        public static bool AdjustBill(IWin32Window owner, long id)
        {
            BillingAdjustmentWindow editForm = new BillingAdjustmentWindow();
            AdjustedBillController mController =
                new AdjustedBillController(editForm.View, new UmsMessageService(editForm), new UmsErrorService(null), id);
            // The owner is assigned before Initialize, so it is already in place if the dialog is
            // shown.
            editForm.OwnerForm = owner;

            if (mController.Initialize())
            {
                return editForm.ShowDialog() ?? false;
            }
            return false;
        }
        #endregion
    }
}
