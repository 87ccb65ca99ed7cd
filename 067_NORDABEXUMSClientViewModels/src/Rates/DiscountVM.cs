/*
 * Holds a discount's settings as editable view-model state that notifies on change. Each value
 * lives in a private field of this class rather than being read through to a Discount instance.
 * Each setter raises a changing notification, writes the field and raises a changed notification,
 * in that order, and does so only when the new value differs from the stored one. Assigning an
 * equal value raises neither event. No setter checks ranges, signs or relations between values.
 */
using NORDABEX.UMS.Shared.Models.Discounts;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="DiscountVM" />.
    /// </summary>
    [Serializable]
    public class DiscountVM : StatefulViewModelBase<Discount, DiscountVM>
    {
        /// <summary>
        /// Defines the discountID.
        /// </summary>
        private int discountID;
        /// <summary>
        /// Until a setter assigns them, these fields hold their type defaults: 0 for the numbers,
        /// false for the flags, and null for the strings and for glCodeID.
        /// </summary>
        private string code;
        private string description;
        private bool isActive;
        private int companyID;
        /// <summary>
        /// This field is nullable, so "no GL code" is null rather than 0. The GLCodeID setter
        /// treats null and 0 as different values, so switching between them raises both
        /// notifications.
        /// </summary>
        private int? glCodeID;
        private int ccmid;
        private decimal fixedCost;
        private decimal varCost;
        private short expirationDays;
        private bool isDiscountDate;


        /// <summary>
        /// OnPropertyChanging runs before the field is written, so listeners still read the old
        /// value. OnPropertyChanged runs after, so they read the new one. Every setter in this
        /// class keeps that order.
        /// </summary>
        public int DiscountID
        {
            get
            {
                return discountID;
            }
            set
            {
                if (discountID != value)
                {
                    this.OnPropertyChanging(() => this.DiscountID);
                    discountID = value;
                    this.OnPropertyChanged(() => this.DiscountID);
                }
            }
        }
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                // String != compares contents ordinally. An equal string from another instance
                // therefore raises nothing, while "abc" against "ABC", or null against an empty
                // string, counts as a change.
                if (code != value)
                {
                    this.OnPropertyChanging(() => this.Code);
                    code = value;
                    this.OnPropertyChanged(() => this.Code);
                }
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description != value)
                {
                    this.OnPropertyChanging(() => this.Description);
                    description = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }
        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (isActive != value)
                {
                    this.OnPropertyChanging(() => this.IsActive);
                    isActive = value;
                    this.OnPropertyChanged(() => this.IsActive);
                }
            }
        }
        public int CompanyID
        {
            get
            {
                return companyID;
            }
            set
            {
                if (companyID != value)
                {
                    this.OnPropertyChanging(() => this.CompanyID);
                    companyID = value;
                    this.OnPropertyChanged(() => this.CompanyID);
                }
            }
        }
        /// <summary>
        /// This is the lifted nullable comparison: null against null is equal and raises nothing,
        /// while null against 5 is a change.
        /// </summary>
        public int? GLCodeID
        {
            get
            {
                return glCodeID;
            }
            set
            {
                if (glCodeID != value)
                {
                    this.OnPropertyChanging(() => this.GLCodeID);
                    glCodeID = value;
                    this.OnPropertyChanged(() => this.GLCodeID);
                }
            }
        }
        public int CCMID
        {
            get
            {
                return ccmid;
            }
            set
            {
                if (ccmid != value)
                {
                    this.OnPropertyChanging(() => this.CCMID);
                    ccmid = value;
                    this.OnPropertyChanged(() => this.CCMID);
                }
            }
        }
        /// <summary>
        /// Decimal equality ignores trailing zeros. With 1.5 stored, assigning 1.50 compares equal,
        /// so the field keeps 1.5 and no notification fires.
        /// </summary>
        public decimal FixedCost
        {
            get
            {
                return fixedCost;
            }
            set
            {
                if (fixedCost != value)
                {
                    this.OnPropertyChanging(() => this.FixedCost);
                    fixedCost = value;
                    this.OnPropertyChanged(() => this.FixedCost);
                }
            }
        }
        public decimal VarCost
        {
            get
            {
                return varCost;
            }
            set
            {
                if (varCost != value)
                {
                    this.OnPropertyChanging(() => this.VarCost);
                    varCost = value;
                    this.OnPropertyChanged(() => this.VarCost);
                }
            }
        }
        /// <summary>
        /// A short holds -32768 to 32767, and negative values are stored as given because the
        /// setter only tests for a change.
        /// </summary>
        public short ExpirationDays
        {
            get
            {
                return expirationDays;
            }
            set
            {
                if (expirationDays != value)
                {
                    this.OnPropertyChanging(() => this.ExpirationDays);
                    expirationDays = value;
                    this.OnPropertyChanged(() => this.ExpirationDays);
                }
            }
        }
        public bool IsDiscountDate
        {
            get
            {
                return isDiscountDate;
            }
            set
            {
                if (isDiscountDate != value)
                {
                    this.OnPropertyChanging(() => this.IsDiscountDate);
                    isDiscountDate = value;
                    this.OnPropertyChanged(() => this.IsDiscountDate);
                }
            }
        }
    }
}
