/*
 * First page of the miscellaneous transaction wizard, where the chosen activity decides the next
 * page: the limit options page or the import page. While active, it listens to the wizard form
 * model's PropertyChanged and re-announces its derived flags IsCredit and ActivityIsMassAdd when
 * the matching selections change. Data annotation validation is switched off on activation and
 * switched on only when the wizard asks whether it can move next, so annotation errors count only
 * from that query onward.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions
{
    public class MiscellaneousTransactionInitialLimitsViewModel : WizardPageViewModel<MiscellaneousTransactionWizard>
    {
        /// <summary>
        /// True only when the form model exists and its filter selection is Credit; a null
        /// FormModel gives false.
        /// </summary>
        public bool IsCredit
        {
            get { return FormModel?.SelectedFilterOption == MiscellaneousTransactionOption.Credit; }
        }

        /// <summary>
        /// True only when the form model exists and its activity selection is MassAdd.
        /// </summary>
        public bool ActivityIsMassAdd
        {
            get { return FormModel?.SelectedActivityOption == MiscTranWizardType.MassAdd; }
        }

        public MiscellaneousTransactionInitialLimitsViewModel()
        {
            Name = "Miscellaneous Transactions Type";
            Description = "Please choose which type of miscellaneous transaction you wish to apply.";
        }

        /// <summary>
        /// ByApplyStatement leads to the limit options page and MassAdd to the import page; any
        /// other value, or a null form model, returns this page's own type.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            switch (FormModel?.SelectedActivityOption)
            {
                case MiscTranWizardType.ByApplyStatement:
                    return typeof(Pages.MiscellaneousTransactionLimitOptionsViewModel);
                case MiscTranWizardType.MassAdd:
                    return typeof(Pages.MiscellaneousTransactionImportViewModel);
                default:
                    return this.GetType();
            }
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Validation is enabled before IsValid is read, so the Next button reflects data
        /// annotation errors from this point on.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            IsDataAnnotationValidationEnabled = true;
            return IsValid;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            IsDataAnnotationValidationEnabled = false;
            // The handler is attached on activation and removed in OnDeactivated; keeping the two
            // paired stops subscriptions from stacking when the page is revisited.
            if (FormModel != null) FormModel.PropertyChanged += FormModel_PropertyChanged;
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            if (FormModel != null) FormModel.PropertyChanged -= FormModel_PropertyChanged;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        private void FormModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two form model properties are relayed, and each one maps to the flag
            // derived from it.
            if (e.PropertyName.Equals(nameof(FormModel.SelectedActivityOption)))
            {
                OnPropertyChanged(() => ActivityIsMassAdd);
            }
            else if (e.PropertyName.Equals(nameof(FormModel.SelectedFilterOption)))
            {
                OnPropertyChanged(() => IsCredit);
            }
        }
    }
}
