using System;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Lookup item for an e-bill type, shown by its Type text.
    /// </summary>
    public class EbillTypeVM:ViewModelBase
    {
        private int _id;
        private string _type;

        /// <summary>
        /// Gets or sets the Type or ID
        /// </summary>
        public int ID
        {
            get { return _id; }
            // Notifications fire on every set, even when the value is unchanged.
            set 
            {
                OnPropertyChanging(() => ID);
                _id = value;
                OnPropertyChanged(() => ID);
            }
        }

        /// <summary>
        /// Gets or sets the ebill type
        /// </summary>
        public string Type
        {
            get { return _type; }
            set 
            {
                OnPropertyChanging(() => Type);
                _type = value;
                OnPropertyChanged(() => Type);
            }
        }

        /// <summary>
        /// Gets the Ebill type.
        /// </summary>
        /// <returns>
        /// The Ebill type.
        /// </returns>
        public override string ToString()
        {
            // Returns null when Type is unset.
            return this.Type;
        }

    }
}
