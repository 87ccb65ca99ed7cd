using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    /// <summary>
    /// View model for one time deposit and deposit plan arrangement record.
    /// This view model implements dependency validation logic which cannot be implemented with just data annotations.
    /// </summary>
    [Serializable]
    public class DepositArrangementViewModel : ArrangementBaseViewModel<DepositArrangement>
    {
        public DepositArrangementViewModel(DepositArrangement model) : base(model)
        {
        }

        public int DepositMasterID
        {
            get
            {
                return Model.DepositMasterID;
            }
            set
            {
                if (Model.DepositMasterID != value)
                {
                    Model.DepositMasterID = value;
                    OnPropertyChanged(() => DepositMasterID);
                }
            }
        }

        /// <summary>
        /// Parent <see cref="DepositMasterViewModel"/> that this arrangement belongs to. This is needed while validating deposit view. 
        /// </summary>
        public DepositMasterViewModel Parent { get; set; }

        /// <summary>
        /// This indexer property is overriden to add the logic for dependency validation.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // With validation off, or when the parent deposit is not on an arrangement, there
                // are no errors. Parent must be set before validation runs, or this line fails.
                if (!IsDataAnnotationValidationEnabled || !Parent.OnArrangement)
                { return null; }

                // A null or empty column name means validate the whole record, so every rule below
                // is checked.
                bool validateAll = string.IsNullOrEmpty(columnName);

                // Annotation errors from the base come first, and the dependency rules add their
                // messages on new lines after them.
                var allErros = base[columnName];
                var sb = new StringBuilder();
                if (!string.IsNullOrEmpty(allErros))
                {
                    sb.AppendInNewLine(allErros);
                }

                if (validateAll || columnName.Equals("InstallmentCount"))
                {
                    // The limit is inclusive: with MaxInstallments at 12, a count of 12 passes and
                    // 13 fails.
                    if (InstallmentCount > CompanyOptions.Instance.MaxInstallments)
                        sb.AppendInNewLine(string.Format("Installements cannot exceed {0}.", CompanyOptions.Instance.MaxInstallments));
                }

                // The start date is checked only when the arrangement is not due with the regular
                // bill.
                if (!IsDueWithRegularBill)
                {
                    if (validateAll || columnName.Equals("StartDate"))
                    {
                        // A start date equal to the deposit date is allowed; only an earlier one
                        // adds an error.
                        if (StartDate < Parent.DepositDate)
                            sb.AppendInNewLine("Start date cannot be earlier to deposit date.");
                    }

                }
                // When no rule fails this returns an empty string rather than null.
                return sb.ToString();
            }
        }
    }
}
