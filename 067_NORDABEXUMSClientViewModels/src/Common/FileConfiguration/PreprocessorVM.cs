/*
 * View model for a preprocessor entry, holding its ID and description with change notification.
 * Identity follows the ID: a nonzero ID drives Equals and GetHashCode, while ID 0 falls back to
 * the base implementations.
 */
using NORDABEX.UMS.Shared.Models.FileConfiguration;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    /// <summary>
    /// View Model for the Preprocessor model
    /// </summary>
    public class PreprocessorVM : StatefulViewModelBase<Preprocessor, PreprocessorVM>
    {
        #region Member declarations
        private int preproccesorID;
        private string description; 
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Preprocessor ID
        /// </summary>
        public int PreprocessorID
        {
            get { return preproccesorID; }
            set
            {
                // Unlike most setters in these view models, this one raises Changing and Changed
                // even when the value is unchanged.
                this.OnPropertyChanging(() => PreprocessorID);
                this.preproccesorID = value;
                this.OnPropertyChanged(() => PreprocessorID);
            }
        }  

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                this.OnPropertyChanging(() => Description);
                this.description = value;
                this.OnPropertyChanged(() => Description);
            }
        }
        #endregion

        public override string ToString()
        {
            // A missing description shows as an empty string rather than null.
            return Description ?? string.Empty;
        }

        public override bool Equals(object obj)
        {
            var that = obj as PreprocessorVM;

            // ID-based comparison applies only when this instance has a nonzero ID and obj is a
            // PreprocessorVM; otherwise the base comparison decides.
            if (that != null && PreprocessorID != 0)
            {
                return that.PreprocessorID == PreprocessorID && PreprocessorID != 0;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashing by the nonzero ID gives preprocessors that Equals treats as equal the same
            // hash code.
            if (PreprocessorID != 0)
            {
                return PreprocessorID.GetHashCode();
            }

            return base.GetHashCode();
        }
    }
}
