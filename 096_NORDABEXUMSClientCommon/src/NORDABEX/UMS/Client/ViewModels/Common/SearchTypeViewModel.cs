using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Search;
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// View model for a search type entry
    /// </summary>
    public class SearchTypeViewModel : NORDABEXConstantEntryViewModel 
    {
        public SearchType SearchType { get; private set; }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchTypeViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public SearchTypeViewModel(NORDABEXConstantEntry model)
            : base(model)
        {
            int searchTypeVal;
            // A value that is not an integer, such as a null or empty CONST_VAL, becomes zero; an
            // integer with no matching SearchType member is still cast without a check.
            if (!int.TryParse(CONST_VAL, out searchTypeVal))
            {
                searchTypeVal = 0;
            }
            SearchType=(SearchType)searchTypeVal;
        }
        #endregion
    }
}
