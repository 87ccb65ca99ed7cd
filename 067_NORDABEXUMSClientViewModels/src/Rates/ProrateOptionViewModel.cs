using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="ProrateOptionViewModel" />.
    /// </summary>
    [Serializable]
    public class ProrateOptionViewModel : DescriptionBaseViewModel<ProrateOption>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProrateOptionViewModel"/> class.
        /// </summary>
        /// <param name="model">The model<see cref="ProrateOption"/>.</param>
        public ProrateOptionViewModel(ProrateOption model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets or sets the ProrateID.
        /// </summary>
        public int ProrateID
        {
            get
            {
                return this.Model.ProrateID;
            }

            set
            {
                // An unchanged ID raises no notification.
                if (this.Model.ProrateID != value)
                {
                    this.Model.ProrateID = value;
                    this.OnPropertyChanged(() => this.ProrateID);
                }
            }
        }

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
                // Validation runs again on every read, so results follow the current ProrateID.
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
            // With validation turned off, null is returned and the base errors are not shown
            // either.
            if (!IsDataAnnotationValidationEnabled)
                return null;
            // An empty or null column name means validating the whole object, so the ProrateID
            // check is included.
            var checkProperty = string.IsNullOrEmpty(columnName);
            var err = base[columnName];
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(err))
            {
                // The base error goes in with AppendInNewLine, so its separation from the next
                // message depends on that extension.
                sb.AppendInNewLine(err);
            }

            if (checkProperty || columnName.Equals(nameof(ProrateID)))
            {
                // Prorate IDs of 0 or below count as no option chosen.
                if (ProrateID <= 0)
                    sb.AppendInNewLine("Please choose a prorate option.");
            }

            // Gives an empty string when nothing fails.
            return sb.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Defines the <see cref="ProrateOptionViewModelCollection" />.
    /// </summary>
    [Serializable]
    public class ProrateOptionViewModelCollection : DeepObservableCollection<ProrateOptionViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProrateOptionViewModelCollection"/> class.
        /// </summary>
        /// <param name="list">The list<see cref="IEnumerable{ProrateOptionViewModel}"/>.</param>
        public ProrateOptionViewModelCollection(IEnumerable<ProrateOptionViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProrateOptionViewModelCollection"/> class.
        /// </summary>
        /// <param name="list">The list<see cref="IEnumerable{ProrateOption}"/>.</param>
        public ProrateOptionViewModelCollection(IEnumerable<ProrateOption> list)
            : this(list.Select(p => new ProrateOptionViewModel(p)))
        {
        }
    }
}
