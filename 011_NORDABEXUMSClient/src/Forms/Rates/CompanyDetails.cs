/*
 * Holds thirteen independent on/off switches, each a read-write boolean property over its own
 * private field, with no logic, validation or links between them. A new instance has every switch
 * false, because no constructor or initializer sets the fields and bool fields default to false.
 */
namespace NORDABEX.UMS.Client.Forms.Rates
{
    public class CompanyDetails
    {
        #region Private Members

        /// <summary>
        /// Each backing field is read and written only through its matching property below, so its
        /// value is always the last one set, or false.
        /// </summary>
        private bool blnWillCalcCityTax;
        private bool blnWillCalcCountyTax;
        private bool blnWillCalcDiscount;
        private bool blnWillCalcFedTax;
        private bool blnWillCalcInterest;
        private bool blnWillCalcInterestDaily;
        private bool blnWillCalcLien;
        private bool blnWillCalcOtherTax;
        private bool blnWillCalcPenalty;
        private bool blnWillCalcShutOff;
        private bool blnWillCalcStateTax;
        private bool blnWillCalcSurcharge;
        private bool blnWillCalcSupplimental;

        #endregion

        #region Public Members

        /// <summary>
        /// Setters store the value exactly as given, so callers can turn on any combination of
        /// switches, and nothing here rejects settings that conflict.
        /// </summary>
        public bool WillCalcCityTax
        {
            get { return blnWillCalcCityTax; }
            set { blnWillCalcCityTax = value; }
        }
        public bool WillCalcCountyTax
        {
            get { return blnWillCalcCountyTax; }
            set { blnWillCalcCountyTax = value; }
        }
        public bool WillCalcDiscount
        {
            get { return blnWillCalcDiscount; }
            set { blnWillCalcDiscount = value; }
        }
        public bool WillCalcFedTax
        {
            get { return blnWillCalcFedTax; }
            set { blnWillCalcFedTax = value; }
        }
        public bool WillCalcInterest
        {
            get { return blnWillCalcInterest; }
            set { blnWillCalcInterest = value; }
        }
        /// <summary>
        /// This flag is stored apart from WillCalcInterest, and setting one leaves the other
        /// unchanged, so both can be true at once.
        /// </summary>
        public bool WillCalcInterestDaily
        {
            get { return blnWillCalcInterestDaily; }
            set { blnWillCalcInterestDaily = value; }
        }
        public bool WillCalcLien
        {
            get { return blnWillCalcLien; }
            set { blnWillCalcLien = value; }
        }
        public bool WillCalcOtherTax
        {
            get { return blnWillCalcOtherTax; }
            set { blnWillCalcOtherTax = value; }
        }
        public bool WillCalcPenalty
        {
            get { return blnWillCalcPenalty; }
            set { blnWillCalcPenalty = value; }
        }
        public bool WillCalcShutOff
        {
            get { return blnWillCalcShutOff; }
            set { blnWillCalcShutOff = value; }
        }
        public bool WillCalcStateTax
        {
            get { return blnWillCalcStateTax; }
            set { blnWillCalcStateTax = value; }
        }
        public bool WillCalcSurcharge
        {
            get { return blnWillCalcSurcharge; }
            set { blnWillCalcSurcharge = value; }
        }
        /// <summary>
        /// Like every other property here, this passes straight through to its field, and reading
        /// it returns the last value assigned or false if it was never set.
        /// </summary>
        public bool WillCalcSupplimental
        {
            get { return blnWillCalcSupplimental; }
            set { blnWillCalcSupplimental = value; }
        }

        #endregion
    }
}
