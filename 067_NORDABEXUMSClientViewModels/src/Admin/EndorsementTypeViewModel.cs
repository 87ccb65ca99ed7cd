using System;
using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Provides basis for all user interface interactions with EndorsementType.
    /// </summary>
    public class EndorsementTypeViewModel : ViewModelBase<EndorsementType>
    {
        #region Model Properties

        /// <summary>
        /// Unique Identification Number of EndorsementType
        /// </summary>

        public EndtTypeID EndtTypeID
        {
            get { return Model.EndtTypeID; }

        }
        /// <summary>
        /// A String indiciating the Name of the EndorsementType.
        /// </summary>
        public string EndorsementTypeName
        {
            get
            {
                return Model.EndorsementTypeName;
            }

        }


        #endregion Model Properties

        #region Constructor

        /// <summary>
        /// Read-only wrapper around an endorsement type for lists and selection.
        /// </summary>
        public EndorsementTypeViewModel(EndorsementType EndorsementType)
            : base(EndorsementType)
        {

        }




        #endregion Constructor
    }
}
