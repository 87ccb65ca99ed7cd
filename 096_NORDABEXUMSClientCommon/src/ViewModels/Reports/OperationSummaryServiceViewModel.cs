/*
 * Wraps one OperationSummaryService model as a row the user can select and edit. Every property
 * reads and writes the model directly, so edits land in the model at once and not in a local copy.
 * Each setter raises changing and changed notifications only when the value differs. Validation
 * applies only while the row is selected, and then requires a positive measure unit ID and a
 * positive usage group.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Reports;
using System.Text;

namespace NORDABEX.UMS.Client.Common.ViewModels.Reports
{
    public class OperationSummaryServiceViewModel : ViewModelBase<OperationSummaryService>
    {
        // Constructors

        public OperationSummaryServiceViewModel(OperationSummaryService model) : base(model) { }
        
        // Properties

        public int ServiceID
        {
            get => Model.ServiceID;
            set
            {
                // Writes to Model, so other holders of the same model object see the new ID
                // without further copying.
                if (Model.ServiceID != value)
                {
                    OnPropertyChanging(() => ServiceID);
                    Model.ServiceID = value;
                    OnPropertyChanged(() => ServiceID);
                }
            }
        }

        public string ServiceName
        {
            get => Model.ServiceName;
            set
            {
                if (Model.ServiceName != value)
                {
                    OnPropertyChanging(() => ServiceName);
                    Model.ServiceName = value;
                    OnPropertyChanged(() => ServiceName);
                }
            }
        }

        public int MeasureUnitID
        {
            get => Model.MeasureUnitID;
            set
            {
                if (Model.MeasureUnitID != value)
                {
                    OnPropertyChanging(() => MeasureUnitID);
                    Model.MeasureUnitID = value;
                    OnPropertyChanged(() => MeasureUnitID);
                }
            }
        }

        public decimal UsageGroup
        {
            get => Model.UsageGroup;
            set
            {
                if (Model.UsageGroup != value)
                {
                    OnPropertyChanging(() => UsageGroup);
                    Model.UsageGroup = value;
                    OnPropertyChanged(() => UsageGroup);
                }
            }
        }

        /// <summary>
        /// Controls both validation here and whether the parent report counts this row's changes
        /// and errors.
        /// </summary>
        public bool IsSelected 
        {
            get => Model.IsSelected;
            set
            { 
                if(Model.IsSelected != value)
                {
                    OnPropertyChanging(() => IsSelected);
                    Model.IsSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        // IDataErrorInfo
        public override string this[string columnName] { get { return ValidateData(columnName); } }
        private string ValidateData(string columnName)
        {
            // If the viewmodel is flagged as having validation disabled, skip everything.
            // Or, skip if the service is not selected.
            if (!IsDataAnnotationValidationEnabled || !IsSelected)
                return null;

            bool everything = string.IsNullOrEmpty(columnName);

            string error = base[columnName];

            StringBuilder sb = new StringBuilder();

            // Start from the base class's error, if there is one.
            if (!string.IsNullOrEmpty(error))
                sb.AppendInNewLine(error);

            if (everything || columnName.Equals(nameof(MeasureUnitID)))
            {
                // Zero and negative IDs both fail, so the default int value of 0 counts as no
                // measure unit chosen.
                if(MeasureUnitID <= 0)
                {
                    sb.AppendInNewLine("Please select the measure unit.");
                }
            }

            if (everything || columnName.Equals(nameof(UsageGroup)))
            {
                // Any positive amount passes, for example 0.5. Both 0 and -1 produce the message.
                if (UsageGroup <= decimal.Zero)
                {
                    sb.AppendInNewLine("Please enter the usage group.");
                }
            }

            // Empty string when every check passed and the base class reported nothing.
            return sb.ToString();
        }
    }
}
