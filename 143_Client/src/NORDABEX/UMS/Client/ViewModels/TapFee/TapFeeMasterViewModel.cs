/*
 * Wraps a TapFeeMaster model for the tap fee worksheet. ServiceAddress, MeterNumber, MeterSize and
 * CountyCode pass the model's values through with no setter, so they never raise change
 * notifications. The owner/builder properties are editable: they write to the model and notify
 * only when the text actually changes. String-length attributes declare their limits of 100 or 10
 * characters. Unlike the detail view model, the only constructor requires an existing model. IsNew
 * is a flag that the model does not store.
 */
using System;
using NORDABEX.UMS.Common.TapFeeModule.Models;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.TapFee
{
    public class TapFeeMasterViewModel : NORDABEX.UMS.Client.ViewModels.ViewModelBase<
        NORDABEX.UMS.Common.TapFeeModule.Models.TapFeeMaster>
    {
        #region PROPERTIES
        /// <summary>
        /// Flag that determines whether this is an add or an update operation
        /// </summary>
        public Boolean IsNew { get; set; }

        #region New TAP Fee Worksheet
        /// <summary>
        /// Service Address
        /// </summary>
        public string ServiceAddress { get { return this.Model.ServiceAddr; } }

        /// <summary>
        /// Meter Number
        /// </summary>
        public string MeterNumber { get { return this.Model.MeterNo; } }

        /// <summary>
        /// Meter Size
        /// </summary>
        public string MeterSize { get { return this.Model.MeterSize; } }

        /// <summary>
        /// County Code
        /// </summary>
        public string CountyCode { get { return this.Model.CountyCode; } }

        #endregion

        #region Owner/Builder Details
        /// <summary>
        /// Owner/Builder
        /// </summary>
        [NordabexStringLength(100, ClientExceptionName.NumValueCannotExceedNumChars, "Owner/Builder", "100")]
        public string OwnerBuilder
        {
            // Maps to the model's OwnerBuild property.
            get { return this.Model.OwnerBuild; }
            set
            {
                // String inequality compares the text, so assigning equal text from another string
                // instance raises nothing, while changing null to "" counts as a change and
                // notifies.
                if (this.Model.OwnerBuild != value)
                {
                    this.Model.OwnerBuild = value;
                    OnPropertyChanged(() => this.OwnerBuilder);
                }
            }
        }

        /// <summary>
        /// Filing
        /// </summary>
        [NordabexStringLength(10, ClientExceptionName.NumValueCannotExceedNumChars, "Filing", "10")]
        public string Filing
        {
            // The declared limit is 10 characters, so text such as "ABCDEFGHIJK" (11 characters)
            // exceeds it.
            get { return this.Model.Filing; }
            set
            {
                if (this.Model.Filing != value)
                {
                    this.Model.Filing = value;
                    OnPropertyChanged(() => this.Filing);
                }
            }
        }

        /// <summary>
        /// Block
        /// </summary>
        [NordabexStringLength(10, ClientExceptionName.NumValueCannotExceedNumChars, "Block", "10")]
        public string Block
        {
            // Shares the 10-character limit with Filing; Owner/Builder, Lot and Reference allow
            // 100 characters.
            get { return this.Model.Block; }
            set
            {
                if (this.Model.Block != value)
                {
                    this.Model.Block = value;
                    OnPropertyChanged(() => this.Block);
                }
            }
        }

        /// <summary>
        /// Lot
        /// </summary>
        [NordabexStringLength(100, ClientExceptionName.NumValueCannotExceedNumChars, "Lot", "100")]
        public string Lot
        {
            // The setter writes straight to the model; the length limit is only declared by the
            // attribute, not checked here.
            get { return this.Model.Lot; }
            set
            {
                if (this.Model.Lot != value)
                {
                    this.Model.Lot = value;
                    OnPropertyChanged(() => this.Lot);
                }
            }
        }

        /// <summary>
        /// Reference
        /// </summary>
        [NordabexStringLength(100, ClientExceptionName.NumValueCannotExceedNumChars, "Reference", "100")]
        public string Reference
        {
            // This property follows the same compare-then-notify pattern as the other editable
            // properties.
            get { return this.Model.Reference; }
            set
            {
                if (this.Model.Reference != value)
                {
                    this.Model.Reference = value;
                    OnPropertyChanged(() => this.Reference);
                }
            }
        }
        #endregion
        #endregion

        #region CTORS
        /// <summary>
        /// There is no parameterless overload, so callers must supply the TapFeeMaster whose values
        /// this view model exposes and edits.
        /// </summary>
        public TapFeeMasterViewModel(NORDABEX.UMS.Common.TapFeeModule.Models.TapFeeMaster Model)
            : base(Model) { }
        #endregion

    }
}
