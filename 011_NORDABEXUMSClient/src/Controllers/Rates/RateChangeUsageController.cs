/*
 * Lets the user derive new tiers for one rate and rate detail type and append them as new rows to
 * a table owned by the caller. ShowRateChangeTiers fetches the current tiers through IRates and
 * seeds a RateChangeTiers with a percent change of 100.00 and today's date. It then opens the
 * dialog around a view model built from that object. If the dialog is confirmed and the user
 * answers Yes to a second prompt, one row per tier is added and the method returns true.
 * Cancelling either step returns false and leaves the table untouched. The controller itself saves
 * nothing and does not support refresh.
 */
using System;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.Views.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using System.Windows.Forms;
using System.Data;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using FormMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    public class RateChangeUsageController : UmsPersistController<RateChangeTiersViewModel>
    {
        public RateChangeTiers RateChange
        {
            get;
            set;
        }

        /// <summary>
        /// Binding collection built in Initialize from the view model's tiers. The view binds to
        /// the controller, not to the view model.
        /// </summary>
        public RateChangeUsageViewModelCollection RateChangeUsageTiers
        {
            get;
            set;
        }

        private DateTime lasteffectiveDate
        {
            get;
            set;
        }

        /// <summary>
        /// Keeps its own reference to the message service for PersistCore's error path, in addition
        /// to the base's.
        /// </summary>
        public RateChangeUsageController(IUmsView uView,
            IUmsMessageService uMsgSvc,
            IUmsErrorService uErrSvc,
            RateChangeTiersViewModel viewModel,
            int RateID,
            int RdTypeID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ViewModel = viewModel;
            this.uMsgSvc = uMsgSvc;
            // Both ids are written into every row that ShowRateChangeTiers appends.
            rateID = RateID;
            rdtypeID = RdTypeID;
        }

        private IUmsMessageService uMsgSvc;
        private int rateID;
        private int rdtypeID;

        public override bool Initialize()
        {
            try
            {
                // A failure here is shown as a message and Initialize returns false.
                RateChangeUsageTiers = new RateChangeUsageViewModelCollection(ViewModel.RateChangeUsageTiers);

                View.DataContext = this;
                View.Presenter.Text = ResourceHolder.GetString("RateChangeUsageTiers");

                //Disable Controller validation
                ValidationEnabled = false;

                return true;
            }
            catch (FacadeException fEx)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(fEx));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }

            return false;
        }

        protected override bool PersistCore()
        {
            try
            {
                // No remote save happens here; the only output is the rows that
                // ShowRateChangeTiers writes into the caller's table.
                return true;
            }
            catch (FacadeException fEx)
            {
                this.uMsgSvc.ShowError(fEx.Message);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            // Throws NotSupportedException, so any caller that triggers a refresh gets an
            // exception.
            throw new NotSupportedException();
        }

        public static bool ShowRateChangeTiers(IWin32Window owner, FormRateUsage rateUsage, ref DataTable dtRateTier, FormMode formMode, int rateID, int rdTypeID)
        {
            var RateChange = new RateChangeTiers
            {
                RateID = rateID,
                RDTypeID = rdTypeID,
                PercentChange = 100.00m,
                EffectiveDate = DateTime.Today,
                RateTiers = RemoteObjects.Invoke<IRates, ModelCollection<RateChangeUsageTier>>(du =>
                    du.FetchRateChangeDetail(rateID, rdTypeID))
            };

            var view = new RateChangeTiersWindow();
            var controller = new RateChangeUsageController(view.View, new UmsMessageService(view), new UmsErrorService(null), new RateChangeTiersViewModel(RateChange, rateID, rdTypeID), rateID, rdTypeID);
            view.OwnerForm = owner;

            controller.Initialize();

            // ShowDialog returns a nullable bool; a false or null result skips everything and
            // returns false.
            if (view.ShowDialog() == true)
            {
                // A second Yes/No prompt is needed before any rows are written.
                if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(Globalization.GetMessage("MSG_ADD_TO_RATE"),
                Globalization.GetMessage("MSG_ADD_CHANGES_TO_RATE"),
            System.Windows.Forms.MessageBoxButtons.YesNo,
            System.Windows.Forms.MessageBoxIcon.Question))
                {
                    // Rows come from the view model's tiers. For example, three tiers give three
                    // new rows, all with the same RateID, RDTypeID and chosen effective date.
                    foreach (var item in controller.ViewModel.RateChangeUsageTiers)
                    {
                        DataRow newRow = dtRateTier.NewRow();
                        // New rows get RateDetailID 0 rather than an id of an existing detail.
                        newRow["RateDetailID"] = 0;
                        newRow["RateID"] = controller.rateID;
                        newRow["RDTypeID"] = controller.rdtypeID;
                        // Only the date part is kept, so a chosen 14:30 time is stored as midnight
                        // of that day.
                        newRow["EffectiveDate"] = controller.ViewModel.NewEffectiveDate.Date;
                        newRow["TierNo"] = item.TierNo;
                        newRow["CostPerUnit"] = item.CostPerUnit;
                        newRow["UnitVolume"] = item.UnitVolume;
                        newRow["VolumeAllocation"] = item.VolumeAllocation;
                        newRow["TierMultiplierExcluded"] = item.TierMultiplierExcluded;
                        // Meter size is copied only for minimum-charge tiers, so for other rate
                        // detail types these columns keep the table's defaults.
                        if (controller.rdtypeID == (int)RDType.Min)
                        {
                            newRow["MeterSizeID"] = item.MeterSizeID;
                            newRow["MeterSize"] = item.MeterSize;
                        }
                        // LocalRow is set only when the caller's table has that column, so tables
                        // without it still accept the rows.
                        if (dtRateTier.Columns.Contains("LocalRow"))
                        {
                            newRow["LocalRow"] = "Y";
                        }
                        dtRateTier.Rows.Add(newRow);
                    }
                    // Returns true only after every tier has been appended.
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }
    }
}
