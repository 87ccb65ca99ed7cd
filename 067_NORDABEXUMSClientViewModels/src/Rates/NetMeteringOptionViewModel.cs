/*
 * Wraps a NetMeteringOption so its true-up settings can be edited and validated. Every property
 * reads and writes straight through to the model, and two read-only flags are derived from the
 * option IDs. Setting TrueUpBillOptionID or TrueUpRateOptionID also raises a change for the flag
 * that depends on it. The indexer feeds validation by combining the base class's error for a
 * column with extra rules that apply only while IsActive is true.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="NetMeteringOptionViewModel" />.
    /// </summary>
    public class NetMeteringOptionViewModel : ViewModelBase<NetMeteringOption>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetMeteringOptionViewModel"/> class.
        /// </summary>
        public NetMeteringOptionViewModel()
        {
            // These defaults go through the setters, so each one raises notifications. Rate option
            // 2 turns the commodity-rate rule on from the start, while bill option 1 leaves the
            // month rule off.
            TrueUpBillOptionID = 1;
            TrueUpRateOptionID = 2;
            TrueUpFinalBillOptionID = 1;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetMeteringOptionViewModel"/> class.
        /// </summary>
        /// <param name="model">The model<see cref="NetMeteringOption"/>.</param>
        public NetMeteringOptionViewModel(NetMeteringOption model)
            : base(model)
        {
        }

        #region Model Properties

        /// <summary>
        /// Gets or sets a value indicating whether IsActive.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return Model.IsActive;
            }

            // These setters do not compare before writing, so assigning the current value still
            // raises both notifications.
            set
            {
                OnPropertyChanging(() => IsActive);
                Model.IsActive = value;
                OnPropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// Gets or sets the ReadMeasurementTypeID.
        /// </summary>
        public int ReadMeasurementTypeID
        {
            get
            {
                return Model.ReadMeasurementTypeID;
            }

            set
            {
                OnPropertyChanging(() => ReadMeasurementTypeID);
                Model.ReadMeasurementTypeID = value;
                OnPropertyChanged(() => ReadMeasurementTypeID);
            }
        }

        /// <summary>
        /// Gets or sets the TrueUpMonthID.
        /// </summary>
        public int? TrueUpMonthID
        {
            get
            {
                return Model.TrueUpMonthID;
            }

            // When bill option 3 or 4 is chosen, ValidateData treats both null and 0 as "no
            // month".
            set
            {
                OnPropertyChanging(() => TrueUpMonthID);
                Model.TrueUpMonthID = value;
                OnPropertyChanged(() => TrueUpMonthID);
            }
        }

        /// <summary>
        /// Gets or sets the TrueUpBillOptionID.
        /// </summary>
        public int TrueUpBillOptionID
        {
            get
            {
                return Model.TrueUpBillOptionID;
            }

            set
            {
                OnPropertyChanging(() => TrueUpBillOptionID);
                Model.TrueUpBillOptionID = value;
                OnPropertyChanged(() => TrueUpBillOptionID);
                // UseMonthForTrueUpBill is derived from this ID, so its change is raised here;
                // otherwise a bound control would keep the stale flag.
                OnPropertyChanged(() => UseMonthForTrueUpBill);
            }
        }

        /// <summary>
        /// Gets a value indicating whether UseMonthForTrueUpBill.
        /// </summary>
        public bool UseMonthForTrueUpBill
        {
            get
            {
                // Only option IDs 3 and 4 need a month. ValidateData repeats this same test, so
                // the two must be changed together.
                return TrueUpBillOptionID == 3
                    || TrueUpBillOptionID == 4;
            }
        }

        /// <summary>
        /// Gets or sets the TrueUpRateOptionID.
        /// </summary>
        public int TrueUpRateOptionID
        {
            get
            {
                return Model.TrueUpRateOptionID;
            }

            set
            {
                OnPropertyChanging(() => TrueUpRateOptionID);
                Model.TrueUpRateOptionID = value;
                OnPropertyChanged(() => TrueUpRateOptionID);
                // The derived UseCommodityRateForTrueUp flag changes whenever this ID does, so its
                // change is raised here too.
                OnPropertyChanged(() => UseCommodityRateForTrueUp);
            }
        }

        /// <summary>
        /// Gets or sets the TrueUpCommodityRateID.
        /// </summary>
        public int? TrueUpCommodityRateID
        {
            get
            {
                return Model.TrueUpCommodityRateID;
            }

            set
            {
                OnPropertyChanging(() => TrueUpCommodityRateID);
                Model.TrueUpCommodityRateID = value;
                OnPropertyChanged(() => TrueUpCommodityRateID);
            }
        }

        /// <summary>
        /// Gets a value indicating whether UseCommodityRateForTrueUp.
        /// </summary>
        public bool UseCommodityRateForTrueUp
        {
            get
            {
                // Only rate option 2 needs a commodity rate, and ValidateData repeats this test
                // when checking TrueUpCommodityRateID.
                return TrueUpRateOptionID == 2;
            }
        }

        /// <summary>
        /// Gets or sets the TrueUpFinalBillOptionID.
        /// </summary>
        public int TrueUpFinalBillOptionID
        {
            get
            {
                return Model.TrueUpFinalBillOptionID;
            }

            set
            {
                OnPropertyChanging(() => TrueUpFinalBillOptionID);
                Model.TrueUpFinalBillOptionID = value;
                OnPropertyChanged(() => TrueUpFinalBillOptionID);
            }
        }

        #endregion

        #region IDataErrorInfo
        /// <summary>
        /// The this.
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public override string this[string columnName]
        {
            get
            {
                // A null or empty column name asks for errors on the whole object, while a
                // property name asks for that property only.
                return ValidateData(columnName);
            }
        }

        /// <summary>
        /// The ValidateData.
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private string ValidateData(string columnName)
        {
            // With annotation validation off, this returns null rather than an empty string, and
            // even the base error is skipped.
            if (!IsDataAnnotationValidationEnabled)
                return null;
            var checkProperty = string.IsNullOrEmpty(columnName);
            // The base indexer's message comes first and is added with plain Append, while the
            // rules below use AppendInNewLine.
            var err = base[columnName];
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(err))
            {
                sb.Append(err);
            }
            // While the option is inactive, none of the rules below run, so only the base error,
            // if any, is returned.
            if (IsActive)
            {
                // Because checkProperty is tested first, Equals is never called on a null name.
                // Example: IsActive true, TrueUpBillOptionID 4 and TrueUpMonthID 0 yield "Please
                // specify a month."
                if (checkProperty || columnName.Equals(nameof(TrueUpMonthID)))
                {
                    if (TrueUpBillOptionID == 3
                        || TrueUpBillOptionID == 4)
                    {
                        if (!TrueUpMonthID.HasValue || TrueUpMonthID.Value == 0)
                            sb.AppendInNewLine("Please specify a month.");
                    }
                }

                if (checkProperty || columnName.Equals(nameof(TrueUpCommodityRateID)))
                {
                    if (TrueUpRateOptionID == 2)
                    {
                        // Example: rate option 2 with TrueUpCommodityRateID null adds the
                        // commodity-rate message, whereas rate option 1 skips it whatever the ID.
                        if (!TrueUpCommodityRateID.HasValue || TrueUpCommodityRateID.Value == 0)
                            sb.AppendInNewLine("Please specify a commodity rate.");
                    }
                }

                if (checkProperty || columnName.Equals(nameof(TrueUpFinalBillOptionID)))
                {
                    // Zero or a negative ID counts as unset; the constructor default of 1 passes.
                    if (TrueUpFinalBillOptionID <= 0)
                        sb.AppendInNewLine("Please specify true up final bill option.");
                }

                if (checkProperty || columnName.Equals(nameof(ReadMeasurementTypeID)))
                {
                    // Unlike the bill and final-bill IDs, this ID is not seeded by the
                    // parameterless constructor, and any value of 0 or below fails.
                    if (ReadMeasurementTypeID <= 0)
                        sb.AppendInNewLine("Please specify read measurement type.");
                }
            }
            // An empty string means no errors. When the whole object is checked, several messages
            // can be joined in one string.
            return sb.ToString();
        }
        #endregion
    }
}
