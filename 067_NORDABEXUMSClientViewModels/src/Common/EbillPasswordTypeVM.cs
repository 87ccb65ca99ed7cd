using System;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Lookup item for an e-bill password format, shown by its Format text.
    /// </summary>
    public class EbillPasswordTypeVM : ViewModelBase
    {
        private int  _id;
        private string _format;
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
        /// Gets or sets the Format
        /// </summary>
        public string Format
        {
            get { return _format; }
            set
            {
                OnPropertyChanging(() => Format);
                _format = value;
                OnPropertyChanged(() => Format);
            }
        }

        /// <summary>
        /// Gets the Ebill Password type.
        /// </summary>
        /// <returns>
        /// The Ebill Password type.
        /// </returns>
        public override string ToString()
        {
            // Returns null when Format is unset.
            return this.Format;
        }
    }
}
