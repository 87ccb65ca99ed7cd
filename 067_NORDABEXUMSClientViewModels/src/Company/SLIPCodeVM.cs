/*
 * Holds the editable settings of one SLIP code as bindable properties, built on
 * StatefulViewModelBase and typed with the shared SLIPCode model and this class. Every property
 * pairs a private field with a setter that follows one pattern. When the new value equals the old
 * one it does nothing. Otherwise it raises OnPropertyChanging, stores the value, then raises
 * OnPropertyChanged. No setter reads or writes any field but its own, so changing one setting
 * never alters another. The GL code, SLIP type, SLIP scope, budget bill option and delinquency
 * period are held as view model instances rather than as ids.
 */
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    /// <summary>
    /// The first type argument ties this view model to the shared SLIPCode model. The second names
    /// this class itself, so the base class can refer to the concrete view model type.
    /// </summary>
    public class SLIPCodeVM : StatefulViewModelBase<SLIPCode, SLIPCodeVM>
    {
        private int slipCodeID;
        private string code;
        private string description;
        private bool isActive;
        private int companyID;
        /// <summary>
        /// Starts as null, since nothing here assigns a default. The same holds for the other view
        /// model references below.
        /// </summary>
        private GLCodeVM glCode;
        private SLIPTypeVM slipType;
        private SLIPScopeVM slipScope;
        private decimal minCalcCost;
        private decimal minCalcPercent;
        /// <summary>
        /// Nullable, so "no amount" stays distinct from an amount of zero.
        /// </summary>
        private decimal? printNoticeCost;
        private bool includeLate;
        private bool includeMisc;
        private bool includeTax;
        private bool includeFinalBill;
        private bool includeInactiveAccount;
        private bool includeNSF;
        private BudgetBillOptionVM budgetBillOption;
        private int finalBillDelinCount;
        private int finalWaiveCount;
        /// <summary>
        /// As a byte, this can only hold 0 through 255, and nothing here narrows it further.
        /// </summary>
        private byte waiveMonth;
        private bool includeWorkOrder;
        private bool includeShutOff;
        private bool includeLien;
        private bool includeReinstateDebt;
        private bool includeArrangements;
        private bool includeBankrupts;
        private bool isAdditionalDelq;
        /// <summary>
        /// Stored as short, so the value ranges from -32768 to 32767. The min and max fields are
        /// set independently of each other.
        /// </summary>
        private short minDays;
        private short maxDays;
        private BillPeriodVM delqPeriod;
        private bool isProrate;
        private bool useAdvDelq;
        /// <summary>
        /// Backs the IncludeDeferredCharges property, even though the field's name differs from the
        /// property's.
        /// </summary>
        private bool includeDeferredChanges;
        /// <summary>
        /// A byte, so the count is limited to 0 through 255.
        /// </summary>
        private byte minNoPastDueBills;

        public int SLIPCodeID
        {
            get
            {
                return slipCodeID;
            }
            set
            {
                // The guard skips both notifications when the value is unchanged. Assigning the
                // same id again therefore raises no events.
                if (this.slipCodeID != value)
                {
                    // The property is passed as a lambda rather than a string, so a
                    // compiler-driven rename keeps the notification in step. It is raised before
                    // the write, so handlers reading SLIPCodeID still see the old value.
                    this.OnPropertyChanging(() => this.SLIPCodeID);

                    this.slipCodeID = value;

                    // Raised only after the store, so handlers see the new value. If the two
                    // notifications swapped places, Changing listeners would already see the new
                    // value.
                    this.OnPropertyChanged(() => this.SLIPCodeID);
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
                // String != compares contents ordinally and case-sensitively. Changing "abc" to
                // "ABC" raises both events, while assigning a separate string with identical
                // contents raises none.
                if (this.code != value)
                {
                    this.OnPropertyChanging(() => this.Code);

                    this.code = value;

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
                if (this.description != value)
                {
                    this.OnPropertyChanging(() => this.Description);

                    this.description = value;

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
                if (this.isActive != value)
                {
                    this.OnPropertyChanging(() => this.IsActive);

                    this.isActive = value;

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
                if (this.companyID != value)
                {
                    this.OnPropertyChanging(() => this.CompanyID);

                    this.companyID = value;

                    this.OnPropertyChanged(() => this.CompanyID);
                }
            }
        }

        public GLCodeVM GLCode
        {
            get
            {
                return glCode;
            }
            set
            {
                // Unless GLCodeVM overloads !=, this compares references. A different instance
                // raises both events even when its contents match. Edits made inside the current
                // instance never pass through this setter, so they raise nothing on this object.
                if (this.glCode != value)
                {
                    this.OnPropertyChanging(() => this.GLCode);

                    this.glCode = value;

                    this.OnPropertyChanged(() => this.GLCode);
                }
            }
        }

        public SLIPTypeVM SLIPType
        {
            get
            {
                return slipType;
            }
            set
            {
                // The SLIPTypeVM reference is compared the same way as GLCode, so swapping in a
                // new instance with the same id still counts as a change.
                if (this.slipType != value)
                {
                    this.OnPropertyChanging(() => this.SLIPType);

                    this.slipType = value;

                    this.OnPropertyChanged(() => this.SLIPType);
                }
            }
        }

        public SLIPScopeVM SLIPScope
        {
            get
            {
                return slipScope;
            }
            set
            {
                if (this.slipScope != value)
                {
                    this.OnPropertyChanging(() => this.SLIPScope);

                    this.slipScope = value;

                    this.OnPropertyChanged(() => this.SLIPScope);
                }
            }
        }

        public decimal MinCalcCost
        {
            get
            {
                return minCalcCost;
            }
            set
            {
                // Decimal equality ignores trailing zeros. With 1.5 stored, assigning 1.50 raises
                // nothing and the field keeps 1.5 with its original scale.
                if (this.minCalcCost != value)
                {
                    this.OnPropertyChanging(() => this.MinCalcCost);

                    this.minCalcCost = value;

                    this.OnPropertyChanged(() => this.MinCalcCost);
                }
            }
        }

        public decimal MinCalcPercent
        {
            get
            {
                return minCalcPercent;
            }
            set
            {
                // Uses the same numeric comparison as MinCalcCost. Nothing here limits the value
                // to a percent range, so 150 or -5 is stored as given.
                if (this.minCalcPercent != value)
                {
                    this.OnPropertyChanging(() => this.MinCalcPercent);

                    this.minCalcPercent = value;

                    this.OnPropertyChanged(() => this.MinCalcPercent);
                }
            }
        }

        public decimal? PrintNoticeCost
        {
            get
            {
                return printNoticeCost;
            }
            set
            {
                // This is a lifted comparison on decimal?. Going from null to 0 raises both events
                // because null != 0 is true, while null to null raises none.
                if (this.printNoticeCost != value)
                {
                    this.OnPropertyChanging(() => this.PrintNoticeCost);

                    this.printNoticeCost = value;

                    this.OnPropertyChanged(() => this.PrintNoticeCost);
                }
            }
        }

        public bool IncludeLate
        {
            get
            {
                return includeLate;
            }
            set
            {
                // A bool flag raises its events once per real change. Setting true twice in a row
                // raises them only the first time.
                if (this.includeLate != value)
                {
                    this.OnPropertyChanging(() => this.IncludeLate);

                    this.includeLate = value;

                    this.OnPropertyChanged(() => this.IncludeLate);
                }
            }
        }

        /// <summary>
        /// The Include flags below all share this shape and are independent of one another. Setting
        /// one never sets or clears another.
        /// </summary>
        public bool IncludeMisc
        {
            get
            {
                return includeMisc;
            }
            set
            {
                if (this.includeMisc != value)
                {
                    this.OnPropertyChanging(() => this.IncludeMisc);

                    this.includeMisc = value;

                    this.OnPropertyChanged(() => this.IncludeMisc);
                }
            }
        }

        public bool IncludeTax
        {
            get
            {
                return includeTax;
            }
            set
            {
                if (this.includeTax != value)
                {
                    this.OnPropertyChanging(() => this.IncludeTax);

                    this.includeTax = value;

                    this.OnPropertyChanged(() => this.IncludeTax);
                }
            }
        }

        public bool IncludeFinalBill
        {
            get
            {
                return includeFinalBill;
            }
            set
            {
                if (this.includeFinalBill != value)
                {
                    this.OnPropertyChanging(() => this.IncludeFinalBill);

                    this.includeFinalBill = value;

                    this.OnPropertyChanged(() => this.IncludeFinalBill);
                }
            }
        }

        public bool IncludeInactiveAccount
        {
            get
            {
                return includeInactiveAccount;
            }
            set
            {
                if (this.includeInactiveAccount != value)
                {
                    this.OnPropertyChanging(() => this.IncludeInactiveAccount);

                    this.includeInactiveAccount = value;

                    this.OnPropertyChanged(() => this.IncludeInactiveAccount);
                }
            }
        }

        public bool IncludeNSF
        {
            get
            {
                return includeNSF;
            }
            set
            {
                // Like the other flags, this flag is compared and stored on its own. A handler
                // reacting to it must read any related flags itself.
                if (this.includeNSF != value)
                {
                    this.OnPropertyChanging(() => this.IncludeNSF);

                    this.includeNSF = value;

                    this.OnPropertyChanged(() => this.IncludeNSF);
                }
            }
        }

        public BudgetBillOptionVM BudgetBillOption
        {
            get
            {
                return budgetBillOption;
            }
            set
            {
                // Compared like GLCode, so clearing the option to null from a set value raises
                // both events. Assigning null when the field is already null raises nothing.
                if (this.budgetBillOption != value)
                {
                    this.OnPropertyChanging(() => this.BudgetBillOption);

                    this.budgetBillOption = value;

                    this.OnPropertyChanged(() => this.BudgetBillOption);
                }
            }
        }

        public int FinalBillDelinCount
        {
            get
            {
                return finalBillDelinCount;
            }
            set
            {
                // No range check is made, so a negative count is stored as given.
                if (this.finalBillDelinCount != value)
                {
                    this.OnPropertyChanging(() => this.FinalBillDelinCount);

                    this.finalBillDelinCount = value;

                    this.OnPropertyChanged(() => this.FinalBillDelinCount);
                }
            }
        }

        public int FinalWaiveCount
        {
            get
            {
                return finalWaiveCount;
            }
            set
            {
                // Same pattern as FinalBillDelinCount, with no tie between the two counts.
                if (this.finalWaiveCount != value)
                {
                    this.OnPropertyChanging(() => this.FinalWaiveCount);

                    this.finalWaiveCount = value;

                    this.OnPropertyChanged(() => this.FinalWaiveCount);
                }
            }
        }

        public byte WaiveMonth
        {
            get
            {
                return waiveMonth;
            }
            set
            {
                // Compared as bytes. A caller that turns an int of 256 into a byte with an
                // unchecked cast arrives here with 0, which then compares equal to a stored 0 and
                // raises nothing.
                if (this.waiveMonth != value)
                {
                    this.OnPropertyChanging(() => this.WaiveMonth);

                    this.waiveMonth = value;

                    this.OnPropertyChanged(() => this.WaiveMonth);
                }
            }
        }

        public bool IncludeWorkOrder
        {
            get
            {
                return includeWorkOrder;
            }
            set
            {
                if (this.includeWorkOrder != value)
                {
                    this.OnPropertyChanging(() => this.IncludeWorkOrder);

                    this.includeWorkOrder = value;

                    this.OnPropertyChanged(() => this.IncludeWorkOrder);
                }
            }
        }

        public bool IncludeShutOff
        {
            get
            {
                return includeShutOff;
            }
            set
            {
                if (this.includeShutOff != value)
                {
                    this.OnPropertyChanging(() => this.IncludeShutOff);

                    this.includeShutOff = value;

                    this.OnPropertyChanged(() => this.IncludeShutOff);
                }
            }
        }

        public bool IncludeLien
        {
            get
            {
                return includeLien;
            }
            set
            {
                if (this.includeLien != value)
                {
                    this.OnPropertyChanging(() => this.IncludeLien);

                    this.includeLien = value;

                    this.OnPropertyChanged(() => this.IncludeLien);
                }
            }
        }

        public bool IncludeReinstateDebt
        {
            get
            {
                return includeReinstateDebt;
            }
            set
            {
                if (this.includeReinstateDebt != value)
                {
                    this.OnPropertyChanging(() => this.IncludeReinstateDebt);

                    this.includeReinstateDebt = value;

                    this.OnPropertyChanged(() => this.IncludeReinstateDebt);
                }
            }
        }

        public bool IncludeArrangements
        {
            get
            {
                return includeArrangements;
            }
            set
            {
                if (this.includeArrangements != value)
                {
                    this.OnPropertyChanging(() => this.IncludeArrangements);

                    this.includeArrangements = value;

                    this.OnPropertyChanged(() => this.IncludeArrangements);
                }
            }
        }

        public bool IncludeBankrupts
        {
            get
            {
                return includeBankrupts;
            }
            set
            {
                // The reinstate, arrangements and bankrupts flags are plain bools with no
                // cross-checks between them or against the other Include flags.
                if (this.includeBankrupts != value)
                {
                    this.OnPropertyChanging(() => this.IncludeBankrupts);

                    this.includeBankrupts = value;

                    this.OnPropertyChanged(() => this.IncludeBankrupts);
                }
            }
        }

        public bool IsAdditionalDelq
        {
            get
            {
                return isAdditionalDelq;
            }
            set
            {
                // Nothing here links this flag to UseAdvDelq or to the day range. Each is stored
                // on its own.
                if (this.isAdditionalDelq != value)
                {
                    this.OnPropertyChanging(() => this.IsAdditionalDelq);

                    this.isAdditionalDelq = value;

                    this.OnPropertyChanged(() => this.IsAdditionalDelq);
                }
            }
        }

        public short MinDays
        {
            get
            {
                return minDays;
            }
            set
            {
                // Only this property's own old value is compared. MaxDays is not consulted, so a
                // MinDays of 90 is accepted alongside a MaxDays of 30.
                if (this.minDays != value)
                {
                    this.OnPropertyChanging(() => this.MinDays);

                    this.minDays = value;

                    this.OnPropertyChanged(() => this.MinDays);
                }
            }
        }

        public short MaxDays
        {
            get
            {
                return maxDays;
            }
            set
            {
                // Likewise, MinDays is not consulted here, and a negative value such as -1 is
                // stored as given.
                if (this.maxDays != value)
                {
                    this.OnPropertyChanging(() => this.MaxDays);

                    this.maxDays = value;

                    this.OnPropertyChanged(() => this.MaxDays);
                }
            }
        }
        public BillPeriodVM DelqPeriod
        {
            get
            {
                return delqPeriod;
            }
            set
            {
                // Compared like the other view model references. Assigning a different
                // BillPeriodVM instance raises both events even if it describes the same period.
                if (this.delqPeriod != value)
                {
                    this.OnPropertyChanging(() => this.DelqPeriod);

                    this.delqPeriod = value;

                    this.OnPropertyChanged(() => this.DelqPeriod);
                }
            }
        }

        public bool IsProrate
        {
            get
            {
                return isProrate;
            }
            set
            {
                // A plain flag, independent of the day range and the delinquency period.
                if (this.isProrate != value)
                {
                    this.OnPropertyChanging(() => this.IsProrate);

                    this.isProrate = value;

                    this.OnPropertyChanged(() => this.IsProrate);
                }
            }
        }

        public bool UseAdvDelq
        {
            get
            {
                return useAdvDelq;
            }
            set
            {
                if (this.useAdvDelq != value)
                {
                    this.OnPropertyChanging(() => this.UseAdvDelq);

                    this.useAdvDelq = value;

                    this.OnPropertyChanged(() => this.UseAdvDelq);
                }
            }
        }

        public bool IncludeDeferredCharges
        {
            get
            {
                return includeDeferredChanges;
            }
            set
            {
                // Compares and writes includeDeferredChanges, the field behind this property,
                // while both notifications name IncludeDeferredCharges.
                if (this.includeDeferredChanges != value)
                {
                    this.OnPropertyChanging(() => this.IncludeDeferredCharges);

                    this.includeDeferredChanges = value;

                    this.OnPropertyChanged(() => this.IncludeDeferredCharges);
                }
            }
        }

        public byte MinNoPastDueBills
        {
            get
            {
                return minNoPastDueBills;
            }
            set
            {
                // A byte value, so 0 through 255. When 0 is stored, assigning 0 again raises
                // nothing.
                if (this.minNoPastDueBills != value)
                {
                    this.OnPropertyChanging(() => this.MinNoPastDueBills);

                    this.minNoPastDueBills = value;

                    this.OnPropertyChanged(() => this.MinNoPastDueBills);
                }
            }
        }
    }
}
