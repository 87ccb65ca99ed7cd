using System;
using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Provides basis for all user interface interactions with EndorsementTag.
    /// </summary>
    public class EndorsementTagViewModel : ViewModelBase<EndorsementTag>
    {
        #region Model Properties

        /// <summary>
        /// Unique Identification Number of EndorsementTag
        /// </summary>

        public int EndorsementTagID
        {
            get { return Model.EndorsementTagID; }

        }
        /// <summary>
        /// A String indiciating the Name of the EndorsementTag.
        /// </summary>
        public string EndorsementTagText
        {
            get
            {
                return Model.EndorsementTagText;
            }

        }
        public string EndorsementTagDisplayText
        {
            get
            {
                return Model.EndorsementTagDisplayText;
            }

        }

        public EndorsementType EndorsementType
        {
            get
            {
                return Model.EndorsementType;
            }
        }

        #endregion Model Properties

        #region Constructor

        /// <summary>
        /// Read-only wrapper: the tag fields are exposed for display and nothing here changes the
        /// model.
        /// </summary>
        public EndorsementTagViewModel(EndorsementTag EndorsementTag)
            : base(EndorsementTag)
        {

        }

        #endregion Constructor
    }
}
