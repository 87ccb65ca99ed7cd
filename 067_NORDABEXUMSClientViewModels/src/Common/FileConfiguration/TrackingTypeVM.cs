using NORDABEX.UMS.Shared.Models.FileConfiguration;

namespace NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration
{
    /// <summary>
    /// View Model for the TrackingType model
    /// </summary>
    public class TrackingTypeVM : StatefulViewModelBase<TrackingType, TrackingTypeVM>
    {
        #region Member declarations
        private int trackingTypeID;
        private string name;  
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the tracking type ID
        /// </summary>
        public int TrackingTypeID
        {
            get { return this.trackingTypeID; }
            set
            {
                if (trackingTypeID != value)
                {
                    this.OnPropertyChanging(() => TrackingTypeID);
                    this.trackingTypeID = value;
                    this.OnPropertyChanged(() => TrackingTypeID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (this.name != value)
                {
                    this.OnPropertyChanging(() => Name);
                    this.name = value;
                    this.OnPropertyChanged(() => Name);
                }
            }
        }  
        #endregion

        #region Methods
        /// <summary>
        /// Gets the string representation of this model.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String" /> containing a fully qualified type name.
        /// </returns>
        public override string ToString()
        {
            // Falls back to the type name when Name is null.
            return this.Name ?? base.ToString();
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Equality and hashing use the ID alone, so two instances with ID 0 are equal and
            // share a hash.
            return TrackingTypeID.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var that = obj as TrackingTypeVM;
            if (that != null)
            {
                return this.trackingTypeID == that.trackingTypeID;
            }

            return base.Equals(obj);
        }
        #endregion
    }
}
