/*
 * Wraps one MassIrrigationFactorUpdateRateDetail model for editing. It keeps twelve monthly
 * factors, an apartment factor, a tier number and a selection flag in its own fields rather than
 * in the model. Every setter compares the new value with the stored one and raises change
 * notification only when they differ, so assigning the same value again stays silent. Range and
 * is-true attributes on the properties carry the bounds and message arguments used for validation.
 * TierNotEmpty is derived from TierNo, whose setter announces both, and DisplayName alone reads
 * through to the wrapped model.
 */
using System.Runtime.CompilerServices;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;

using NORDABEX.UMS.Common.MassIrrigationFactorUpdateModuleCommon.Models;

using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.ViewModels
{
    public class MassIrrigationFactorUpdateRateDetailViewModel : ViewModelBase<MassIrrigationFactorUpdateRateDetail>, ISelectable, IDisplayName
    {
        private decimal _ApartmentFactor;

        /// <summary>
        /// The twelve monthly backing fields start at 0, because the constructor assigns none of
        /// them.
        /// </summary>
        private decimal _JanuaryFactor;

        private decimal _FebruaryFactor;

        private decimal _MarchFactor;

        private decimal _AprilFactor;

        private decimal _MayFactor;

        private decimal _JuneFactor;

        private decimal _JulyFactor;

        private decimal _AugustFactor;

        private decimal _SeptemberFactor;

        private decimal _OctoberFactor;

        private decimal _NovemberFactor;

        private decimal _DecemberFactor;

        /// <summary>
        /// Starts null, so TierNotEmpty reads false until a tier is set.
        /// </summary>
        private string _TierNo;

        private bool _IsSelected;

        /// <summary>
        /// The bounds 0.00001 and 9999999999.99999 are repeated as text in the message arguments,
        /// so changing one means changing the other. The same pair is used on every monthly factor
        /// below.
        /// </summary>
        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "January Factor", "0.00001 and 9999999999.99999" })]
        public decimal JanuaryFactor
        {
            get
            {
                return this._JanuaryFactor;
            }
            set
            {
                // Decimal equality compares value, not scale. With 1.0 stored, assigning 1.00
                // counts as equal, so no notification fires and the field keeps 1.0.
                if (this._JanuaryFactor != value)
                {
                    this._JanuaryFactor = value;
                    OnPropertyChanged(() => this.JanuaryFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "February Factor", "0.00001 and 9999999999.99999" })]
        public decimal FebruaryFactor
        {
            get
            {
                return this._FebruaryFactor;
            }
            set
            {
                if (this._FebruaryFactor != value)
                {
                    this._FebruaryFactor = value;
                    OnPropertyChanged(() => this.FebruaryFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "March Factor", "0.00001 and 9999999999.99999" })]
        public decimal MarchFactor
        {
            get
            {
                return this._MarchFactor;
            }
            set
            {
                if (this._MarchFactor != value)
                {
                    this._MarchFactor = value;
                    OnPropertyChanged(() => this.MarchFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "April Factor", "0.00001 and 9999999999.99999" })]
        public decimal AprilFactor
        {
            get
            {
                return this._AprilFactor;
            }
            set
            {
                if (this._AprilFactor != value)
                {
                    this._AprilFactor = value;
                    OnPropertyChanged(() => this.AprilFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "May Factor", "0.00001 and 9999999999.99999" })]
        public decimal MayFactor
        {
            get
            {
                return this._MayFactor;
            }
            set
            {
                if (this._MayFactor != value)
                {
                    this._MayFactor = value;
                    OnPropertyChanged(() => this.MayFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "June Factor", "0.00001 and 9999999999.99999" })]
        public decimal JuneFactor
        {
            get
            {
                return this._JuneFactor;
            }
            set
            {
                if (this._JuneFactor != value)
                {
                    this._JuneFactor = value;
                    OnPropertyChanged(() => this.JuneFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "July Factor", "0.00001 and 9999999999.99999" })]
        public decimal JulyFactor
        {
            get
            {
                return this._JulyFactor;
            }
            set
            {
                if (this._JulyFactor != value)
                {
                    this._JulyFactor = value;
                    OnPropertyChanged(() => this.JulyFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "August Factor", "0.00001 and 9999999999.99999" })]
        public decimal AugustFactor
        {
            get
            {
                return this._AugustFactor;
            }
            set
            {
                if (this._AugustFactor != value)
                {
                    this._AugustFactor = value;
                    OnPropertyChanged(() => this.AugustFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "September Factor", "0.00001 and 9999999999.99999" })]
        public decimal SeptemberFactor
        {
            get
            {
                return this._SeptemberFactor;
            }
            set
            {
                if (this._SeptemberFactor != value)
                {
                    this._SeptemberFactor = value;
                    OnPropertyChanged(() => this.SeptemberFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "October Factor", "0.00001 and 9999999999.99999" })]
        public decimal OctoberFactor
        {
            get
            {
                return this._OctoberFactor;
            }
            set
            {
                if (this._OctoberFactor != value)
                {
                    this._OctoberFactor = value;
                    OnPropertyChanged(() => this.OctoberFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "November Factor", "0.00001 and 9999999999.99999" })]
        public decimal NovemberFactor
        {
            get
            {
                return this._NovemberFactor;
            }
            set
            {
                if (this._NovemberFactor != value)
                {
                    this._NovemberFactor = value;
                    OnPropertyChanged(() => this.NovemberFactor);
                }
            }
        }

        [NordabexRangeAttribute(0.00001, 9999999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "December Factor", "0.00001 and 9999999999.99999" })]
        public decimal DecemberFactor
        {
            get
            {
                return this._DecemberFactor;
            }
            set
            {
                if (this._DecemberFactor != value)
                {
                    this._DecemberFactor = value;
                    OnPropertyChanged(() => this.DecemberFactor);
                }
            }
        }

        /// <summary>
        /// The bounds 1 and 255 are paired with the string-length message name, and the text "1 and
        /// 255" repeats them for the message.
        /// </summary>
        [NordabexRangeAttribute(1, 255, ClientExceptionName.NORDABEX_UMS_VM_String_Length_Out_of_Range, new string[] { "Tier No", "1 and 255" })]
        [NordabexIsTrueProperty("TierNotEmpty", ClientExceptionName.NORDABEX_UMS_VM_Tier_Number_Required, new string[] { "Tier Number" })]
        public string TierNo
        {
            get
            {
                return this._TierNo;
            }
            set
            {
                if (this._TierNo != value)
                {
                    this._TierNo = value;
                    OnPropertyChanged(() => this.TierNo);
                    // TierNotEmpty has no setter of its own, so this is the only notification it
                    // ever gets. Without it, anything bound to TierNotEmpty would keep showing the
                    // old value.
                    OnPropertyChanged(() => this.TierNotEmpty);
                }
            }
        }

        public bool TierNotEmpty
        {
            get
            {
                // Only null and "" count as empty. A tier of " " makes this true.
                return (!string.IsNullOrEmpty(this.TierNo));
            }
        }

        public bool IsSelected
        {
            get { return this._IsSelected; }
            set
            {
                // Returns early on an unchanged value. Setting true twice raises one notification,
                // not two.
                if (this._IsSelected == value)
                {
                    return;
                }
                this._IsSelected = value;
                this.OnPropertyChanged(() => IsSelected);
            }
        }

        public string DisplayName
        {
            get
            {
                // Reads through to the wrapped model each time. This class raises no notification
                // for it, so a later change to the model's DisplayName is not announced here.
                return this.Model.DisplayName;
            }
        }

        /// <summary>
        /// The upper bound 999999.99999 is narrower than the monthly factors' 9999999999.99999, and
        /// the message text repeats it.
        /// </summary>
        [NordabexRangeAttribute(0.00001, 999999.99999, ClientExceptionName.NORDABEX_UMS_VM_Numeric_Between_Out_of_Range, new string[] { "Apartment Factor", "0.00001 and 999999.99999" })]
        public decimal ApartmentFactor
        {
            get
            {
                return this._ApartmentFactor;
            }
            set
            {
                if (this._ApartmentFactor != value)
                {
                    this._ApartmentFactor = value;
                    OnPropertyChanged(() => this.ApartmentFactor);
                }
            }
        }

        /// <summary>
        /// Only hands the model to the base class and copies nothing from it. All factors read 0,
        /// TierNo null and IsSelected false until they are set.
        /// </summary>
        public MassIrrigationFactorUpdateRateDetailViewModel(MassIrrigationFactorUpdateRateDetail massIrrigationFactorUpdateRateDetail) : base(massIrrigationFactorUpdateRateDetail)
        {
        }
    }
}
