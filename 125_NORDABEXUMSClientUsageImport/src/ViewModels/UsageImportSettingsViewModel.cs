using System;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System.Windows;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.UsageImport.ViewModels
{
    /// <summary>
    /// Usage Import Settings View Model.
    /// </summary>
    public class UsageImportSettingsViewModel : WizardPageViewModel
    {

        private const string CONFIGMINCHANGEINREADDATES = "MinChangeInReadDates";
        private const string CONFIGMAXCHANGEINAVERAGE = "MaxChangeInAverage";
        private const string CONFIGDEFAULTAVERAGEUSAGE = "DefaultAverageUsage";

        /// <summary>
        /// Initializes a new instance of the UsageImportSettingsViewModel class.
        /// </summary>
        public UsageImportSettingsViewModel()
        {
            Name = "Settings";
            Description = "Configure behaviour of the wizard.";
        }

        /// <summary>
        /// Gets the model for this view.
        /// </summary>
        public UsageImportViewModel FormModel
        {
            get { return base.FormModel as UsageImportViewModel; }
        }
        
        /// <summary>
        /// Min Change in Days Without Warning.
        /// </summary>
        public int MinChangeInReadDatesWithoutWarning
        {
            // These properties pass straight through to the form model, which holds the wizard's
            // state across pages. Each setter notifies only its own property.
            get
            {
                return FormModel.MinChangeInReadDatesWithoutWarning;
            }
            set
            {
                FormModel.MinChangeInReadDatesWithoutWarning = value;
                OnPropertyChanged(() => MinChangeInReadDatesWithoutWarning);
            }
        }

        /// <summary>
        /// Max Change in Average Without Warning.
        /// </summary>
        public double MaxChangeInAverageWithoutWarning
        {
            get
            {
                return FormModel.MaxChangeInAverageWithoutWarning;
            }
            set
            {
                FormModel.MaxChangeInAverageWithoutWarning = value;
                OnPropertyChanged(() => MaxChangeInAverageWithoutWarning);
            }
        }

        /// <summary>
        /// Default Usage.
        /// </summary>
        public double DefaultUsage
        {
            get
            {
                return FormModel.DefaultUsage;
            }
            set
            {
                FormModel.DefaultUsage = value;
                OnPropertyChanged(() => DefaultUsage);
            }
        }

        /// <summary>
        /// Default Usage for New Customers.
        /// </summary>
        public double DefaultUsageForNewCustomer
        {
            get
            {
                return FormModel.DefaultUsageForNewCustomer;
            }
            set
            {
                FormModel.DefaultUsageForNewCustomer = value;
                OnPropertyChanged(() => DefaultUsageForNewCustomer);
            }
        }

        /// <summary>
        /// Maximum number of days between move in date and previous reading date before we no longer treat it as a new service address
        /// </summary>
        public DateTime MaxMoveInDayWithoutShowingAsNew
        {
            get
            {
                return FormModel.MaxMoveInDayWithoutShowingAsNew;
            }
            set
            {
                FormModel.MaxMoveInDayWithoutShowingAsNew = value;
                OnPropertyChanged(() => MaxMoveInDayWithoutShowingAsNew);
            }
        }

        /// <summary>
        /// Move to next page
        /// </summary>
        public void ShowNextPage()
        {

        }

        #region Overrides of WizardPageViewModel

        /// <summary>
        /// Gets a value indicating whether the CanMoveNext property.
        /// </summary>
        /// <returns>A value indicating whether the CanMoveNext property.</returns>
        protected override bool GetCanMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the CanMoveBack property.
        /// </summary>
        /// <returns>A value indicating whether the CanMoveBack property.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the CanFinish property.
        /// </summary>
        /// <returns>A value indicating whether the CanFinish property.</returns>
        protected override bool GetCanFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the CanCancel property.
        /// </summary>
        /// <returns>A value indicating whether the CanCancel property.</returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Perfoms the actions related to a wizard page getting control (being activated).
        /// </summary>
        /// <param name="direction">The method by which the page had control provided.</param>
        protected override void OnActivated(MoveDirection direction)
        {
            // Defaults are applied only when the page is entered moving forward. Returning from a
            // later page keeps the values the user entered. The move-in cutoff defaults to one
            // month before the current time.
            if (direction == MoveDirection.Next)
            {
                MinChangeInReadDatesWithoutWarning = 30;
                MaxChangeInAverageWithoutWarning = 2;
                DefaultUsage = 7;
                DefaultUsageForNewCustomer = 7;
                MaxMoveInDayWithoutShowingAsNew = DateTime.Now.AddMonths(-1);
            }
        }

        /// <summary>
        /// Perfoms the actions related to a wizard page losing control (being deactivated).
        /// </summary>
        /// <param name="direction">The method by which the page had control surrendered.</param>
        protected override void OnDeactivated(MoveDirection direction)
        {

        }

        /// <summary>
        /// Validate the move to the next page.
        /// </summary>
        /// <returns>
        /// A value indicating whether the move is validated.
        /// </returns>
        protected override bool ValidateMoveNextCore()
        {
            // Re-raises change notifications for the bound fields before the values are checked.
            bool valid = true;
            OnPropertyChanged(() => MinChangeInReadDatesWithoutWarning);
            OnPropertyChanged(() => MaxChangeInAverageWithoutWarning);
            OnPropertyChanged(() => DefaultUsage);
            // The checks stop at the first failure, so only one message is shown at a time. The
            // rules are: read-date change greater than 0, average change greater than 0, and both
            // default usages 0 or more. MaxMoveInDayWithoutShowingAsNew is not checked.
            if (FormModel.MinChangeInReadDatesWithoutWarning <= 0)
            {
                valid = false;
                MessageBox.Show("Invalid Data: Minimum change in dates must be greater than zero");
            }
            else if (FormModel.MaxChangeInAverageWithoutWarning <= 0)
            {
                valid = false;
                MessageBox.Show("Invalid Data: Maximum change in average must be greater than zero");
            }
            else if (FormModel.DefaultUsage < 0)
            {
                valid = false;
                MessageBox.Show("Invalid Data: Default usage must be greater than or equal to zero");
            }
            else if (FormModel.DefaultUsageForNewCustomer < 0)
            {
                valid = false;
                MessageBox.Show("Invalid Data: Default usage for new customers must be greater than or equal to zero");
            }
            return valid;
        }

        /// <summary>
        /// Validate the move to the previous page.
        /// </summary>
        /// <returns>
        /// A value indicating whether the move is validated.
        /// </returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        #endregion
    }
}
