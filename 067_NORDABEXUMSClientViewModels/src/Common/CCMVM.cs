/*
 * Wraps a CCM model as a bindable view model with four serialisable properties: an integer ID and
 * three strings. Every setter follows the same pattern: it returns early when the new value equals
 * the stored one, otherwise raises the changing notification, stores the value, then raises the
 * changed notification. The data annotations carry the display names and length limits that
 * annotation-based validation reads.
 */
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    public class CCMVM : StatefulViewModelBase<CCM, CCMVM>
    {
        private int ccmid;
        private string description;
        private string baseCCM;
        private string surchargeCCM;

        /// <summary>
        /// Gets or sets CCMID
        /// </summary>
        [DataMember]
        [Display(Name = "CCM", Description = "CCM Code")]
        public int CCMID
        {
            get
            {
                return ccmid;
            }
            set
            {
                // Equal values return before any notification, so reassigning the current ID, e.g.
                // 5 over 5, raises neither event.
                if (ccmid == value)
                {
                    return;
                }

                // The changing notification fires while the field still holds the old value, so
                // handlers reading CCMID at that moment see the previous number.
                OnPropertyChanging(() => CCMID);
                this.ccmid = value;
                this.OnPropertyChanged(() => CCMID);
            }
        }

        /// <summary>
        /// Gets or sets Description
        /// </summary>
        [DataMember]
        [Display(Name = "Description", Description = "CCM Description")]
        [StringLength(256, ErrorMessage = "{0} cannot be greater than 256 characters", MinimumLength = 1)]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // String == compares contents, so assigning an equal but separate string instance
                // counts as no change.
                if (description == value)
                {
                    return;
                }

                OnPropertyChanging(() => Description);
                this.description = value;
                this.OnPropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Gets or sets BaseCCM
        /// </summary>
        [DataMember]
        [Display(Name = "BaseCCM", Description = "BaseCCM")]
        [StringLength(256, ErrorMessage = "{0} cannot be greater than 256 characters", MinimumLength = 1)]
        public string BaseCCM
        {
            get
            {
                return baseCCM;
            }                
            set
            {
                if (baseCCM == value)
                {
                    return;
                }

                OnPropertyChanging(() => BaseCCM);
                this.baseCCM = value;
                this.OnPropertyChanged(() => BaseCCM);
            }
        }

        /// <summary>
        /// Gets or sets SurchargeCCM
        /// </summary>
        [DataMember]
        [Display(Name = "Surcharge", Description = "Surcharge")]
        [StringLength(256, ErrorMessage = "{0} cannot be greater than 256 characters")]
        public string SurchargeCCM
        {
            // Unlike Description and BaseCCM, this property sets no MinimumLength, so an empty
            // string passes the length check; all three accept null, which StringLength does not
            // flag.
            get
            {
                return surchargeCCM;
            }
            set
            {
                if (surchargeCCM == value)
                {
                    return;
                }

                OnPropertyChanging(() => SurchargeCCM);
                this.surchargeCCM = value;
                this.OnPropertyChanged(() => SurchargeCCM);
            }
        }

    }

}
