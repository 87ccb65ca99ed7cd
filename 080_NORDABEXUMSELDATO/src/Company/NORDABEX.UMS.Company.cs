/*
 * Declares nine serializable data-holder classes whose public properties each read and write
 * exactly one private field, with no validation, conversion or events in between. Related records
 * are linked only by plain int IDs such as CompanyID, BillPlanTypeID, RoundMoneyID and DepositID,
 * and no field holds a reference to another of these classes, so any join is made outside them.
 * Each class has a Refresh method that sets every one of its fields back to a fixed default in
 * place. A refreshed instance differs from a freshly constructed one in two ways: its strings are
 * String.Empty instead of null, and its decimals are 0.0m instead of 0m. All state is per
 * instance; no field is static.
 */
namespace NORDABEX.UMS.ELDATO.Company
{
    using System;

    /// <summary>
    /// Marked Serializable, so runtime formatters such as BinaryFormatter write every private field
    /// by its name, not its position; renaming or retyping a field changes what earlier serialized
    /// data maps to. Like most classes here, it carries DateAltered, UserAltered and FormMode
    /// alongside its own data.
    /// </summary>
    [Serializable]
    public class Collections
    {
        /// <summary>
        /// Holds 0 both on construction and after Refresh, so a new instance and a reset one report
        /// the same ID; no member of the class assigns any other number.
        /// </summary>
        private int intCollectionsID;
        private int intCompanyID;
        /// <summary>
        /// Null in a new instance, because there is no constructor and the CLR default for a string
        /// field is null. Refresh replaces it with String.Empty, so code that tells null from empty
        /// sees these two states differently.
        /// </summary>
        private string strCollectionCode;
        private string strCollection;
        /// <summary>
        /// No bound is enforced, so a negative amount is kept as given. Refresh stores 0.0m, which
        /// equals 0m in comparisons but keeps one decimal place; with the invariant culture,
        /// ToString gives 0.0 after Refresh and 0 on a new instance.
        /// </summary>
        private decimal decMinCalcAmt;
        private decimal decPrintNoteAmt;
        /// <summary>
        /// The six include flags are independent booleans. Setting one never changes another, and
        /// all six are false both on construction and after Refresh.
        /// </summary>
        private bool blnIncludeLate;
        private bool blnIncludeMisc;
        private bool blnIncludeTax;
        private bool blnIncludeFinalBill;
        private bool blnIncludeInactiveAcct;
        private bool blnIncludeNSF;
        /// <summary>
        /// A new instance and a refreshed one both hold DateTime.MinValue here, because new
        /// DateTime(1, 1, 1) is that same value with Kind Unspecified. A real timestamp is present
        /// only after a caller assigns one.
        /// </summary>
        private DateTime dtDateAltered;
        private int intUserAltered;
        /// <summary>
        /// An unconstrained int that Refresh sets to 0; no member of this class reads it or
        /// branches on it.
        /// </summary>
        private int intFormMode;

        /// <summary>
        /// Gets or sets CollectionsID.
        /// </summary>
        public int CollectionsID
        {
            // Returns the stored field directly, with no lookup and no side effect, so repeated
            // reads always give the last value set.
            get
            {
                return intCollectionsID;
            }

            set
            {
                // Accepts any int, including 0 and negatives, and checks nothing against other
                // instances, so two objects can carry the same CollectionsID.
                intCollectionsID = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyID.
        /// </summary>
        public int CompanyID
        {
            // Plain int read; nothing ties this CompanyID to any NordabexCompany instance.
            get
            {
                return intCompanyID;
            }

            set
            {
                // Stored as given; changing CompanyID leaves every other field of the record
                // unchanged.
                intCompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets CollectionCode.
        /// </summary>
        public string CollectionCode
        {
            get
            {
                return strCollectionCode;
            }

            set
            {
                // Stores the reference it is given, null included; nothing trims, changes the case
                // of or checks the length of the code.
                strCollectionCode = value;
            }
        }

        /// <summary>
        /// Gets or sets Collection.
        /// </summary>
        public string Collection
        {
            get
            {
                return strCollection;
            }

            set
            {
                // Collection and CollectionCode are separate fields, so setting one does not
                // update the other.
                strCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets MinCalcAmt.
        /// </summary>
        public Decimal MinCalcAmt
        {
            get
            {
                return decMinCalcAmt;
            }

            set
            {
                // Decimal keeps the caller's scale, so 25m and 25.00m compare equal but format
                // differently. Values up to about 7.9 x 10^28 fit, and this setter cannot overflow
                // because it only copies a decimal that already exists.
                decMinCalcAmt = value;
            }
        }

        /// <summary>
        /// Gets or sets PrintNoteAmt.
        /// </summary>
        public Decimal PrintNoteAmt
        {
            get
            {
                return decPrintNoteAmt;
            }

            set
            {
                // Independent of MinCalcAmt; no member compares the two amounts or combines them.
                decPrintNoteAmt = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeLate.
        /// </summary>
        public bool IncludeLate
        {
            get
            {
                return blnIncludeLate;
            }

            set
            {
                // Only stores the flag; nothing else in the class reacts when it changes.
                blnIncludeLate = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeMisc.
        /// </summary>
        public bool IncludeMisc
        {
            get
            {
                return blnIncludeMisc;
            }

            set
            {
                blnIncludeMisc = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeTax.
        /// </summary>
        public bool IncludeTax
        {
            get
            {
                return blnIncludeTax;
            }

            set
            {
                blnIncludeTax = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeFinalBill.
        /// </summary>
        public bool IncludeFinalBill
        {
            get
            {
                return blnIncludeFinalBill;
            }

            set
            {
                blnIncludeFinalBill = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeInactiveAcct.
        /// </summary>
        public bool IncludeInactiveAcct
        {
            get
            {
                return blnIncludeInactiveAcct;
            }

            set
            {
                // Note the field and property end in Acct here, while Delinquency spells the
                // matching flag IncludeInactiveAccount.
                blnIncludeInactiveAcct = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeNSF.
        /// </summary>
        public bool IncludeNSF
        {
            get
            {
                return blnIncludeNSF;
            }

            set
            {
                blnIncludeNSF = value;
            }
        }

        /// <summary>
        /// Gets or sets DateAltered.
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }

            set
            {
                // DateAltered is not stamped automatically when other properties change; it takes
                // a new value only when a caller assigns it.
                dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets UserAltered.
        /// </summary>
        public int UserAltered
        {
            get
            {
                return intUserAltered;
            }

            set
            {
                // UserAltered is an int copied as given; like DateAltered, no setter updates it.
                intUserAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                // Any int is stored; Refresh is the only member that writes FormMode besides this
                // setter.
                intFormMode = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            // Refresh changes this instance rather than returning a new one, so every holder of
            // the same reference sees the reset at once. It clears every field, IDs included, so a
            // caller that wants to keep CollectionsID or CompanyID must read them before calling
            // and assign them again afterwards.
            intCollectionsID = 0;
            intCompanyID = 0;
            // String.Empty rather than null is used here, so after Refresh a caller can use Length
            // or Trim on these strings without a null check. That does not hold for an instance
            // that has never been refreshed.
            strCollectionCode = String.Empty;
            strCollection = String.Empty;
            // 0.0m has scale 1: decMinCalcAmt == 0m is true, yet ToString with the invariant
            // culture returns 0.0, not 0.
            decMinCalcAmt = 0.0m;
            decPrintNoteAmt = 0.0m;
            blnIncludeLate = false;
            blnIncludeMisc = false;
            blnIncludeTax = false;
            blnIncludeFinalBill = false;
            blnIncludeInactiveAcct = false;
            blnIncludeNSF = false;
            // new DateTime(1, 1, 1) is midnight on 1 January of year 1, equal to
            // DateTime.MinValue, so a comparison with DateTime.MinValue tells a reset date from an
            // assigned one.
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            // FormMode is cleared last. The order of these assignments has no effect, because none
            // of them reads another field.
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds one company record: name, address and contact strings, country, county and state, each
    /// as an ID with a separate name and abbreviation, two date-range bounds, a payoff priority ID,
    /// and a set of flags. Setting StateID does not change StateName or StateAbv, so whoever sets
    /// them keeps the three in step.
    /// </summary>
    [Serializable]
    public class NordabexCompany
    {
        /// <summary>
        /// Null until set or until Refresh replaces it with String.Empty, like every string field
        /// in this class.
        /// </summary>
        private string strCompany;
        private string strCompanyAdrs1;
        /// <summary>
        /// The three address lines have no ordering rule; an empty Adrs1 with a filled Adrs2 is
        /// stored as given.
        /// </summary>
        private string strCompanyAdrs2;
        private string strCompanyAdrs3;
        /// <summary>
        /// CompanyBillURL and CompanyURL are plain strings, not Uri values, so no format check
        /// happens on set and an empty or malformed value is accepted.
        /// </summary>
        private string strCompanyBillURL;
        private string strCompanyCity;
        /// <summary>
        /// A free string; this class enforces no length or structure on it.
        /// </summary>
        private string strCompanyData;
        private string strCompanyEmail;
        private string strCompanyFax;
        /// <summary>
        /// The same kind of plain int key that Collections, NordabexBillPlan and Delinquency carry.
        /// Nothing in these classes checks that their CompanyID values agree with any
        /// NordabexCompany instance.
        /// </summary>
        private int intCompanyID;
        private string strCompanyPhone;
        private string strCompanyURL;
        private string strCompanyZip;
        /// <summary>
        /// Country, county and state each use three fields that are never derived from one another;
        /// Refresh sets all three of each group to 0 or String.Empty together.
        /// </summary>
        private int intCountryID;
        private string strCountryName;
        private string strCountryAbv;
        private int intCountyID;
        private string strCountyName;
        private string strCountyAbv;
        private DateTime dtDateAltered;
        /// <summary>
        /// The two range bounds are stored independently. No member keeps DateRangeInitial at or
        /// before DateRangeFinal, and both read DateTime.MinValue until assigned.
        /// </summary>
        private DateTime dtDateRangeFinal;
        private DateTime dtDateRangeInitial;
        /// <summary>
        /// Only an ID is held; the class has no text or list of priorities, so the number is opaque
        /// here.
        /// </summary>
        private int intPayOffPriorityID;
        private int intStateID;
        private string strStateName;
        private string strStateAbv;
        private int intUserAltered;
        /// <summary>
        /// The WillCalc flags have no precedence among them. For example, WillCalcInterestDaily can
        /// be true while WillCalcInterest is false, since neither setter looks at the other.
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
        private bool blnWillCalcSupplimental;
        private bool blnWillCalcSurcharge;
        /// <summary>
        /// WillSuspendCCProcess and the two AutoGenerate flags are set and read like the WillCalc
        /// flags, and Refresh also clears them to false.
        /// </summary>
        private bool blnWillSuspendCCProcess;
        private bool blnAutoGenerateAccountNo;
        private bool blnAutoGenerateLocationNo;
        private int intFormMode;

        /// <summary>
        /// Gets or sets Company.
        /// </summary>
        public string Company
        {
            get
            {
                // Returns null on a new instance, not String.Empty, because only the setter or
                // Refresh gives the field a value.
                return strCompany;
            }

            set
            {
                // Any string, null included, is stored unchanged.
                strCompany = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyAdrs1.
        /// </summary>
        public string CompanyAdrs1
        {
            get
            {
                return strCompanyAdrs1;
            }

            set
            {
                strCompanyAdrs1 = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyAdrs2.
        /// </summary>
        public string CompanyAdrs2
        {
            get
            {
                return strCompanyAdrs2;
            }

            set
            {
                strCompanyAdrs2 = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyAdrs3.
        /// </summary>
        public string CompanyAdrs3
        {
            get
            {
                return strCompanyAdrs3;
            }

            set
            {
                strCompanyAdrs3 = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyBillURL.
        /// </summary>
        public string CompanyBillURL
        {
            get
            {
                return strCompanyBillURL;
            }

            set
            {
                strCompanyBillURL = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyCity.
        /// </summary>
        public string CompanyCity
        {
            get
            {
                return strCompanyCity;
            }

            set
            {
                strCompanyCity = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyData.
        /// </summary>
        public string CompanyData
        {
            get
            {
                return strCompanyData;
            }

            set
            {
                // No parsing happens on set; the string comes back exactly as stored.
                strCompanyData = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyEmail.
        /// </summary>
        public string CompanyEmail
        {
            get
            {
                return strCompanyEmail;
            }

            set
            {
                strCompanyEmail = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyFax.
        /// </summary>
        public string CompanyFax
        {
            get
            {
                return strCompanyFax;
            }

            set
            {
                strCompanyFax = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyID.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return intCompanyID;
            }

            set
            {
                // Changing the ID does not clear or reload any other field, so an instance can
                // hold one company's ID with another's name if a caller sets them that way.
                intCompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyPhone.
        /// </summary>
        public string CompanyPhone
        {
            get
            {
                return strCompanyPhone;
            }

            set
            {
                strCompanyPhone = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyURL.
        /// </summary>
        public string CompanyURL
        {
            get
            {
                return strCompanyURL;
            }

            set
            {
                strCompanyURL = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyZip.
        /// </summary>
        public string CompanyZip
        {
            get
            {
                return strCompanyZip;
            }

            set
            {
                strCompanyZip = value;
            }
        }

        /// <summary>
        /// Gets or sets CountryID.
        /// </summary>
        public int CountryID
        {
            get
            {
                return intCountryID;
            }

            set
            {
                intCountryID = value;
            }
        }

        /// <summary>
        /// Gets or sets CountryName.
        /// </summary>
        public string CountryName
        {
            get
            {
                return strCountryName;
            }

            set
            {
                strCountryName = value;
            }
        }

        /// <summary>
        /// Returns the stored abbreviation; no length or case rule is applied, so any string, null
        /// included, comes back unchanged.
        /// </summary>
        public string CountryAbv
        {
            get
            {
                return strCountryAbv;
            }

            set
            {
                // Independent of CountryID and CountryName; nothing looks up or checks the
                // abbreviation.
                strCountryAbv = value;
            }
        }

        /// <summary>
        /// Gets or sets CountyID.
        /// </summary>
        public int CountyID
        {
            get
            {
                return intCountyID;
            }

            set
            {
                intCountyID = value;
            }
        }

        /// <summary>
        /// Gets or sets CountyName.
        /// </summary>
        public string CountyName
        {
            get
            {
                return strCountyName;
            }

            set
            {
                strCountyName = value;
            }
        }

        /// <summary>
        /// Gets or sets CountyAbv.
        /// </summary>
        public string CountyAbv
        {
            get
            {
                return strCountyAbv;
            }

            set
            {
                strCountyAbv = value;
            }
        }

        /// <summary>
        /// Gets or sets DateAltered.
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }

            set
            {
                // No setter in this class touches DateAltered, so editing other properties leaves
                // the old timestamp in place.
                dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets DateRangeFinal.
        /// </summary>
        public DateTime DateRangeFinal
        {
            get
            {
                return dtDateRangeFinal;
            }

            set
            {
                // Any DateTime is accepted, including one earlier than DateRangeInitial; the
                // setter does not compare the two.
                dtDateRangeFinal = value;
            }
        }

        /// <summary>
        /// Gets or sets DateRangeInitial.
        /// </summary>
        public DateTime DateRangeInitial
        {
            get
            {
                return dtDateRangeInitial;
            }

            set
            {
                dtDateRangeInitial = value;
            }
        }

        /// <summary>
        /// Gets or sets PayOffPriorityID.
        /// </summary>
        public int PayOffPriorityID
        {
            get
            {
                return intPayOffPriorityID;
            }

            set
            {
                // Stored as a bare int with no range; 0 is both the construction value and the
                // Refresh value.
                intPayOffPriorityID = value;
            }
        }

        /// <summary>
        /// Gets or sets StateID.
        /// </summary>
        public int StateID
        {
            get
            {
                return intStateID;
            }

            set
            {
                // StateID changes alone; StateName and StateAbv keep their previous values.
                intStateID = value;
            }
        }

        /// <summary>
        /// Gets or sets StateName.
        /// </summary>
        public string StateName
        {
            get
            {
                return strStateName;
            }

            set
            {
                strStateName = value;
            }
        }

        /// <summary>
        /// Gets or sets StateAbv.
        /// </summary>
        public string StateAbv
        {
            get
            {
                return strStateAbv;
            }

            set
            {
                strStateAbv = value;
            }
        }

        /// <summary>
        /// Gets or sets UserAltered.
        /// </summary>
        public int UserAltered
        {
            get
            {
                return intUserAltered;
            }

            set
            {
                // Copied as given and never updated by other setters.
                intUserAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcCityTax.
        /// </summary>
        public bool WillCalcCityTax
        {
            get
            {
                return blnWillCalcCityTax;
            }

            set
            {
                // Setting one tax flag leaves the city, county, federal, state and other tax flags
                // as they were.
                blnWillCalcCityTax = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcCountyTax.
        /// </summary>
        public bool WillCalcCountyTax
        {
            get
            {
                return blnWillCalcCountyTax;
            }

            set
            {
                blnWillCalcCountyTax = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcDiscount.
        /// </summary>
        public bool WillCalcDiscount
        {
            get
            {
                return blnWillCalcDiscount;
            }

            set
            {
                blnWillCalcDiscount = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcFedTax.
        /// </summary>
        public bool WillCalcFedTax
        {
            get
            {
                return blnWillCalcFedTax;
            }

            set
            {
                blnWillCalcFedTax = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcInterest.
        /// </summary>
        public bool WillCalcInterest
        {
            get
            {
                return blnWillCalcInterest;
            }

            set
            {
                blnWillCalcInterest = value;
            }
        }

        /// <summary>
        /// Independent of WillCalcInterest: setting this true does not set the other, and reading
        /// it never consults WillCalcInterest.
        /// </summary>
        public bool WillCalcInterestDaily 
        { 
            get
            {
                return blnWillCalcInterestDaily;
            } 
            set
            {
                // Stored with no side effect; false on a new instance and after Refresh.
                blnWillCalcInterestDaily = value;
            } 
        }

        /// <summary>
        /// Gets or sets WillCalcLien.
        /// </summary>
        public bool WillCalcLien
        {
            get
            {
                return blnWillCalcLien;
            }

            set
            {
                blnWillCalcLien = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcOtherTax.
        /// </summary>
        public bool WillCalcOtherTax
        {
            get
            {
                return blnWillCalcOtherTax;
            }

            set
            {
                blnWillCalcOtherTax = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcPenalty.
        /// </summary>
        public bool WillCalcPenalty
        {
            get
            {
                return blnWillCalcPenalty;
            }

            set
            {
                blnWillCalcPenalty = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcShutOff.
        /// </summary>
        public bool WillCalcShutOff
        {
            get
            {
                return blnWillCalcShutOff;
            }

            set
            {
                blnWillCalcShutOff = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcStateTax.
        /// </summary>
        public bool WillCalcStateTax
        {
            get
            {
                return blnWillCalcStateTax;
            }

            set
            {
                blnWillCalcStateTax = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcSupplimental.
        /// </summary>
        public bool WillCalcSupplimental
        {
            get
            {
                return blnWillCalcSupplimental;
            }

            set
            {
                blnWillCalcSupplimental = value;
            }
        }

        /// <summary>
        /// Gets or sets WillCalcSurcharge.
        /// </summary>
        public bool WillCalcSurcharge
        {
            get
            {
                return blnWillCalcSurcharge;
            }

            set
            {
                blnWillCalcSurcharge = value;
            }
        }

        /// <summary>
        /// A plain flag with no action on set; nothing in the class pauses or resumes any process
        /// when it changes.
        /// </summary>
        public bool WillSuspendCCProcess 
        { 
            get
            {
                return blnWillSuspendCCProcess;
            } 
            set
            {
                // Only the field changes; the WillCalc flags are unaffected.
                blnWillSuspendCCProcess = value;
            } 
        }

        /// <summary>
        /// Only stores the flag; no number is generated inside this class when it is true.
        /// </summary>
        public bool AutoGenerateAccountNo
        {
            get
            {
                return blnAutoGenerateAccountNo;
            }
            set
            {
                blnAutoGenerateAccountNo = value;
            }
        }

        /// <summary>
        /// Follows the same pattern as AutoGenerateAccountNo but uses its own field, so either can
        /// be on without the other.
        /// </summary>
        public bool AutoGenerateLocationNo
        {
            get
            {
                return blnAutoGenerateLocationNo;
            }
            set
            {
                // Stored as given; Refresh returns it to false.
                blnAutoGenerateLocationNo = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                // Stored as given; its value has no effect on any other property.
                intFormMode = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            // Resets all 44 fields in place, including CompanyID, so afterwards the instance no
            // longer carries any company's ID. A caller that needs to reuse the ID has to save it
            // first.
            strCompany = String.Empty;
            strCompanyAdrs1 = String.Empty;
            strCompanyAdrs2 = String.Empty;
            strCompanyAdrs3 = String.Empty;
            strCompanyBillURL = String.Empty;
            strCompanyCity = String.Empty;
            strCompanyData = String.Empty;
            strCompanyEmail = String.Empty;
            strCompanyFax = String.Empty;
            // CompanyID is reset along with the descriptive fields; the data cannot be cleared
            // while keeping the key except by saving and restoring the key.
            intCompanyID = 0;
            strCompanyPhone = String.Empty;
            strCompanyURL = String.Empty;
            strCompanyZip = String.Empty;
            intCountryID = 0;
            strCountryName = String.Empty;
            strCountryAbv = String.Empty;
            intCountyID = 0;
            strCountyName = String.Empty;
            strCountyAbv = String.Empty;
            // All three DateTime fields return to DateTime.MinValue, so after Refresh
            // DateRangeInitial equals DateRangeFinal and both equal DateAltered.
            dtDateAltered = new DateTime(1, 1, 1);
            dtDateRangeFinal = new DateTime(1, 1, 1);
            dtDateRangeInitial = new DateTime(1, 1, 1);
            intPayOffPriorityID = 0;
            intStateID = 0;
            strStateName = String.Empty;
            strStateAbv = String.Empty;
            intUserAltered = 0;
            // Every WillCalc, suspend and auto-generate flag is set to false, so after Refresh
            // each of these properties reads false until assigned again.
            blnWillCalcCityTax = false;
            blnWillCalcCountyTax = false;
            blnWillCalcDiscount = false;
            blnWillCalcFedTax = false;
            blnWillCalcInterest = false;
            blnWillCalcInterestDaily = false;
            blnWillCalcLien = false;
            blnWillCalcOtherTax = false;
            blnWillCalcPenalty = false;
            blnWillCalcShutOff = false;
            blnWillCalcStateTax = false;
            blnWillCalcSupplimental = false;
            blnWillCalcSurcharge = false;
            blnWillSuspendCCProcess = false;
            blnAutoGenerateAccountNo = false;
            blnAutoGenerateLocationNo = false;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds one bill plan: code and name, int IDs for type, period and rounding, byte counters, a
    /// decimal high and low pair, settlement options and IsActive. Byte properties hold 0 to 255,
    /// so a caller converting from int must cast, and an unchecked cast of 300 stores 44 (300 -
    /// 256).
    /// </summary>
    [Serializable]
    public class NordabexBillPlan
    {
        private int intBillPlanID;
        private int intCompanyID;
        private string strBillPlan;
        private string strBillPlanCode;
        private int intBillPlanTypeID;
        private int intBillPeriodID;
        private bool blnAllowManualBudget;
        /// <summary>
        /// No rounding happens in this class; the stored number is only copied in and out.
        /// </summary>
        private int intRoundMoneyID;
        /// <summary>
        /// Byte-typed, so 0 to 255 is the whole range; Refresh sets 0.
        /// </summary>
        private byte bytRecalcFrequency;
        /// <summary>
        /// It is 0 after construction and after Refresh; no member of this class divides by it or
        /// checks it for 0.
        /// </summary>
        private byte bytUsageDivisor;
        /// <summary>
        /// HiVar and LoVar are stored independently; no member orders them, so a LoVar above HiVar
        /// is kept as given.
        /// </summary>
        private Decimal decHiVar;
        private Decimal decLoVar;
        private byte bytVarIncrement;
        /// <summary>
        /// SettlementMonth is stored whether or not SettlementOpt is true; the flag neither gates
        /// nor clears it.
        /// </summary>
        private bool blnSettlementOpt;
        private byte bytSettlementMonth;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        /// <summary>
        /// Declared last but exposed first; field order does not change property behaviour, and
        /// runtime serialization matches fields by name rather than by position.
        /// </summary>
        private bool blnIsActive;

        /// <summary>
        /// Gets or sets IsActive.
        /// </summary>
        public bool IsActive
        {
            // Reads false on a new instance and after Refresh, and stays false until a caller sets
            // it true.
            get
            {
                return blnIsActive;
            }

            set
            {
                blnIsActive = value;
            }
        }

        /// <summary>
        /// Gets or sets BillPlanID.
        /// </summary>
        public int BillPlanID
        {
            get
            {
                return intBillPlanID;
            }

            set
            {
                // Accepts any int; two plans can share a BillPlanID because nothing compares
                // instances.
                intBillPlanID = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyID.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return intCompanyID;
            }

            set
            {
                intCompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets BillPlan.
        /// </summary>
        public string BillPlan
        {
            get
            {
                return strBillPlan;
            }

            set
            {
                strBillPlan = value;
            }
        }

        /// <summary>
        /// Gets or sets BillPlanCode.
        /// </summary>
        public string BillPlanCode
        {
            get
            {
                return strBillPlanCode;
            }

            set
            {
                strBillPlanCode = value;
            }
        }

        /// <summary>
        /// Gets or sets BillPlanTypeID.
        /// </summary>
        public int BillPlanTypeID
        {
            get
            {
                return intBillPlanTypeID;
            }

            set
            {
                // Plain int; both this value and NordabexBillPlanType.BillPlanTypeID default to 0.
                intBillPlanTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets BillPeriodID.
        /// </summary>
        public int BillPeriodID
        {
            get
            {
                return intBillPeriodID;
            }

            set
            {
                intBillPeriodID = value;
            }
        }

        /// <summary>
        /// Gets or sets AllowManualBudget.
        /// </summary>
        public bool AllowManualBudget
        {
            get
            {
                return blnAllowManualBudget;
            }

            set
            {
                blnAllowManualBudget = value;
            }
        }

        /// <summary>
        /// Gets or sets RoundMoneyID.
        /// </summary>
        public int RoundMoneyID
        {
            get
            {
                return intRoundMoneyID;
            }

            set
            {
                intRoundMoneyID = value;
            }
        }

        /// <summary>
        /// Gets or sets RecalcFrequency.
        /// </summary>
        public byte RecalcFrequency
        {
            get
            {
                return bytRecalcFrequency;
            }

            set
            {
                // The parameter is already a byte, so this setter cannot fail; any wrap happens in
                // the caller's cast, where an unchecked (byte)260 gives 4.
                bytRecalcFrequency = value;
            }
        }

        /// <summary>
        /// Gets or sets UsageDivisor.
        /// </summary>
        public byte UsageDivisor
        {
            get
            {
                return bytUsageDivisor;
            }

            set
            {
                bytUsageDivisor = value;
            }
        }

        /// <summary>
        /// Gets or sets HiVar.
        /// </summary>
        public Decimal HiVar
        {
            get
            {
                return decHiVar;
            }

            set
            {
                // Decimal keeps sign and scale, so -1.50m is stored as -1.50m.
                decHiVar = value;
            }
        }

        /// <summary>
        /// Gets or sets LoVar.
        /// </summary>
        public Decimal LoVar
        {
            get
            {
                return decLoVar;
            }

            set
            {
                // LoVar is not compared with HiVar on set.
                decLoVar = value;
            }
        }

        /// <summary>
        /// Gets or sets VarIncrement.
        /// </summary>
        public byte VarIncrement
        {
            get
            {
                return bytVarIncrement;
            }

            set
            {
                bytVarIncrement = value;
            }
        }

        /// <summary>
        /// Gets or sets SettlementOpt.
        /// </summary>
        public bool SettlementOpt
        {
            get
            {
                return blnSettlementOpt;
            }

            set
            {
                blnSettlementOpt = value;
            }
        }

        /// <summary>
        /// Gets or sets SettlementMonth.
        /// </summary>
        public byte SettlementMonth
        {
            get
            {
                return bytSettlementMonth;
            }

            set
            {
                // Any byte is stored, 0 and values above 12 included; no calendar check is made
                // here.
                bytSettlementMonth = value;
            }
        }

        /// <summary>
        /// Gets or sets DateAltered.
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }

            set
            {
                dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets UserAltered.
        /// </summary>
        public int UserAltered
        {
            get
            {
                return intUserAltered;
            }

            set
            {
                intUserAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                intFormMode = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            // Clears all 19 fields, IsActive included. Each assignment stands alone, so their
            // order does not matter.
            intBillPlanID = 0;
            intCompanyID = 0;
            strBillPlan = String.Empty;
            strBillPlanCode = String.Empty;
            intBillPlanTypeID = 0;
            intBillPeriodID = 0;
            blnAllowManualBudget = false;
            intRoundMoneyID = 0;
            // The int literal 0 compiles for byte fields because a constant inside 0 to 255
            // converts to byte implicitly.
            bytRecalcFrequency = 0;
            bytUsageDivisor = 0;
            // Both bounds become 0.0m, so after Refresh HiVar equals LoVar.
            decHiVar = 0.0m;
            decLoVar = 0.0m;
            bytVarIncrement = 0;
            blnSettlementOpt = false;
            bytSettlementMonth = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
            blnIsActive = false;
        }
    }

    /// <summary>
    /// A minimal ID and text pair plus FormMode, with no CompanyID, DateAltered or UserAltered,
    /// unlike most classes here.
    /// </summary>
    [Serializable]
    public class NordabexBillPlanCondition
    {
        /// <summary>
        /// Refresh sets 0, the same value a new instance holds, so 0 cannot tell a reset record
        /// from one never assigned.
        /// </summary>
        private int intBillPlanConditionID;
        private string strBillPlanCondition;
        private int intFormMode;

        /// <summary>
        /// Gets or sets BillPlanConditionID.
        /// </summary>
        public int BillPlanConditionID
        {
            get
            {
                return intBillPlanConditionID;
            }

            set
            {
                intBillPlanConditionID = value;
            }
        }

        /// <summary>
        /// Gets or sets BillPlanCondition.
        /// </summary>
        public string BillPlanCondition
        {
            get
            {
                return strBillPlanCondition;
            }

            set
            {
                // Stores the string as given, null included.
                strBillPlanCondition = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                intFormMode = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            // Resets all three fields; afterwards the condition text is String.Empty rather than
            // null.
            intBillPlanConditionID = 0;
            strBillPlanCondition = String.Empty;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// A lookup pair of a bill plan type ID and its name. NordabexBillPlan.BillPlanTypeID refers to
    /// it by number only.
    /// </summary>
    [Serializable]
    public class NordabexBillPlanType
    {
        /// <summary>
        /// Both this field and NordabexBillPlan.BillPlanTypeID start at 0, so an unassigned plan
        /// and an unassigned type report the same ID.
        /// </summary>
        private int intBillPlanTypeID;
        private string strBillPlanType;
        private int intFormMode;

        /// <summary>
        /// Gets or sets BillPlanTypeID.
        /// </summary>
        public int BillPlanTypeID
        {
            get
            {
                return intBillPlanTypeID;
            }

            set
            {
                intBillPlanTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets BillPlanType.
        /// </summary>
        public string BillPlanType
        {
            get
            {
                return strBillPlanType;
            }

            set
            {
                strBillPlanType = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                intFormMode = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            intBillPlanTypeID = 0;
            // String.Empty here, but null on an instance that has never been refreshed.
            strBillPlanType = String.Empty;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// A lookup pair of an ID and a decimal RoundMoney value. NordabexBillPlan.RoundMoneyID refers
    /// to it by number only.
    /// </summary>
    [Serializable]
    public class NordabexRoundMoney
    {
        private int intRoundMoneyID;
        /// <summary>
        /// Being decimal, a value such as 0.05m keeps its exact base-10 form; no rounding is
        /// applied when it is set or read.
        /// </summary>
        private Decimal decRoundMoney;
        private int intFormMode;

        /// <summary>
        /// Gets or sets RoundMoneyID.
        /// </summary>
        public int RoundMoneyID
        {
            get
            {
                return intRoundMoneyID;
            }

            set
            {
                intRoundMoneyID = value;
            }
        }

        /// <summary>
        /// Gets or sets RoundMoney.
        /// </summary>
        public Decimal RoundMoney
        {
            get
            {
                return decRoundMoney;
            }

            set
            {
                // Copied as given; a negative or zero value is accepted.
                decRoundMoney = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                intFormMode = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            intRoundMoneyID = 0;
            // 0.0m keeps scale 1, so with the invariant culture RoundMoney.ToString() reads 0.0
            // after Refresh and 0 on a new instance.
            decRoundMoney = 0.0m;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds delinquency settings as pairs of display strings and int IDs (BudgetBillOption, CCM,
    /// GLCode, SLIPCode, SLIPScope, SLIPType), plus include flags, decimal costs and percents, and
    /// tax fields. Each pair is two separate fields: setting GLCodeID does not change GLCode, so a
    /// record can hold an ID and a text that disagree unless the caller keeps them in step.
    /// </summary>
    [Serializable]
    public class Delinquency
    {
        /// <summary>
        /// String half of the pair with BudgetBillOptionID; null until set or until Refresh.
        /// </summary>
        private string strBudgetBillOption;
        private int intBudgetBillOptionID;
        private string strCCM;
        private int intCCMID;
        private int intCompanyID;
        private DateTime dtDateAltered;
        /// <summary>
        /// GLCode and GLCodeID sit side by side; neither property reads or writes the other.
        /// </summary>
        private string strGLCode;
        private int intGLCodeID;
        /// <summary>
        /// These include flags share names with those in Collections but are separate fields in a
        /// separate class, so setting one here leaves any Collections instance unchanged. This
        /// class spells the inactive flag IncludeInactiveAccount where Collections uses
        /// IncludeInactiveAcct.
        /// </summary>
        private bool blnIncludeFinalBill;
        private bool blnIncludeInactiveAccount;
        private bool blnIncludeLate;
        private bool blnIncludeMisc;
        private bool blnIncludeNSF;
        private bool blnIncludeTax;
        private bool blnIsActive;
        /// <summary>
        /// MinCalcCost and MinCalcPercent are independent decimals; no member chooses between them
        /// or combines them, and both are 0.0m after Refresh.
        /// </summary>
        private decimal decMinCalcCost;
        private decimal decMinCalcPercent;
        /// <summary>
        /// Named differently from Collections.PrintNoteAmt, and the two are not connected in any
        /// way.
        /// </summary>
        private decimal decPrintNoticeCost;
        private string strSLIP;
        private string strSLIPCode;
        private int intSLIPCodeID;
        /// <summary>
        /// SLIPCost and SLIPPercent are stored as given with no scaling, so whether a percent is
        /// written as 5 or as 0.05 is not fixed by this class.
        /// </summary>
        private decimal decSLIPCost;
        private decimal decSLIPPercent;
        private string strSLIPScope;
        private int intSLIPScopeID;
        private string strSLIPType;
        private int intSLIPTypeID;
        /// <summary>
        /// TaxID, TaxTypeID, SLIPTaxID and the TaxCode string are independent; for example, TaxCode
        /// can be set while TaxID stays 0.
        /// </summary>
        private int intTaxID;
        private int intTaxTypeID;
        private int intUserAltered;
        private int intFormMode;
        /// <summary>
        /// Declared after FormMode, and Refresh resets it like every other field; its property sits
        /// at the end of the class.
        /// </summary>
        private int intSLIPTaxID;
        private string strTaxCode;

        /// <summary>
        /// Gets or sets BudgetBillOption.
        /// </summary>
        public string BudgetBillOption
        {
            get
            {
                return strBudgetBillOption;
            }

            set
            {
                strBudgetBillOption = value;
            }
        }

        /// <summary>
        /// Gets or sets BudgetBillOptionID.
        /// </summary>
        public int BudgetBillOptionID
        {
            get
            {
                return intBudgetBillOptionID;
            }

            set
            {
                intBudgetBillOptionID = value;
            }
        }

        /// <summary>
        /// Gets or sets CCM.
        /// </summary>
        public string CCM
        {
            get
            {
                return strCCM;
            }

            set
            {
                strCCM = value;
            }
        }

        /// <summary>
        /// Gets or sets CCMID.
        /// </summary>
        public int CCMID
        {
            get
            {
                return intCCMID;
            }

            set
            {
                intCCMID = value;
            }
        }

        /// <summary>
        /// Gets or sets CompanyID.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return intCompanyID;
            }

            set
            {
                intCompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets DateAltered.
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }

            set
            {
                dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets GLCode.
        /// </summary>
        public string GLCode
        {
            get
            {
                return strGLCode;
            }

            set
            {
                strGLCode = value;
            }
        }

        /// <summary>
        /// Gets or sets GLCodeID.
        /// </summary>
        public int GLCodeID
        {
            get
            {
                return intGLCodeID;
            }

            set
            {
                intGLCodeID = value;
            }
        }


        /// <summary>
        /// Plain flag; false on a new instance and after Refresh.
        /// </summary>
        public bool IncludeFinalBill
        {
            get
            {
                return blnIncludeFinalBill;
            }
            set
            {
                blnIncludeFinalBill = value;
            }
        }


        public bool IncludeInactiveAccount
        {
            get
            {
                return blnIncludeInactiveAccount;
            }
            set
            {
                blnIncludeInactiveAccount = value;
            }
        }


        public bool IncludeLate
        {
            get
            {
                return blnIncludeLate;
            }
            set
            {
                blnIncludeLate = value;
            }
        }

        /// <summary>
        /// Gets or sets IncludeMisc.
        /// </summary>
        public bool IncludeMisc
        {
            get
            {
                return blnIncludeMisc;
            }
            set
            {
                blnIncludeMisc = value;
            }
        }


        public bool IncludeNSF
        {
            get
            {
                return blnIncludeNSF;
            }
            set
            {
                blnIncludeNSF = value;
            }
        }


        public bool IncludeTax
        {
            get
            {
                return blnIncludeTax;
            }
            set
            {
                blnIncludeTax = value;
            }
        }


        /// <summary>
        /// No other property depends on it; costs and codes stay readable whatever this flag holds.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return blnIsActive;
            }
            set
            {
                blnIsActive = value;
            }
        }


        public decimal MinCalcCost
        {
            get
            {
                return decMinCalcCost;
            }
            set
            {
                decMinCalcCost = value;
            }
        }


        /// <summary>
        /// Stored unscaled, so 10m and 0.10m are different values here and nothing converts between
        /// them.
        /// </summary>
        public decimal MinCalcPercent
        {
            get
            {
                return decMinCalcPercent;
            }
            set
            {
                decMinCalcPercent = value;
            }
        }


        public decimal PrintNoticeCost
        {
            get
            {
                return decPrintNoticeCost;
            }
            set
            {
                decPrintNoticeCost = value;
            }
        }


        public string SLIP
        {
            get
            {
                return strSLIP;
            }
            set
            {
                strSLIP = value;
            }
        }


        public string SLIPCode
        {
            get
            {
                return strSLIPCode;
            }
            set
            {
                strSLIPCode = value;
            }
        }


        public int SLIPCodeID
        {
            get
            {
                return intSLIPCodeID;
            }
            set
            {
                intSLIPCodeID = value;
            }
        }


        public decimal SLIPCost
        {
            get
            {
                return decSLIPCost;
            }
            set
            {
                decSLIPCost = value;
            }
        }


        public decimal SLIPPercent
        {
            get
            {
                return decSLIPPercent;
            }
            set
            {
                // Copied as given; SLIPCost is not adjusted when this changes.
                decSLIPPercent = value;
            }
        }


        public string SLIPScope
        {
            get
            {
                return strSLIPScope;
            }
            set
            {
                strSLIPScope = value;
            }
        }


        public int SLIPScopeID
        {
            get
            {
                return intSLIPScopeID;
            }
            set
            {
                intSLIPScopeID = value;
            }
        }


        public string SLIPType
        {
            get
            {
                return strSLIPType;
            }
            set
            {
                strSLIPType = value;
            }
        }


        public int SLIPTypeID
        {
            get
            {
                return intSLIPTypeID;
            }
            set
            {
                // Changing the ID leaves SLIPType text as it was.
                intSLIPTypeID = value;
            }
        }


        public int TaxID
        {
            get
            {
                return intTaxID;
            }
            set
            {
                intTaxID = value;
            }
        }


        public int TaxTypeID
        {
            get
            {
                return intTaxTypeID;
            }
            set
            {
                intTaxTypeID = value;
            }
        }


        public int UserAltered
        {
            get
            {
                return intUserAltered;
            }
            set
            {
                intUserAltered = value;
            }
        }


        public int FormMode
        {
            get
            {
                return intFormMode;
            }
            set
            {
                intFormMode = value;
            }
        }


        public string TaxCode
        {
            get
            {
                return strTaxCode;
            }
            set
            {
                // String counterpart of the tax IDs; setting it does not look up or change TaxID.
                strTaxCode = value;
            }
        }


        public int SLIPTaxID
        {
            get
            {
                return intSLIPTaxID;
            }
            set
            {
                intSLIPTaxID = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            // Resets all 33 fields in place, including CompanyID and both halves of every string
            // and ID pair, so afterwards each pair agrees again as 0 and String.Empty.
            strBudgetBillOption = String.Empty;
            intBudgetBillOptionID = 0;
            strCCM = String.Empty;
            intCCMID = 0;
            intCompanyID = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            strGLCode = String.Empty;
            intGLCodeID = 0;
            blnIncludeFinalBill = false;
            blnIncludeInactiveAccount = false;
            blnIncludeLate = false;
            blnIncludeMisc = false;
            blnIncludeNSF = false;
            blnIncludeTax = false;
            blnIsActive = false;
            // The M suffix here and the m suffix elsewhere mean the same decimal literal; 0.0M
            // still has scale 1.
            decMinCalcCost = 0.0M;
            decMinCalcPercent = 0.0M;
            decPrintNoticeCost = 0.0M;
            strSLIP = String.Empty;
            strSLIPCode = String.Empty;
            intSLIPCodeID = 0;
            decSLIPCost = 0.0M;
            decSLIPPercent = 0.0M;
            strSLIPScope = String.Empty;
            intSLIPScopeID = 0;
            strSLIPType = String.Empty;
            intSLIPTypeID = 0;
            intTaxID = 0;
            // intSLIPTaxID and strTaxCode are reset here, between the other tax fields; moving
            // them would change nothing, because no assignment reads another field.
            intSLIPTaxID = 0;
            strTaxCode = String.Empty;
            intTaxTypeID = 0;
            intUserAltered = 0;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds one deposit definition: type and link IDs, a code and name, a cost, refund and
    /// interest settings whose day counts are short, and IsActive and IsCompound flags. Short
    /// fields hold -32768 to 32767, so a day count of 40000 cast from int wraps to -25536 in an
    /// unchecked context.
    /// </summary>
    [Serializable]
    public class NordabexDeposit
    {
        /// <summary>
        /// 0 after construction and after Refresh; no member assigns any other ID.
        /// </summary>
        private int intDepositID;
        private int intDepositTypeID;
        /// <summary>
        /// ServiceID and the type IDs are plain ints with no lookup, and nothing checks that they
        /// refer to anything.
        /// </summary>
        private int intServiceID;
        private string strDepositCode;
        private int intGLCodeID;
        private int intInterestApplicationID;
        private int intFinalDepositTypeID;
        private int intDepositRefundTypeID;
        private string strDeposit;
        /// <summary>
        /// DepositCost keeps the caller's sign and scale; a negative cost is accepted.
        /// </summary>
        private decimal decDepositCost;
        /// <summary>
        /// RefundDays is short, so a negative number of days can be stored; the setter does no
        /// range check.
        /// </summary>
        private short sRefundDays;
        /// <summary>
        /// RefundFixedCost and RefundPercent are separate values; no member chooses which one
        /// applies or combines them.
        /// </summary>
        private decimal decRefundFixedCost;
        private decimal decRefundPercent;
        /// <summary>
        /// InterestPercent, InterestDays and IsCompound are three independent settings; IsCompound
        /// can be true while InterestPercent is 0.
        /// </summary>
        private decimal decInterestPercent;
        private short sInterestDays;
        private bool blnIsActive;
        private bool blnIsCompound;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;

        /// <summary>
        /// Gets or sets DepositID.
        /// </summary>
        public int DepositID
        {
            get
            {
                return intDepositID;
            }

            set
            {
                intDepositID = value;
            }
        }

        /// <summary>
        /// Gets or sets DepositTypeID.
        /// </summary>
        public int DepositTypeID
        {
            get
            {
                return intDepositTypeID;
            }

            set
            {
                intDepositTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets ServiceID.
        /// </summary>
        public int ServiceID
        {
            get
            {
                return intServiceID;
            }

            set
            {
                intServiceID = value;
            }
        }

        /// <summary>
        /// Gets or sets DepositCode.
        /// </summary>
        public string DepositCode
        {
            get
            {
                return strDepositCode;
            }

            set
            {
                strDepositCode = value;
            }
        }

        /// <summary>
        /// Gets or sets GLCodeID.
        /// </summary>
        public int GLCodeID
        {
            get
            {
                return intGLCodeID;
            }

            set
            {
                intGLCodeID = value;
            }
        }

        /// <summary>
        /// Gets or sets InterestApplicationID.
        /// </summary>
        public int InterestApplicationID
        {
            get
            {
                return intInterestApplicationID;
            }

            set
            {
                intInterestApplicationID = value;
            }
        }

        /// <summary>
        /// Gets or sets FinalDepositTypeID.
        /// </summary>
        public int FinalDepositTypeID
        {
            get
            {
                return intFinalDepositTypeID;
            }

            set
            {
                intFinalDepositTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets DepositRefundTypeID.
        /// </summary>
        public int DepositRefundTypeID
        {
            get
            {
                return intDepositRefundTypeID;
            }

            set
            {
                intDepositRefundTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets Deposit.
        /// </summary>
        public string Deposit
        {
            get
            {
                return strDeposit;
            }

            set
            {
                strDeposit = value;
            }
        }

        /// <summary>
        /// Gets or sets DepositCost.
        /// </summary>
        public Decimal DepositCost
        {
            get
            {
                return decDepositCost;
            }

            set
            {
                decDepositCost = value;
            }
        }

        /// <summary>
        /// Gets or sets RefundDays.
        /// </summary>
        public short RefundDays
        {
            get
            {
                return sRefundDays;
            }

            set
            {
                // Stores the short exactly; any wrap from a wider type happens in the caller's
                // cast, not here.
                sRefundDays = value;
            }
        }

        /// <summary>
        /// Gets or sets RefundFixedCost.
        /// </summary>
        public Decimal RefundFixedCost
        {
            get
            {
                return decRefundFixedCost;
            }

            set
            {
                decRefundFixedCost = value;
            }
        }

        /// <summary>
        /// Gets or sets RefundPercent.
        /// </summary>
        public Decimal RefundPercent
        {
            get
            {
                return decRefundPercent;
            }

            set
            {
                decRefundPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets InterestPercent.
        /// </summary>
        public decimal InterestPercent
        {
            get
            {
                return decInterestPercent;
            }

            set
            {
                decInterestPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets InterestDays.
        /// </summary>
        public short InterestDays
        {
            get
            {
                return sInterestDays;
            }

            set
            {
                sInterestDays = value;
            }
        }

        /// <summary>
        /// Gets or sets IsActive.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return blnIsActive;
            }

            set
            {
                blnIsActive = value;
            }
        }

        /// <summary>
        /// Gets or sets IsCompound.
        /// </summary>
        public bool IsCompound
        {
            get
            {
                return blnIsCompound;
            }

            set
            {
                // Setting this flag does not change InterestPercent or InterestDays.
                blnIsCompound = value;
            }
        }

        /// <summary>
        /// Gets or sets DateAltered.
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }

            set
            {
                // Not updated when other deposit fields change; only this setter and Refresh write
                // it.
                dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets UserAltered.
        /// </summary>
        public int UserAltered
        {
            get
            {
                return intUserAltered;
            }

            set
            {
                intUserAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                intFormMode = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            // Resets all 20 fields in place, DepositID included; afterwards both short day counts
            // are 0 and both flags are false.
            intDepositID = 0;
            intDepositTypeID = 0;
            intServiceID = 0;
            strDepositCode = String.Empty;
            intGLCodeID = 0;
            intInterestApplicationID = 0;
            intFinalDepositTypeID = 0;
            intDepositRefundTypeID = 0;
            strDeposit = String.Empty;
            decDepositCost = 0.0m;
            // The literal 0 converts implicitly to short because it is a constant within range.
            sRefundDays = 0;
            decRefundFixedCost = 0.0m;
            decRefundPercent = 0.0m;
            decInterestPercent = 0.0m;
            sInterestDays = 0;
            blnIsActive = false;
            blnIsCompound = false;
            // Same DateTime.MinValue default that a new instance holds, so a reset deposit and a
            // new one carry equal DateAltered values.
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }

    /// <summary>
    /// Holds one exception rule tied to a deposit by DepositID value, with type and condition IDs,
    /// a condition text, two byte counters and an IsEdited flag. IsEdited is only a stored flag; no
    /// setter in this class turns it on when another property changes.
    /// </summary>
    [Serializable]
    public class DepositException
    {
        private int intRefundExceptionID;
        /// <summary>
        /// Matches NordabexDeposit.DepositID by value only; this class holds no reference to a
        /// deposit object.
        /// </summary>
        private int intDepositID;
        private int intExceptionTypeID;
        private int intExceptionConditionID;
        /// <summary>
        /// Months and ExceptionCount are bytes, so each ranges 0 to 255; an unchecked cast of 256
        /// from int stores 0.
        /// </summary>
        private byte bytMonths;
        private byte bytExceptionCount;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        /// <summary>
        /// The condition text and ExceptionConditionID are separate; setting the ID does not fill
        /// in the text.
        /// </summary>
        private string strExceptionCondition;
        /// <summary>
        /// Must be set explicitly; changing Months or any other property leaves it as it was.
        /// </summary>
        private bool blnIsEdited;

        /// <summary>
        /// Gets or sets RefundExceptionID.
        /// </summary>
        public int RefundExceptionID
        {
            get
            {
                return intRefundExceptionID;
            }

            set
            {
                intRefundExceptionID = value;
            }
        }

        /// <summary>
        /// Gets or sets DepositID.
        /// </summary>
        public int DepositID
        {
            get
            {
                return intDepositID;
            }

            set
            {
                intDepositID = value;
            }
        }

        /// <summary>
        /// Gets or sets ExceptionTypeID.
        /// </summary>
        public int ExceptionTypeID
        {
            get
            {
                return intExceptionTypeID;
            }

            set
            {
                intExceptionTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets ExceptionConditionID.
        /// </summary>
        public int ExceptionConditionID
        {
            get
            {
                return intExceptionConditionID;
            }

            set
            {
                intExceptionConditionID = value;
            }
        }

        /// <summary>
        /// Gets or sets Months.
        /// </summary>
        public byte Months
        {
            get
            {
                return bytMonths;
            }

            set
            {
                // Any byte is stored, 0 included; no link to ExceptionCount is checked.
                bytMonths = value;
            }
        }

        /// <summary>
        /// Gets or sets ExceptionCount.
        /// </summary>
        public byte ExceptionCount
        {
            get
            {
                return bytExceptionCount;
            }

            set
            {
                // Stored as given; nothing counts anything when this is read.
                bytExceptionCount = value;
            }
        }

        /// <summary>
        /// Gets or sets DateAltered.
        /// </summary>
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }

            set
            {
                dtDateAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets UserAltered.
        /// </summary>
        public int UserAltered
        {
            get
            {
                return intUserAltered;
            }

            set
            {
                intUserAltered = value;
            }
        }

        /// <summary>
        /// Gets or sets FormMode.
        /// </summary>
        public int FormMode
        {
            get
            {
                return intFormMode;
            }

            set
            {
                intFormMode = value;
            }
        }

        /// <summary>
        /// Gets or sets ExceptionCondition.
        /// </summary>
        public string ExceptionCondition
        {
            get
            {
                return strExceptionCondition;
            }

            set
            {
                strExceptionCondition = value;
            }
        }

        /// <summary>
        /// The getter returns the field and the setter stores the value with no side effect, the
        /// same as every other property here.
        /// </summary>
        public bool IsEdited
        {
            get
            {
                return blnIsEdited;
            }

            set
            {
                // Setting it to true does not change DateAltered or UserAltered; those must be
                // assigned separately.
                blnIsEdited = value;
            }
        }

        /// <summary>
        /// Sets all properties back to their defaults.
        /// </summary>
        public void Refresh()
        {
            // Clears all 11 fields, IsEdited included, so a refreshed exception reports IsEdited
            // false whatever it held before.
            intRefundExceptionID = 0;
            intDepositID = 0;
            intExceptionTypeID = 0;
            intExceptionConditionID = 0;
            bytMonths = 0;
            bytExceptionCount = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
            strExceptionCondition = String.Empty;
            // IsEdited is reset last; its position has no effect, since each assignment stands
            // alone.
            blnIsEdited = false;
        }
    }
}
