using NORDABEX.UMS.Shared.Models.Common.CodeFilters;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a <see cref="CodeFilterEntry"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class CodeFilterEntryViewModel : ViewModelBase<CodeFilterEntry>
    {
        #region Constructors
        public CodeFilterEntryViewModel(CodeFilterEntry CodeFilterEntry) : base(CodeFilterEntry) {}
        #endregion

        #region Public Properties
        /// <summary>
        /// Filter type of the entry, taken directly from the model.
        /// </summary>
        public CodeFilterType MainID
        {
            get { return Model.MainID; }
        }

        public int ID
        {
            get { return Model.ID; }
        }

        public string Value
        {
            get { return Model.Value; }
            set
            {
                // Value is the only member that can be edited; MainID and ID are read-only.
                if (Model.Value != value)
                {
                    Model.Value = value;
                    OnPropertyChanged(() => Value);
                }
            }
        }
        #endregion

        #region Public Methods

        public override string ToString()
        {
            // Returns Value as it stands, so a null value gives a null string here.
            return Value;
        }
        #endregion
    }
}
