/*
 * Serializable value holders for lookup and reference records used in billing, with no logic
 * beyond storing and resetting values. Each class keeps its data in private fields behind get/set
 * properties, and most classes add a Refresh method that blanks the instance so it can be reused
 * for another record. The classes share no state and never call one another. Cross-references such
 * as CompanyID, BillPeriodID or StateID are bare integers, so matching records to one another is
 * left to the caller. Before Refresh is first called, an instance holds runtime defaults instead,
 * with null strings rather than empty ones.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    //#################################### AdjustmentReason
 
    [Serializable()]
    public class AdjustmentReason
    {
        /// <summary>
        /// Private field names and types matter beyond this class: the runtime serialization
        /// enabled by [Serializable] writes fields by name, so renaming or retyping a field here
        /// can stop data written earlier from being read back.
        /// </summary>
        int intAdjReasonID;
        string strAdjReasonCode;
        string strAdjReason;
        int intCompanyID;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        /// <summary>
        /// Every property in these classes is a direct pass-through to its field, with no
        /// validation, trimming or change notification. Any value, including null, negative or out
        /// of range, is stored exactly as given.
        /// </summary>
        public int AdjReasonID { get => intAdjReasonID; set => intAdjReasonID = value; }
        public string AdjReasonCode { get => strAdjReasonCode; set => strAdjReasonCode = value; }
        public string AdjReason { get => strAdjReason; set => strAdjReason = value; }
        public int CompanyID { get => intCompanyID; set => intCompanyID = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        /// <summary>
        /// Puts each field back to zero, String.Empty or the blank date so one instance can be
        /// reused for a new record. Without this call, a new instance has null for both strings, so
        /// code that expects String.Empty must call Refresh first.
        /// </summary>
        public void Refresh()
        {
            intAdjReasonID = 0;
            strAdjReasonCode = String.Empty;
            strAdjReason = String.Empty;
            intCompanyID = 0;
            // DateTime is a value type and cannot be null, so "no date" is shown by this fixed
            // value. Any blank test must compare against it.
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //################################ Aperture
    [Serializable()]
    public class NordabexAperture
    {
        /// <summary>
        /// Holds only an ID, a text value and the change stamp, with no company ID, unlike
        /// AdjustmentReason.
        /// </summary>
        int intApertureID;
        string strAperture;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int ApertureID { get => intApertureID; set => intApertureID = value; }
        public string Aperture { get => strAperture; set => strAperture = value; }

        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }

        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        /// <summary>
        /// A new instance that has not yet been refreshed has DateAltered at 0001-01-01, the
        /// runtime default, while this method sets 1900-01-01. The same class can therefore show
        /// two different blank dates, depending on whether Refresh ran.
        /// </summary>
        public void Refresh()
        {
            intApertureID = 0;
            strAperture = String.Empty;
            // This class and NordabexGLCode use 1900-01-01 as the blank date, while the others use
            // DateTime.MinValue. A shared "is blank" check must accept both values.
            dtDateAltered = new DateTime(1900, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //###############################################  Bank

    [Serializable()]
    public class BankView
    {
        /// <summary>
        /// Flattened bank record. Besides the bank's own code, routing number, address and phone,
        /// it carries state, country and county both as IDs and as name and abbreviation text.
        /// Nothing here keeps an ID and its text in step.
        /// </summary>
        int intBankID;
        string strBankCode;
        int intStateID;
        string strStateName;
        string strStateAbv;
        int intCountryID;
        string strCountryName;
        string strCountryAbv;
        string strBank;
        /// <summary>
        /// Held as a string, so leading zeros survive; no length or format check is made.
        /// </summary>
        string strRoutingNo;
        string strBankAdrs1;
        string strBankAdrs2;
        string strBankAdrs3;
        string strCity;
        /// <summary>
        /// A string rather than a number, so any postal code format, including leading zeros or
        /// letters, is kept as given.
        /// </summary>
        string strZIP;
        string strBankPhone;
        int intCountyID;
        string strCountyName;
        string strCountyAbv;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int BankID { get => intBankID; set => intBankID = value; }
        public string BankCode { get => strBankCode; set => strBankCode = value; }
        public int StateID { get => intStateID; set => intStateID = value; }
        public string StateName { get => strStateName; set => strStateName = value; }
        public string StateAbv { get => strStateAbv; set => strStateAbv = value; }
        public int CountryID { get => intCountryID; set => intCountryID = value; }
        public string CountryName { get => strCountryName; set => strCountryName = value; }
        public string CountryAbv { get => strCountryAbv; set => strCountryAbv = value; }
        public string Bank { get => strBank; set => strBank = value; }
        public string RoutingNo { get => strRoutingNo; set => strRoutingNo = value; }
        public string BankAdrs1 { get => strBankAdrs1; set => strBankAdrs1 = value; }
        public string BankAdrs2 { get => strBankAdrs2; set => strBankAdrs2 = value; }
        public string BankAdrs3 { get => strBankAdrs3; set => strBankAdrs3 = value; }
        public string City { get => strCity; set => strCity = value; }
        public string ZIP { get => strZIP; set => strZIP = value; }
        public string BankPhone { get => strBankPhone; set => strBankPhone = value; }
        public int CountyID { get => intCountyID; set => intCountyID = value; }
        public string CountyName { get => strCountyName; set => strCountyName = value; }
        public string CountyAbv { get => strCountyAbv; set => strCountyAbv = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        /// <summary>
        /// Clears the bank's own text fields and its state, country and county IDs, and sets the
        /// date to 0001-01-01.
        /// </summary>
        public void Refresh()
        {
            intBankID = 0;
            strBankCode = String.Empty;
            intStateID = 0;
            intCountryID = 0;
            strBank = String.Empty;
            strRoutingNo = string.Empty;
            strBankAdrs1 = string.Empty;
            strBankAdrs2 = string.Empty;
            strBankAdrs3 = string.Empty;
            strCity = string.Empty;
            strZIP = string.Empty;
            strBankPhone = string.Empty;
            intCountyID = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //############################# BillPeriod

    [Serializable()]
    public class NordabexBillPeriod
    {
        int intBillPeriodID;
        /// <summary>
        /// The day counts are Int16, so each holds -32768 to 32767, and an int needs a cast before
        /// it can be assigned. No rule here keeps MinDays at or below MedianDays at or below
        /// MaxDays; all three become 0 on Refresh.
        /// </summary>
        Int16 sMedianDays;
        Int16 sMaxDays;
        Int16 sMinDays;
        string strBillPeriod;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int BillPeriodID { get => intBillPeriodID; set => intBillPeriodID = value; }
        public Int16 MedianDays { get => sMedianDays; set => sMedianDays = value; }
        public Int16 MaxDays { get => sMaxDays; set => sMaxDays = value; }
        public Int16 MinDays { get => sMinDays; set => sMinDays = value; }
        public string BillPeriod { get => strBillPeriod; set => strBillPeriod = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intBillPeriodID = 0;
            sMedianDays = 0;
            sMaxDays = 0;
            sMinDays = 0;
            strBillPeriod = string.Empty;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //################################# Certificate

    [Serializable()]
    public class Certificate
    {
        /// <summary>
        /// Certificate record keyed by an integer ID, with the certificate number as free text.
        /// </summary>
        int intCertID;
        string strCertificateNo;
        /// <summary>
        /// False both on a new instance and after Refresh, so a certificate counts as inactive
        /// until a caller sets the flag.
        /// </summary>
        bool blnIsActive;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int CertID { get => intCertID; set => intCertID = value; }
        public string CertificateNo { get => strCertificateNo; set => strCertificateNo = value; }
        public bool IsActive { get => blnIsActive; set => blnIsActive = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intCertID = 0;
            strCertificateNo = String.Empty;
            blnIsActive = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //#################################  Country

    [Serializable()]
    public class Country
    {
        /// <summary>
        /// Country lookup with an ID, an abbreviation and a full name; no length or case rule is
        /// applied to either string.
        /// </summary>
        int intCountryID;
        string strCountryAbv;
        string strCountryName;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int CountryID { get => intCountryID; set => intCountryID = value; }
        public string CountryAbv { get => strCountryAbv; set => strCountryAbv = value; }
        public string CountryName { get => strCountryName; set => strCountryName = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intCountryID = 0;
            strCountryAbv = String.Empty;
            strCountryName = String.Empty;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //#################################  CountryState

    [Serializable()]
    public class CountryState
    {
        /// <summary>
        /// Combines a country and a state in one record. It has its own CountryStateID next to the
        /// country's and the state's IDs, and each side carries its name and abbreviation text.
        /// </summary>
        string strCountryAbv;
        int intCountryID;
        string strCountryName;
        /// <summary>
        /// There are two separate change stamps, one for the country-state record and one for the
        /// state. Refresh resets both, and a caller updating one must decide whether the other
        /// changes too.
        /// </summary>
        DateTime dtCountryStateDateAltered;
        int intCountryStateID;
        string strStateAbv;
        DateTime dtStateDateAltered;
        int intStateID;
        string strStateName;
        int intUserAltered;
        int intFormMode;

        public string CountryAbv { get => strCountryAbv; set => strCountryAbv = value; }
        public int CountryID { get => intCountryID; set => intCountryID = value; }
        public string CountryName { get => strCountryName; set => strCountryName = value; }
        public DateTime CountryStateDateAltered { get => dtCountryStateDateAltered; set => dtCountryStateDateAltered = value; }
        public int CountryStateID { get => intCountryStateID; set => intCountryStateID = value; }
        public string StateAbv { get => strStateAbv; set => strStateAbv = value; }
        public DateTime StateDateAltered { get => dtStateDateAltered; set => dtStateDateAltered = value; }
        public int StateID { get => intStateID; set => intStateID = value; }

        public string StateName { get => strStateName; set => strStateName = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            strCountryAbv = string.Empty;
            intCountryID = 0;
            strCountryName = string.Empty;
            dtCountryStateDateAltered = new DateTime(1, 1, 1);
            intCountryStateID = 0;
            strStateAbv = string.Empty;
            dtStateDateAltered = new DateTime(1, 1, 1);
            intStateID = 0;
            strStateName = string.Empty;
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //#################################### County

    [Serializable()]
    public class County
    {
        /// <summary>
        /// County lookup shaped like Country: ID, abbreviation, name and change stamp.
        /// </summary>
        int intCountyID;
        string strCountyAbv;
        string strCountyName;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int CountyID { get => intCountyID; set => intCountyID = value; }
        public string CountyAbv { get => strCountyAbv; set => strCountyAbv = value; }
        public string CountyName { get => strCountyName; set => strCountyName = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intCountyID = 0;
            strCountyAbv = string.Empty;
            strCountyName = string.Empty;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //#################################  Cycle

    [Serializable()]
    public class NordabexCycle
    {
        int intCycleID;
        int intCompanyID;
        /// <summary>
        /// The bill period is stored both as its ID and as its display text. Setting one does not
        /// update the other, so code loading a cycle must fill both.
        /// </summary>
        int intBillPeriodID;
        string strBillPeriod;
        string strCycle;
        string strCycleCode;
        /// <summary>
        /// Like the other IsActive flags, this starts false on a new instance and after Refresh.
        /// </summary>
        bool blnIsActive;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int CycleID { get => intCycleID; set => intCycleID = value; }
        public int CompanyID { get => intCompanyID; set => intCompanyID = value; }
        public int BillPeriodID { get => intBillPeriodID; set => intBillPeriodID = value; }
        public string BillPeriod { get => strBillPeriod; set => strBillPeriod = value; }
        public string Cycle { get => strCycle; set => strCycle = value; }
        public string CycleCode { get => strCycleCode; set => strCycleCode = value; }
        public bool IsActive { get => blnIsActive; set => blnIsActive = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intCycleID = 0;
            intCompanyID = 0;
            intBillPeriodID = 0;
            strBillPeriod = string.Empty;
            strCycle = string.Empty;
            strCycleCode = string.Empty;
            blnIsActive = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
    //####################### ELDATO_SetupName  

    [Serializable()]
    public class NordabexEldatoSetupName
    {
        /// <summary>
        /// This class has no change stamp and no Refresh, so the only way to blank it is to create
        /// a new instance, whose strings are then null and whose IDs are 0.
        /// </summary>
        int intTitleID;
        string strTitle;
        string strFirstName;
        string strMiddleName;
        string strLastName;
        int intSuffixID;
        string strSuffix;
        /// <summary>
        /// The enable flags are stored alongside the title and suffix IDs and text, and nothing
        /// here ties them together. A disabled title can still carry a TitleID and Title value.
        /// </summary>
        bool blnTitleEnable;
        bool blnSuffixEnable;
        int intFormMode;

        public int TitleID { get => intTitleID; set => intTitleID = value; }
        public string Title { get => strTitle; set => strTitle = value; }
        public string FirstName { get => strFirstName; set => strFirstName = value; }
        public string MiddleName { get => strMiddleName; set => strMiddleName = value; }
        public string LastName { get => strLastName; set => strLastName = value; }
        public int SuffixID { get => intSuffixID; set => intSuffixID = value; }
        public string Suffix { get => strSuffix; set => strSuffix = value; }
        public bool TitleEnable { get => blnTitleEnable; set => blnTitleEnable = value; }
        public bool SuffixEnable { get => blnSuffixEnable; set => blnSuffixEnable = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }
    }

    //#########################  workOrderType

    [Serializable()]
    public class NordabexWorkOrderType
    {
        /// <summary>
        /// Work order type lookup: an ID, its text and the change stamp.
        /// </summary>
        int intWorkOrderTypeID;
        string strWorkOrderType;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int WorkOrderTypeID { get => intWorkOrderTypeID; set => intWorkOrderTypeID = value; }
        public string WorkOrderType { get => strWorkOrderType; set => strWorkOrderType = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intWorkOrderTypeID = 0;
            strWorkOrderType = string.Empty;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// GL code record with its owning company ID and a type ID as bare integers, a code string, a
    /// description and an active flag.
    /// </summary>
    [Serializable()]
    public class NordabexGLCode
    {
        int intGLCodeID;
        int intCompanyID;
        string strGLCodeDesc;
        int intGLCodeTypeID;
        string strGLCode;
        bool blnIsActive;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int GLCodeID { get => intGLCodeID; set => intGLCodeID = value; }
        public int CompanyID { get => intCompanyID; set => intCompanyID = value; }
        public string GLCodeDesc { get => strGLCodeDesc; set => strGLCodeDesc = value; }
        public int GLCodeTypeID { get => intGLCodeTypeID; set => intGLCodeTypeID = value; }
        public string GLCode { get => strGLCode; set => strGLCode = value; }
        public bool IsActive { get => blnIsActive; set => blnIsActive = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intGLCodeID = 0;
            intCompanyID = 0;
            strGLCodeDesc = String.Empty;
            intGLCodeTypeID = 0;
            strGLCode = String.Empty;
            blnIsActive = false;
            // The blank date here is 1900-01-01, as in NordabexAperture, not DateTime.MinValue.
            dtDateAltered = new DateTime(1900, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
