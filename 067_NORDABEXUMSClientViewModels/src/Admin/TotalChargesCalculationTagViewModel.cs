/*
 * Exposes a TotalChargesCalculationTag's id, text and display text as read-only properties. Having
 * no setters, it raises no change notifications of its own, and its constructor only hands the
 * model to the base class.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class TotalChargesCalculationTagViewModel : ViewModelBase<TotalChargesCalculationTag>
    {
        #region Properties
        public int TotalChargesCalculationTagID
        {
            get
            {
                return this.Model.TotalChargesCalculationTagID;
            }
        }

        public string TotalChargesCalculationTagText
        {
            get
            {
                return this.Model.TotalChargesCalculationTagText;
            }
        }

        /// <summary>
        /// The display text is read from its own model field; nothing here derives it from
        /// TotalChargesCalculationTagText.
        /// </summary>
        public string TotalChargesCalculationTagDisplayText
        {
            get
            {
                return this.Model.TotalChargesCalculationTagDisplayText;
            }

        }

        #endregion
        public TotalChargesCalculationTagViewModel(TotalChargesCalculationTag TotalChargesCalculationTag)
            : base(TotalChargesCalculationTag)
        {

        }

    }
}
