/*
 * Defines twelve serializable data-holder classes for company setup records: deposit and service
 * links, discounts, fee distribution and priorities, lien and SLIP charges, miscellaneous and NSF
 * fees with their taxes, and an address. Each class keeps private fields behind get/set properties
 * that store and return values as given, with no validation and no checks between fields. Every
 * class except NordabexSetupAddress has a Refresh method that resets its fields to a blank state
 * so one instance can be reused. Only SelectedPriorities calls Refresh from its constructor. Blank
 * dates differ by class: most use year 1, while NordabexDiscount and NSFTax use 1 Jan 1800.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Company
{
    /// <summary>
    /// Holds a DepositID and a ServiceID under its own DepositServiceID, plus audit fields. Every
    /// field is an int or a DateTime, so a newly constructed instance already matches the Refresh
    /// state, because new DateTime(1, 1, 1) equals DateTime.MinValue, the default value of an unset
    /// DateTime.
    /// </summary>
    [Serializable]
    public class DepositService
    {
        /// <summary>
        /// Serializable makes field-based runtime serializers such as BinaryFormatter write these
        /// private fields by name, so renaming a field breaks reading data that was written under
        /// the old name.
        /// </summary>
        int intDepositServiceID;
        int intDepositID;
        int intServiceID;
        DateTime dtDateAltered;
        /// <summary>
        /// UserAltered is stored as a plain int and reset to 0 by Refresh; nothing in this file
        /// reads it.
        /// </summary>
        int intUserAltered;
        /// <summary>
        /// FormMode appears in every class in this file and is reset to 0 by each Refresh; no code
        /// here reads or interprets it.
        /// </summary>
        int intFormMode;

        public int DepositServiceID { get { return this.intDepositServiceID; } set { this.intDepositServiceID = value; } }
        public int DepositID { get { return this.intDepositID; } set { this.intDepositID = value; } }
        public int ServiceID { get { return this.intServiceID; } set { this.intServiceID = value; } }
        public DateTime DateAltered { get { return this.dtDateAltered; } set { this.dtDateAltered = value; } }
        public int UserAltered { get { return this.intUserAltered; } set { this.intUserAltered = value; } }
        public int FormMode { get { return this.intFormMode; } set { this.intFormMode = value; } }
        /// <summary>
        /// Resets every field, so no value from the previously loaded record stays in the object.
        /// </summary>
        public void Refresh()
        {
            intDepositServiceID = 0;
            intDepositID = 0;
            intServiceID = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Discount setup record with two decimal amounts, an expiration length in days, an active flag
    /// and a byte-array version value. Here a new instance and a refreshed one differ. Before
    /// Refresh, DateAltered is 1 Jan of year 1, both strings are null and Version_No is null. After
    /// Refresh, the date is 1 Jan 1800, the strings are empty and Version_No is a zero-length
    /// array.
    /// </summary>
    [Serializable]
    public class NordabexDiscount
    {
        int intDiscountID,
        intCompanyID, 
        intGLCodeID, 
        intCCMID;     
        string strDiscountCode, strDiscount; 
        decimal decFixedCost, decVarCost;
        /// <summary>
        /// A short holds -32768 to 32767, and the setter accepts zero and negative values without
        /// any check.
        /// </summary>
        short sExpirationDays;     
        bool blnIsActive;     
        DateTime dtDateAltered;
        int intUserAltered, intFormMode;     
        /// <summary>
        /// Held by reference: the getter returns this same array and the setter stores the caller's
        /// array, so writing into the returned array changes the value this object holds.
        /// </summary>
        byte[] bytRowVersion;

        public int DiscountID { get { return intDiscountID; } set { intDiscountID = value; } }       
        public int CompanyID { get { return intCompanyID; } set { intCompanyID = value; } }       
        public string DiscountCode { get { return strDiscountCode; } set { strDiscountCode = value; } }       
        public int GLCodeID { get { return intGLCodeID; } set { intGLCodeID = value; } }       
        public int CCMID { get { return intCCMID; } set { intCCMID = value; } }       
        public decimal FixedCost { get { return decFixedCost; } set { decFixedCost = value; } }       
        public decimal VarCost { get { return decVarCost; } set { decVarCost = value; } }       
        public short ExpirationDays { get { return sExpirationDays; } set { sExpirationDays = value; } }       
        public string Discount { get { return strDiscount; } set { strDiscount = value; } }       
        public bool IsActive { get { return blnIsActive; } set { blnIsActive = value; } }       
        public DateTime DateAltered { get { return dtDateAltered; } set { dtDateAltered = value; } }       
        public int UserAltered { get { return intUserAltered; } set { intUserAltered = value; } }       
        public int FormMode { get { return intFormMode; } set { intFormMode = value; } }       
        public byte[] Version_No { get { return bytRowVersion; } set { bytRowVersion = value; } }

        public void Refresh()
        {
            intDiscountID = 0;
            intCompanyID = 0; 
            // Discount code and text reset to empty strings rather than null, so string methods
            // can be called on them safely after Refresh.
            strDiscountCode = "";
            intGLCodeID = 0; 
            intCCMID = 0;
            // 0.0M keeps a scale of one decimal place, so the blank cost prints as "0.0" instead
            // of "0", although it still compares equal to decimal.Zero.
            decFixedCost = 0.0M;
            decVarCost = 0.0M;
            sExpirationDays = 0;
            strDiscount = "";
            // IsActive resets to false, so a refreshed discount reads as inactive until it is set.
            blnIsActive = false;
            // This blank date is not equal to DateTime.MinValue, so a test for an unset date on
            // this class must compare against 1 Jan 1800.
            dtDateAltered = new DateTime(1800, 1, 1);
            intUserAltered = 0; 
            intFormMode = 0; 
            // An empty array rather than null, so Version_No.Length returns 0 after Refresh
            // instead of throwing.
            bytRowVersion=new byte[0];
        }

    }
    /// <summary>
    /// Ties a CompanyID to a fee type, a fee calculation method and a fee distribution, each held
    /// both as an id and as text. The setters do not keep an id and its text in step; for example,
    /// setting FeeTypeID leaves FeeType unchanged.
    /// </summary>
    [Serializable]
    public class CompanyFeeDistribution
    {
        int intCompanyFeeDistributionID, intCompanyID, intFeeCalcMethodID, intFeeDistributionID, intFeeTypeID, intUserAltered, intFormMode;

        public int CompanyFeeDistributionID { get { return intCompanyFeeDistributionID; } set { intCompanyFeeDistributionID = value; } }
        public int CompanyID { get { return intCompanyID; } set { intCompanyID = value; } }
        public DateTime DateAltered { get { return dtDateAltered; } set { dtDateAltered = value; } }
        public string FeeCalcMethod { get { return strFeeCalcMethod; } set { strFeeCalcMethod = value; } }
        public int FeeCalcMethodID { get { return intFeeCalcMethodID; } set { intFeeCalcMethodID = value; } }
        public string FeeDistribution { get { return strFeeDistribution; } set { strFeeDistribution = value; } }
        public int FeeDistributionID { get { return intFeeDistributionID; } set { intFeeDistributionID = value; } }
        public string FeeType { get { return strFeeType; } set { strFeeType = value; } }
        public int FeeTypeID { get { return intFeeTypeID; } set { intFeeTypeID = value; } }
        public int UserAltered { get { return intUserAltered; } set { intUserAltered = value; } }
        public int FormMode { get { return intFormMode; } set { intFormMode = value; } }
        /// <summary>
        /// These fields are declared after the properties that use them. C# allows class members in
        /// any order, so where they are placed has no effect.
        /// </summary>
        string strFeeCalcMethod, strFeeDistribution, strFeeType;
        DateTime dtDateAltered;
        /// <summary>
        /// Strings reset to string.Empty. On a new instance that has never been refreshed, FeeType,
        /// FeeCalcMethod and FeeDistribution return null instead.
        /// </summary>
        public void Refresh()
        {
            intCompanyFeeDistributionID=0;
            intCompanyID=0;
            dtDateAltered= new DateTime(1,1,1);
            strFeeCalcMethod=string.Empty;
            intFeeCalcMethodID=0;
            strFeeDistribution=string.Empty;
            intFeeDistributionID=0;
            strFeeType=string.Empty;
            intFeeTypeID=0;
            intUserAltered=0;
            intFormMode=0;
        }

    }

    /// <summary>
    /// Flat record with two change dates, LienDateAltered and SlipDateAltered. Its SLIP fields have
    /// the same names as those in NordabexSLIP, and it adds second cost and percent values, two
    /// write-off flags and a day range. Nothing in this file copies values between LienView and
    /// NordabexSLIP.
    /// </summary>
    [Serializable]
    public class LienView
    {
        /// <summary>
        /// Every id here is a plain int with 0 as its blank value; the setters accept any value.
        /// </summary>
        int intCompanyID, intGLCodeID, intLIENCCMID, intSLIPCCMID, intSLIPCodeID, intSLIPScopeID, intSLIPTypeID, intUserAltered, intFormMode;
        /// <summary>
        /// MinDays and MaxDays are set independently, and nothing here requires MinDays to be no
        /// greater than MaxDays.
        /// </summary>
        short sMaxDays, sMinDays;
        /// <summary>
        /// A new instance holds decimal zero with scale 0, which prints as "0". After Refresh the
        /// same fields hold 0.0M, which prints as "0.0", although both compare as equal.
        /// </summary>
        decimal decMinCalcCost, decMinCalcPercent, decSLIPCost, decSLIPCost2, decSLIPPercent, decSLIPPercent2;
        DateTime dtLienDateAltered, dtSlipDateAltered;
        bool blnFeeWriteOff, blnIncludeLate, blnIncludeMisc, blnIncludeNSF, blnIncludeTax, blnIsActive, blnPostageWriteOff;
        /// <summary>
        /// These strings are null until Refresh sets them to string.Empty or a setter assigns a
        /// value.
        /// </summary>
        string strSLIP, strSLIPCode;
        public int CompanyID { get { return intCompanyID; } set { intCompanyID = value; } }
        public bool FeeWriteOff { get { return blnFeeWriteOff; } set { blnFeeWriteOff = value; } }
        public int GLCodeID { get { return intGLCodeID; } set { intGLCodeID = value; } }
        public bool IncludeLate { get { return blnIncludeLate; } set { blnIncludeLate = value; } }
        public bool IncludeMisc { get { return blnIncludeMisc; } set { blnIncludeMisc = value; } }
        public bool IncludeNSF { get { return blnIncludeNSF; } set { blnIncludeNSF = value; } }
        public bool IncludeTax { get { return blnIncludeTax; } set { blnIncludeTax = value; } }
        public bool IsActive { get { return blnIsActive; } set { blnIsActive = value; } }
        public int LIENCCMID { get { return intLIENCCMID; } set { intLIENCCMID = value; } }
        public DateTime LienDateAltered { get { return dtLienDateAltered; } set { dtLienDateAltered = value; } }
        public short MaxDays { get { return sMaxDays; } set { sMaxDays = value; } }
        public decimal MinCalcCost { get { return decMinCalcCost; } set { decMinCalcCost = value; } }
        public decimal MinCalcPercent { get { return decMinCalcPercent; } set { decMinCalcPercent = value; } }
        public short MinDays { get { return sMinDays; } set { sMinDays = value; } }
        public bool PostageWriteOff { get { return blnPostageWriteOff; } set { blnPostageWriteOff = value; } }
        public string SLIP { get { return strSLIP; } set { strSLIP = value; } }
        public int SLIPCCMID { get { return intSLIPCCMID; } set { intSLIPCCMID = value; } }
        public string SLIPCode { get { return strSLIPCode; } set { strSLIPCode = value; } }
        public int SLIPCodeID { get { return intSLIPCodeID; } set { intSLIPCodeID = value; } }
        public decimal SLIPCost { get { return decSLIPCost; } set { decSLIPCost = value; } }
        public decimal SLIPCost2 { get { return decSLIPCost2; } set { decSLIPCost2 = value; } }
        public DateTime SlipDateAltered { get { return dtSlipDateAltered; } set { dtSlipDateAltered = value; } }
        public decimal SLIPPercent { get { return decSLIPPercent; } set { decSLIPPercent = value; } }
        public decimal SLIPPercent2 { get { return decSLIPPercent2; } set { decSLIPPercent2 = value; } }
        public int SLIPScopeID { get { return intSLIPScopeID; } set { intSLIPScopeID = value; } }
        public int SLIPTypeID { get { return intSLIPTypeID; } set { intSLIPTypeID = value; } }
        public int UserAltered { get { return intUserAltered; } set { intUserAltered = value; } }
        public int FormMode { get { return intFormMode; } set { intFormMode = value; } }
        /// <summary>
        /// Resets both date fields to year 1, so either can be compared with DateTime.MinValue to
        /// tell whether it has been set.
        /// </summary>
        public void Refresh()
        {
            intCompanyID = 0;
            blnFeeWriteOff = false;
            intGLCodeID = 0;
            blnIncludeLate = false;
            blnIncludeMisc = false;
            blnIncludeNSF = false;
            blnIncludeTax = false;
            blnIsActive = false;
            intLIENCCMID = 0;
            dtLienDateAltered = new DateTime(1, 1, 1);
            sMaxDays = 0;
            decMinCalcCost = 0.0m;
            decMinCalcPercent = 0.0M;
            sMinDays = 0;
            blnPostageWriteOff = false;
            strSLIP = string.Empty;
            intSLIPCCMID = 0; ;
            strSLIPCode = String.Empty;
            intSLIPCodeID = 0;
            decSLIPCost = 0.0M;
            decSLIPCost2 = 0.0M;
            dtSlipDateAltered = new DateTime(1, 1, 1);
            decSLIPPercent = 0.0M;
            decSLIPPercent2 = 0.0M;
            intSLIPScopeID = 0;
            intSLIPTypeID = 0;
            intUserAltered = 0;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Flat record that joins miscellaneous charge fields with service and tax fields. GLCode,
    /// Service, TaxCode and TaxType are each held as text next to an id property. Because each
    /// setter only assigns, the text and its id can disagree when only one of them is set.
    /// </summary>
    [Serializable]
    public class MiscFeeView
    {
        DateTime dtDateAltered;
        string  strGLCode,strMisc, strMiscCode;
        int intGLCodeID,intMiscCodeID;
        bool  blnIsActive;
        decimal decMiscCost;
        string strService, strTaxCode, strTaxType;
        int intServiceID, intTaxID, intTaxTypeID, intUserAltered, intFormMode,intMiscTaxID, intCompanyID;

        public DateTime DateAltered { get { return dtDateAltered; } set { dtDateAltered = value; } }
        public string GLCode { get { return strGLCode; } set { strGLCode = value; } }
        public int GLCodeID { get { return intGLCodeID; } set { intGLCodeID = value; } }
        public bool IsActive { get { return blnIsActive; } set { blnIsActive = value; } }
        public string Misc { get { return strMisc; } set { strMisc = value; } }
        public string MiscCode { get { return strMiscCode; } set { strMiscCode = value; } }
        public int MiscCodeID { get { return intMiscCodeID; } set { intMiscCodeID = value; } }
        /// <summary>
        /// The cost is a decimal here, while NordabexNSF keeps its cost as a string.
        /// </summary>
        public decimal MiscCost { get { return decMiscCost; } set { decMiscCost = value; } }
        public string Service { get { return strService; } set { strService = value; } }
        public int ServiceID { get { return intServiceID; } set { intServiceID = value; } }
        public string TaxCode { get { return strTaxCode; } set { strTaxCode = value; } }
        public int TaxID { get { return intTaxID; } set { intTaxID = value; } }
        public string TaxType { get { return strTaxType; } set { strTaxType = value; } }
        public int TaxTypeID { get { return intTaxTypeID; } set { intTaxTypeID = value; } }
        public int UserAltered { get { return intUserAltered; } set { intUserAltered = value; } }
        public int FormMode { get { return intFormMode; } set { intFormMode = value; } }
        public int MiscTaxID { get { return intMiscTaxID; } set { intMiscTaxID = value; } }
        public int CompanyID { get { return intCompanyID; } set { intCompanyID = value; } }
        public void Refresh()
        {
            dtDateAltered = new DateTime(1, 1, 1);
            strGLCode = string.Empty;
            intGLCodeID = 0;
            blnIsActive = false;
            strMisc = string.Empty;
            strMiscCode = string.Empty;
            intMiscCodeID = 0;
            decMiscCost = 0.0M;
            strService = string.Empty;
            intServiceID = 0;
            strTaxCode = string.Empty;
            intTaxID = 0;
            strTaxType = string.Empty;
            intTaxTypeID = 0;
            intUserAltered = 0;
            intFormMode = 0;
            // MiscTaxID and CompanyID are reset through their properties rather than their fields.
            // Those setters only assign, so the result is the same as writing the fields directly.
            MiscTaxID = 0;
            CompanyID = 0;
        }
    }
        
    /// <summary>
    /// NSFCost and NSFPercentage are strings, not decimals, and are stored and returned exactly as
    /// given. No conversion or format check happens here, so "12.50", an empty string or any other
    /// text is accepted.
    /// </summary>
    [Serializable]
    public class NordabexNSF
    {
        int intNSFID, intCompanyID, intCCMID;
        string strNSFCode, strNSF, strNSFCost, strNSFPercentage;
        DateTime dtDateAltered;
        int intUserAltered, intFormMode;

        public int NSFID { get { return intNSFID; } set { intNSFID = value; } }
        public int CompanyID { get { return intCompanyID; } set { intCompanyID = value; } }
        public string NSFCode { get { return strNSFCode; } set { strNSFCode = value; } }
        public string NSF { get { return strNSF; } set { strNSF = value; } }
        public string NSFCost { get { return strNSFCost; } set { strNSFCost = value; } }
        public string NSFPercentage { get { return strNSFPercentage; } set { strNSFPercentage = value; } }
        public int CCMID { get { return intCCMID; } set { intCCMID = value; } }
        public DateTime DateAltered { get { return dtDateAltered; } set { dtDateAltered = value; } }
        public int UserAltered { get { return intUserAltered; } set { intUserAltered = value; } }
        public int FormMode { get { return intFormMode; } set { intFormMode = value; } }
        public void Refresh()
        {
            this.intNSFID = 0;
            this.intCompanyID = 0;
            this.strNSFCode = string.Empty;
            this.strNSF = string.Empty;
            this.strNSFCost = string.Empty;
            this.strNSFPercentage = string.Empty;
            // CCMID is reset through its property; the setter only assigns, so this is the same as
            // writing intCCMID.
            this.CCMID = 0;
            this.dtDateAltered = new DateTime(1, 1, 1);
            this.intUserAltered = 0;
            this.intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds an NSFID, a TaxID and a TaxTypeID under its own NSFTaxID, plus audit fields. The
    /// property is spelled DateALtered, with that capitalization, and callers must use that exact
    /// name.
    /// </summary>
    [Serializable]
    public class NSFTax
    {
        int intCompanyID, intNSFTaxID, intNSFID, intTaxID, intTaxTypeID;
        DateTime dtDateALtered;
        int intUserAltered, intFormMode;

        public int CompanyID { get { return intCompanyID; } set { intCompanyID = value; } }
        public int NSFTaxID { get { return intNSFTaxID; } set { intNSFTaxID = value; } }
        public int NSFID { get { return intNSFID; } set { intNSFID = value; } }
        public int TaxID { get { return intTaxID; } set { intTaxID = value; } }
        public int TaxTypeID { get { return intTaxTypeID; } set { intTaxTypeID = value; } }
        public DateTime DateALtered { get { return dtDateALtered; } set { dtDateALtered = value; } }
        public int UserAltered { get { return intUserAltered; } set { intUserAltered = value; } }
        public int FormMode { get { return intFormMode; } set { intFormMode = value; } }

        /// <summary>
        /// Blank date here is 1 Jan 1800, as in NordabexDiscount.
        /// </summary>
        public void Refresh() {
            intNSFTaxID = 0;
            intNSFID = 0;
            intTaxID = 0;
            intTaxTypeID = 0;
            dtDateALtered = new DateTime(1800, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds a FeePriorityNo for a CompanyID and FeeTypeID under its own FeePriorityID.
    /// FeePriorityNo is a plain int, so gaps, duplicates and negative numbers are all accepted, and
    /// nothing in this class sorts by it.
    /// </summary>
    [Serializable]
    public class SelectedPriorities
    {
        private int intFeePriorityID;
        private int intCompanyID;
        private int intFeeTypeID;
        private int intFeePriorityNo;
        private DateTime dtDateAltered;
        private int intFormMode;
        private int intUserAltered;

        /// <summary>
        /// Calls Refresh so each new instance starts blank. With only int and DateTime fields, that
        /// blank state equals the runtime defaults, so the call changes nothing unless Refresh
        /// later sets non-default values.
        /// </summary>
        public SelectedPriorities()
        {
            this.Refresh();
        }

        #region Methods
        /// <summary>
        /// Resets the member variables to default values
        /// </summary>
        public void Refresh()
        {
            this.intFeePriorityID = 0;
            this.intCompanyID = 0;
            this.intFeeTypeID = 0;
            this.intFeePriorityNo = 0;
            this.dtDateAltered = new DateTime(1, 1, 1);
            this.intFormMode = 0;
            this.intUserAltered = 0;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the FeePriorityID value
        /// </summary>
        public int FeePriorityID
        {
            get
            {
                return this.intFeePriorityID;
            }
            set
            {
                this.intFeePriorityID = value;
            }
        }

        /// <summary>
        /// Gets or sets the CompanyID value
        /// </summary>
        public int CompanyID
        {
            get
            {
                return this.intCompanyID;
            }
            set
            {
                this.intCompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets the FeeTypeID value
        /// </summary>
        public int FeeTypeID
        {
            get
            {
                return this.intFeeTypeID;
            }
            set
            {
                this.intFeeTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the FeePriorityNo value
        /// </summary>
        public int FeePriorityNo
        {
            get
            {
                return this.intFeePriorityNo;
            }
            set
            {
                this.intFeePriorityNo = value;
            }
        }

        /// <summary>
        /// Gets or sets the DateAltered value
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return this.dtDateAltered;
            }
            set
            {
                this.dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets the FormMode value
        /// </summary>
        public int FormMode
        {
            get
            {
                return this.intFormMode;
            }
            set
            {
                this.intFormMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the UserAltered value
        /// </summary>
        public int UserAltered
        {
            get
            {
                return this.intUserAltered;
            }
            set
            {
                this.intUserAltered = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Service record with a PayOffOrder number and billable and available flags. PayOffOrder is a
    /// plain int that accepts duplicates and negative values, and nothing in this class sorts or
    /// checks by it.
    /// </summary>
    [Serializable]
    public class NordabexService
    {
        int intServiceID;
        int intCompanyID;
        string strService;
        int intPayOffOrder;
        bool blnIsBillable;
        bool blnIsAvailable;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int ServiceID { get { return this.intServiceID; } set { this.intServiceID = value; } }
        public int CompanyID { get { return this.intCompanyID; } set { this.intCompanyID = value; } }
        public string Service { get { return this.strService; } set { this.strService = value; } }
        public int PayOffOrder { get { return this.intPayOffOrder; } set { this.intPayOffOrder = value; } }
        public bool IsBillable { get { return this.blnIsBillable; } set { this.blnIsBillable = value; } }
        public bool IsAvailable { get { return this.blnIsAvailable; } set { this.blnIsAvailable = value; } }
        public DateTime DateAltered { get { return this.dtDateAltered; } set { this.dtDateAltered = value; } }
        public int UserAltered { get { return this.intUserAltered; } set { this.intUserAltered = value; } }
        public int FormMode { get { return this.intFormMode; } set { this.intFormMode = value; } }

        public void Refresh()
        {
            this.intServiceID = 0;
            this.intCompanyID = 0;
            // The service name resets to string.Empty. On a new instance that has never been
            // refreshed, Service returns null.
            this.strService = string.Empty;
            this.intPayOffOrder = 0;
            // Both flags reset to false, so a refreshed service is neither billable nor available
            // until they are set.
            this.blnIsBillable = false;
            this.blnIsAvailable = false;
            this.dtDateAltered = new DateTime(1, 1, 1);
            this.intUserAltered = 0;
            this.intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds some of the same fields as NordabexService: company, service and PayOffOrder, plus
    /// audit fields. The empty constructor leaves every field at its runtime default. That already
    /// matches the Refresh state: the ints are 0 and DateAltered is DateTime.MinValue, the same
    /// value as new DateTime(1, 1, 1).
    /// </summary>
    [Serializable]
    public class ServiceDetails
    {
        int intCompanyID;
        int intServiceID;
        int intPayOffOrder;
        int intFormMode;
        DateTime dtDateAltered;
        int intUserAltered;

        public ServiceDetails() { }

        public int CompanyID { get { return this.intCompanyID; } set { this.intCompanyID = value; } }
        public int ServiceID { get { return this.intServiceID; } set { this.intServiceID = value; } }
        public int PayOffOrder { get { return this.intPayOffOrder; } set { this.intPayOffOrder = value; } }
        public int FormMode { get { return this.intFormMode; } set { this.intFormMode = value; } }
        public DateTime DateAltered { get { return this.dtDateAltered; } set { this.dtDateAltered = value; } }
        public int UserAltered { get { return this.intUserAltered; } set { this.intUserAltered = value; } }
        public void Refresh()
        {
            intCompanyID = 0;
            intServiceID = 0;
            intPayOffOrder = 0;
            intFormMode = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
        }
    }

    /// <summary>
    /// Address record holding Company, Name and Type text, three address lines, a city and a zip,
    /// with country, county and state each held as an id and a name. It has no Refresh method, so
    /// reusing an instance means setting every property again. A new instance has null strings,
    /// zero ids and DateAltered at DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class NordabexSetupAddress
    {
        private string strCompany,strName,strType,strCompanyAdrs1,strCompanyAdrs2,strCompanyAdrs3,strCompanyCity,strCompanyZip,strCountryName,strCountyName,strStateName;
        private int intCompanyID,intCountryID,intCountyID,intStateID,intUserAltered, intFormMode;
        private DateTime dtDateAltered;

        public NordabexSetupAddress() { }

        public string Company { get { return this.strCompany; } set { this.strCompany = value; } }
        public string Name { get { return this.strName; } set { this.strName = value; } }
        public string Type { get { return this.strType; } set { this.strType = value; } }
        public string CompanyAdrs1 { get { return this.strCompanyAdrs1; } set { this.strCompanyAdrs1 = value; } }
        public string CompanyAdrs2 { get { return this.strCompanyAdrs2; } set { this.strCompanyAdrs2 = value; } }
        public string CompanyAdrs3 { get { return this.strCompanyAdrs3; } set { this.strCompanyAdrs3 = value; } }
        public string CompanyCity { get { return this.strCompanyCity; } set { this.strCompanyCity = value; } }
        public int CompanyID { get { return this.intCompanyID; } set { this.intCompanyID = value; } }
        public string CompanyZip { get { return this.strCompanyZip; } set { this.strCompanyZip = value; } }
        public int CountryID { get { return this.intCountryID; } set { this.intCountryID = value; } }
        public string CountryName { get { return this.strCountryName; } set { this.strCountryName = value; } }
        public int CountyID { get { return this.intCountyID; } set { this.intCountyID = value; } }
        public string CountyName { get { return this.strCountyName; } set { this.strCountyName = value; } }
        public DateTime DateAltered { get { return this.dtDateAltered; } set { this.dtDateAltered = value; } }
        public int StateID { get { return this.intStateID; } set { this.intStateID = value; } }
        public string StateName { get { return this.strStateName; } set { this.strStateName = value; } }
        public int UserAltered { get { return this.intUserAltered; } set { this.intUserAltered = value; } }
        public int FormMode { get { return this.intFormMode; } set { this.intFormMode = value; } }
    }

    /// <summary>
    /// SLIP setup record with a cost and percent, a minimum calculated cost and percent, a print
    /// notice cost, include flags and a BudgetBillOptionID. Compared with LienView, it adds
    /// IncludeFinalBill, IncludeInactiveAccount and PrintNoticeCost. It has no second cost or
    /// percent, no write-off flags and no MinDays or MaxDays.
    /// </summary>
    [Serializable]
    public class NordabexSLIP
    {
        string strSLIPCode, strSLIP;
        /// <summary>
        /// BudgetBillOptionID is a plain int with 0 as its blank value, and nothing here checks it
        /// against a list of valid options.
        /// </summary>
        int intSLIPCodeID, intCompanyID, intGLCodeID, intSLIPTypeID, intSLIPScopeID, intCCMID, intBudgetBillOptionID;
        bool blnIncludeLate, blnIncludeMisc, blnIncludeTax, blnIncludeFinalBill, blnIncludeInactiveAccount,
            blnIncludeNSF,blnIsActive;
        decimal decSLIPCost, decSLIPPercent, decMinCalcCost, decMinCalcPercent, decPrintNoticeCost;
        DateTime dtDateAltered;
        int intUserAltered, intFormMode;

        #region "Properties"
        public int SLIPCodeID { get { return intSLIPCodeID; } set { intSLIPCodeID = value; } }
        public int CompanyID { get { return intCompanyID; } set { intCompanyID = value; } }
        public string SLIPCode { get { return strSLIPCode; } set { strSLIPCode = value; } }
        public string SLIP { get { return strSLIP; } set { strSLIP = value; } }
        public int GLCodeID { get { return intGLCodeID; } set { intGLCodeID = value; } }
        public int SLIPTypeID { get { return intSLIPTypeID; } set { intSLIPTypeID = value; } }
        public int SLIPScopeID { get { return intSLIPScopeID; } set { intSLIPScopeID = value; } }
        public decimal SLIPCost { get { return decSLIPCost; } set { decSLIPCost = value; } }
        public decimal SLIPPercent { get { return decSLIPPercent; } set { decSLIPPercent = value; } }
        public int CCMID { get { return intCCMID; } set { intCCMID = value; } }
        public decimal MinCalcCost { get { return decMinCalcCost; } set { decMinCalcCost = value; } }
        public decimal MinCalcPercent { get { return decMinCalcPercent; } set { decMinCalcPercent = value; } }
        public decimal PrintNoticeCost { get { return decPrintNoticeCost; } set { decPrintNoticeCost = value; } }
        public bool IncludeLate { get { return blnIncludeLate; } set { blnIncludeLate = value; } }
        public bool IncludeMisc { get { return blnIncludeMisc; } set { blnIncludeMisc = value; } }
        public bool IncludeTax { get { return blnIncludeTax; } set { blnIncludeTax = value; } }
        public bool IncludeFinalBill { get { return blnIncludeFinalBill; } set { blnIncludeFinalBill = value; } }
        public bool IncludeInactiveAccount { get { return blnIncludeInactiveAccount; } set { blnIncludeInactiveAccount = value; } }
        public bool IncludeNSF { get { return blnIncludeNSF; } set { blnIncludeNSF = value; } }
        public int BudgetBillOptionID { get { return intBudgetBillOptionID; } set { intBudgetBillOptionID = value; } }
        public bool IsActive { get { return blnIsActive; } set { blnIsActive = value; } }
        public DateTime DateAltered { get { return dtDateAltered; } set { dtDateAltered = value; } }
        public int UserAltered { get { return intUserAltered; } set { intUserAltered = value; } }
        public int FormMode { get { return intFormMode; } set { intFormMode = value; } }
        #endregion
        public void Refresh()
        {
            intSLIPCodeID = 0;
            intCompanyID = 0; 
            strSLIPCode = string.Empty;
            strSLIP = string.Empty;
            intGLCodeID = 0; 
            intSLIPTypeID = 0; 
            intSLIPScopeID = 0; 
            intCCMID = 0;
            intBudgetBillOptionID = 0;
            decSLIPCost = 0.0M;
            decSLIPPercent = 0.0M;
            decMinCalcCost = 0.0M;
            decMinCalcPercent = 0.0M;
            decPrintNoticeCost = 0.0M;
            blnIncludeLate = false;
            blnIncludeMisc = false;
            blnIncludeTax = false;
            blnIncludeFinalBill = false;
            blnIncludeInactiveAccount = false;
            blnIncludeNSF = false;
            // IsActive resets to false, so a refreshed SLIP record reads as inactive until it is
            // set.
            blnIsActive = false;
            // Year 1 matches DateTime.MinValue, unlike the 1800 date used by NordabexDiscount and
            // NSFTax.
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }

    }

}
