#region

using System.Linq.Expressions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps a <see cref="CCM"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class CCMViewModel : ViewModelBase<CCM>
    {
        #region Public Properties
        /// <summary>
        /// Gets the <see cref="CCM"/> identifier primary key.
        /// </summary>
        public int CCMID
        {
            get { return Model.CCMID; }
        }

        /// <summary>
        /// Gets the <see cref="CCM"/> identifier equivalent in terms of a .NET enumeration.
        /// </summary>
        public CCMType CCMType
        {
            // Read-only and recalculated from CCMID on each access; an identifier outside the
            // enumeration is handled however ToEnum handles it.
            get { return CCMID.ToEnum<CCMType>(); }
        }

        /// <summary>
        /// Gets or sets the <see cref="CCM"/> description.
        /// </summary>
        public string Description
        {
            get { return Model.Description; }
            set
            {
                // Assigning an equal string is ignored, so no change event and no model write
                // happen.
                if (Model.Description != value)
                {
                    Model.Description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="CCM"/> base class when the client charge is divided among the base and surcharges.
        /// </summary>
        public string BaseCCM
        {
            get { return Model.BaseCCM; }
            set
            {
                // Each setter writes the model first and only then raises the event, so listeners
                // that read back through the getter see the new value.
                if (Model.BaseCCM != value)
                {
                    Model.BaseCCM = value;
                    OnPropertyChanged(() => BaseCCM);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="CCM"/> surcharge class when the client charge is divided among the base and surcharges.
        /// </summary>
        public string SurchargeCCM
        {
            get { return Model.SurchargeCCM; }
            set
            {
                if (Model.SurchargeCCM != value)
                {
                    Model.SurchargeCCM = value;
                    OnPropertyChanged(() => SurchargeCCM);
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The model is handed to the base class as is; the wrapper keeps no copy of its values.
        /// </summary>
        public CCMViewModel(CCM CCM) : base(CCM)
        {
        }
        #endregion
    }
}
