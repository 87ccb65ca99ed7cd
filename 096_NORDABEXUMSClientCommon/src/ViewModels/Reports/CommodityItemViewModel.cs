/*
 * Wraps a CommodityItem model and exposes its description, operation and value as bindable
 * properties. Each setter writes straight into the model and notifies only when the value actually
 * changes. Validation through the indexer joins the base annotation errors with two rules: the
 * description must not be empty, and the value must not be negative.
 */
using System.Text;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class CommodityItemViewModel : ViewModelBase<CommodityItem>
    {
        public CommodityItemViewModel(CommodityItem model) : base(model) { }

        /// <summary>
        /// Reads and writes go straight to Model, so the view model keeps no copy of its own.
        /// </summary>
        public string ItemDescription
        {
            get { return Model.ItemDescription; }
            set
            {
                if (Model.ItemDescription != value)
                {
                    OnPropertyChanging("ItemDescription");
                    Model.ItemDescription = value;
                    OnPropertyChanged("ItemDescription");
                }
            }
        }

        public CommodityItemOperation Operation
        {
            get { return Model.Operation; }
            set
            {
                if (Model.Operation != value)
                {
                    OnPropertyChanging("Operation");
                    Model.Operation = value;
                    OnPropertyChanged("Operation");
                }
            }
        }

        public decimal ItemValue
        {
            get { return Model.ItemValue; }
            set
            {
                if (Model.ItemValue != value)
                {
                    OnPropertyChanging("ItemValue");
                    Model.ItemValue = value;
                    OnPropertyChanged("ItemValue");
                }
            }
        }

        #region IDataErrorInfo Members

        public override string this[string columnName]
        {
            get { return ValidateData(columnName); }
        }

        /// <summary>
        /// Returns null when annotation validation is off. A null or empty columnName runs both
        /// rules as well as the base check. An empty string means no errors.
        /// </summary>
        private string ValidateData(string columnName)
        {
            if (!IsDataAnnotationValidationEnabled)
            {
                return null;
            }

            var isValidatingAll = string.IsNullOrEmpty(columnName);
            string returnValue = base[columnName];
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(returnValue))
            {
                sb.AppendInNewLine(returnValue);
            }

            // Null and empty descriptions both fail. A description of only spaces passes.
            if (isValidatingAll || columnName.Equals("ItemDescription"))
            {
                if (string.IsNullOrEmpty(ItemDescription))
                {
                    sb.AppendInNewLine("Please enter the description");
                }
            }

            if (isValidatingAll || columnName.Equals("ItemValue"))
            {
                // Only negative amounts are flagged: -0.01 fails, while 0 and any positive value
                // pass.
                if (ItemValue < 0)
                {
                    sb.AppendInNewLine("Please enter the value");
                }
            }

            return sb.ToString();
        }

        #endregion
    }
}
