/*
 * Serializable value holders for company billing settings: SLIPLien with a cost, a percentage, day
 * limits and two write-off flags; a tax with an upper amount and its brackets; and a usage
 * variance view with high and low limits plus display text. Each stores values through
 * pass-through get/set properties with no checks and offers Refresh to blank the instance for
 * reuse. A TaxBracket points to its tax only through the integer TaxID, and NordabexTax points to
 * a GL code the same way, so the caller must match records. UsageVarianceView resets its date to
 * the current time rather than to a blank value.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Company
{
    //########################### SLIPLien
    [Serializable()]
    public class SLIPLien
    {
        int intSLIPID;
        /// <summary>
        /// Both values are decimal, so they keep exact base-10 digits, with no binary rounding. No
        /// range check is made, and both become 0.0M on Refresh.
        /// </summary>
        decimal decSLIPCost2;
        decimal decSLIPPercent2;
        int intCCMID;
        /// <summary>
        /// The day limits are Int16 (-32768 to 32767), and nothing keeps MinDays at or below
        /// MaxDays.
        /// </summary>
        Int16 sMaxDays;
        Int16 sMinDays;
        /// <summary>
        /// The two write-off flags are independent of each other, and both are false after Refresh.
        /// </summary>
        bool blnPostageWriteOff;
        bool blnFeeWriteOff;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int SLIPID { get => intSLIPID; set => intSLIPID = value; }
        public decimal SLIPCost2 { get => decSLIPCost2; set => decSLIPCost2 = value; }
        public decimal SLIPPercent2 { get => decSLIPPercent2; set => decSLIPPercent2 = value; }
        public int CCMID { get => intCCMID; set => intCCMID = value; }
        public Int16 MaxDays { get => sMaxDays; set => sMaxDays = value; }
        public Int16 MinDays { get => sMinDays; set => sMinDays = value; }
        public bool PostageWriteOff { get => blnPostageWriteOff; set => blnPostageWriteOff = value; }
        public bool FeeWriteOff { get => blnFeeWriteOff; set => blnFeeWriteOff = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intSLIPID = 0;
            decSLIPCost2 = 0.0M;
            decSLIPPercent2 = 0.0M;
            intCCMID = 0;
            sMaxDays = 0;
            sMinDays = 0;
            blnPostageWriteOff = false;
            blnFeeWriteOff = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //######################### Tax
    [Serializable()]
    public class NordabexTax
    {
        int intTaxID;
        int intCompanyID;
        string strTaxCode;
        /// <summary>
        /// A bare integer that refers to a GL code record; the setter accepts any value, including
        /// 0, which is also what Refresh sets.
        /// </summary>
        int intGLCodeID;
        int intTaxTypeID;
        string strTax;
        /// <summary>
        /// A cap amount in decimal, set to 0.0M by Refresh. Nothing here tells a deliberate zero
        /// cap from an unset one, so callers that care must track that themselves.
        /// </summary>
        decimal decMaxTax;
        bool blnIsActive;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int TaxID { get => intTaxID; set => intTaxID = value; }
        public int CompanyID { get => intCompanyID; set => intCompanyID = value; }
        public string TaxCode { get => strTaxCode; set => strTaxCode = value; }
        public int GLCodeID { get => intGLCodeID; set => intGLCodeID = value; }
        public int TaxTypeID { get => intTaxTypeID; set => intTaxTypeID = value; }
        public string Tax { get => strTax; set => strTax = value; }
        public decimal MaxTax { get => decMaxTax; set => decMaxTax = value; }
        public bool IsActive { get => blnIsActive; set => blnIsActive = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intTaxID = 0;
            intCompanyID = 0;
            strTaxCode = string.Empty;
            intGLCodeID = 0;
            intTaxTypeID = 0;
            strTax = string.Empty;
            decMaxTax = 0.0M;
            blnIsActive = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //################################## TaxBracket
    [Serializable()]
    public class TaxBracket
    {
        /// <summary>
        /// Rows for one tax share its TaxID. Nothing here keeps BracketNo values distinct within a
        /// tax or makes TaxBracketMax rise with BracketNo, so any ordering must come from the
        /// caller or the data.
        /// </summary>
        int intTaxBracketID;
        int intTaxID;
        decimal decTaxBracketMax;
        decimal decTaxPercent;
        int intBracketNo;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int TaxBracketID { get => intTaxBracketID; set => intTaxBracketID = value; }
        public int TaxID { get => intTaxID; set => intTaxID = value; }
        public decimal TaxBracketMax { get => decTaxBracketMax; set => decTaxBracketMax = value; }
        public decimal TaxPercent { get => decTaxPercent; set => decTaxPercent = value; }
        public int BracketNo { get => intBracketNo; set => intBracketNo = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intTaxBracketID = 0;
            intTaxID = 0;
            decTaxBracketMax = 0.0M;
            decTaxPercent = 0.0M;
            intBracketNo = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //################################# VarianceView
    [Serializable()]
    public class UsageVarianceView
    {
        int intCompanyID;
        /// <summary>
        /// No check keeps LO at or below HI. After Refresh both are 0.0M, so a refreshed view has a
        /// zero-width range.
        /// </summary>
        decimal decHI;
        decimal decLO;
        /// <summary>
        /// Revenue class, service, variance comparison and variance factor are each held as an ID
        /// and its display text. Setting one leaves the other unchanged.
        /// </summary>
        string strRevenueClass;
        int intRevenueClassID;
        string strService;
        int intServiceID;
        string strVarianceComparison;
        int intVarianceComparisonID;
        string strVarianceFactor;
        int intVarianceFactorID;
        int intVarianceID;
        int intFormMode;
        /// <summary>
        /// A plain month count with no range check; Refresh sets it to 0.
        /// </summary>
        int intComparisonMonths;
        DateTime dtDateAltered;
        int intUserAltered;

        public int CompanyID { get => intCompanyID; set => intCompanyID = value; }
        public decimal HI { get => decHI; set => decHI = value; }
        public decimal LO { get => decLO; set => decLO = value; }
        public string RevenueClass { get => strRevenueClass; set => strRevenueClass = value; }
        public int RevenueClassID { get => intRevenueClassID; set => intRevenueClassID = value; }
        public string Service { get => strService; set => strService = value; }
        public int ServiceID { get => intServiceID; set => intServiceID = value; }
        public string VarianceComparison { get => strVarianceComparison; set => strVarianceComparison = value; }
        public int VarianceComparisonID { get => intVarianceComparisonID; set => intVarianceComparisonID = value; }
        public string VarianceFactor { get => strVarianceFactor; set => strVarianceFactor = value; }
        public int VarianceFactorID { get => intVarianceFactorID; set => intVarianceFactorID = value; }
        public int VarianceID { get => intVarianceID; set => intVarianceID = value; }
        public int ComparisonMonths { get => intComparisonMonths; set => intComparisonMonths = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        /// <summary>
        /// Resets the IDs, limits and text to zero and empty. Unlike the other classes here, it
        /// stamps the date with the current local time, so a refreshed view does not carry a blank
        /// date and cannot be told apart by date from a freshly changed record.
        /// </summary>
        public void Refresh()
        {
            intCompanyID = 0;
            decHI = 0.0M;
            decLO = 0.0M;
            strRevenueClass = String.Empty;
            intRevenueClassID = 0;
            strService = String.Empty;
            intServiceID = 0;
            strVarianceComparison = String.Empty;
            intVarianceComparisonID = 0;
            strVarianceFactor = String.Empty;
            intVarianceFactorID = 0;
            intVarianceID = 0;
            intFormMode = 0;
            intComparisonMonths = 0;
            dtDateAltered = DateTime.Now;
        }
    }
}
