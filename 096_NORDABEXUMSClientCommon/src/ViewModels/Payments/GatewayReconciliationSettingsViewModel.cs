/*
 * Holds editable gateway reconciliation settings for binding: three ID properties plus an active
 * flag, an email list and a batch date. Each of the last three raises its changing and changed
 * events only when the value really differs. The base class is given both the settings model type
 * and this view-model type.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models.Payments;
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class GatewayReconciliationSettingsViewModel : StatefulViewModelBase<GatewayReconciliationSettings, GatewayReconciliationSettingsViewModel>
    {
        private DateTime batchDate { get; set; }
        private String emailList { get; set; }
        private bool isActive { get; set; }


        public int GatewayReconciliationSettingsID { get; set; }
        public int CompanyID { get; set; }
        public int VendorID { get; set; }


        /// <summary>
        /// New instances start inactive, with an empty email list and the batch date set to the
        /// current local time, so bound controls never start from a null email string.
        /// </summary>
        public GatewayReconciliationSettingsViewModel()
        {
            this.IsActive = false;
            this.EmailList = "";
            this.BatchDate = System.DateTime.Now;
            
        }

        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                // The equality guard keeps the changing/changed pair from firing when a binding
                // writes back the same value; EmailList and BatchDate follow the same pattern.
                if (this.isActive != value)
                {
                    OnPropertyChanging(() => IsActive);
                    this.isActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }

        public String EmailList
        {
            get { return this.emailList; }
            set
            {
                if (this.emailList != value)
                {
                    OnPropertyChanging(() => EmailList);
                    this.emailList = value;
                    OnPropertyChanged(() => EmailList);
                }
            }
        }


        public DateTime BatchDate
        {
            get { return this.batchDate; }
            set
            {
                if (this.batchDate != value)
                {
                    OnPropertyChanging(() => BatchDate);
                    this.batchDate = value;
                    OnPropertyChanged(() => BatchDate);
                }
            }
        }

    }
}
