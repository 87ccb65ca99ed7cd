/*
 * Exposes a bill period's ID, description and minimum, maximum and median day counts as read-only
 * values. There are no setters and no change notifications.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    public class BillPeriodViewModel : ViewModelBase<BillPeriod> {
        #region Wrappers
        public int BillPeriodID {
            get {
                return Model.BillPeriodID;
            }
        }

        public string BillPeriodDesc {
            get {
                return Model.BillPeriodDesc;
            }
        }

        /// <summary>
        /// The day counts are short values taken unchanged from the model.
        /// </summary>
        public short MinDays {
            get {
                return Model.MinDays;
            }
        }

        public short MaxDays {
            get {
                return Model.MaxDays;
            }
        }

        public short MedianDays {
            get {
                return Model.MedianDays;
            }
        }
        #endregion

        #region Constructors
        public BillPeriodViewModel(BillPeriod billPeriod)
            : base(billPeriod) {
        }
        #endregion
    }
}
