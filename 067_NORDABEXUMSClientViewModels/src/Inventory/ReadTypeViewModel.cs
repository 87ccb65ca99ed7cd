using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// Represents a simple view model read type
    /// </summary>
    public class ReadTypeViewModel : ViewModelBase<ReadType>
    {
        /// <summary>
        /// Wraps the given ReadType; every property reads and writes straight through to it, so
        /// edits land on the model itself.
        /// </summary>
        public ReadTypeViewModel(ReadType model)
            : base(model)
        {
        }

        /// <summary>
        ///    Description for code
        /// </summary>
        public string Description
        {
            get
            {
                return Model.Description;
            }
            set
            {
                // Assigning the same value raises no change notification, so bindings are not
                // refreshed needlessly.
                if (Model.Description != value)
                {
                    Model.Description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }

        /// <summary>
        ///    code.
        /// </summary>
        public string Code
        {
            get
            {
                return Model.Code;
            }
            set
            {
                if (Model.Code != value)
                {
                    Model.Code = value;
                    OnPropertyChanged(() => Code);
                }
            }
        }

        /// <summary>
        ///    True to include code in export file.
        /// </summary>
        public bool? IsExport
        {
            get
            {
                return Model.IsExport;
            }
            set
            {
                if (Model.IsExport != value)
                {
                    Model.IsExport = value;
                    OnPropertyChanged(() => IsExport);
                }
            }
        }

        /// <summary>
        /// Returns the description of the read type.
        /// </summary>
        public override string ToString()
        {
            // List and combo displays show the description; a null description yields null here.
            return this.Description;
        }
    }
}
