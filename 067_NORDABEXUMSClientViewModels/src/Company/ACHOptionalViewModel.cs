/*
 * Wraps an ACHOptional model for binding. Each property reads and writes the wrapped Model
 * directly. The settable ones raise a change notification only when the new value differs, so
 * assigning the same value again stays silent. A small EventArgs type carries one such view model
 * to event handlers.
 */
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.FWK;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;


namespace NORDABEX.UMS.Client.ViewModels.Company
{
    /// <summary>
    /// In the debugger each item shows as its OptionalInfo, a dash, then its LineOrder.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{OptionalInfo} - {LineOrder}")]
    public class ACHOptionalViewModel : ViewModelBase<ACHOptional>
    {
        /// <summary>
        /// Read-only here; the value comes from the model and cannot be changed through this view
        /// model.
        /// </summary>
        public ACHOptionalType ACHOptionalType { get { return Model.ACHOptionalType; } }

        /// <summary>
        /// Caps OptionalInfo at 94 characters through the project's length attribute.
        /// </summary>
        [NordabexStringLength(94, NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.Generic
            , new string[] { "Enter text", "94" }
            )]
        public string OptionalInfo
        {
            get { return Model.OptionalInfo; }
            set
            {
                if (Model.OptionalInfo != value)
                {
                    Model.OptionalInfo = value;
                    OnPropertyChanged<string>(() => OptionalInfo);
                }
            }
        }

        public bool BlockExclude
        {
            get { return Model.BlockExclude; }
            set
            {
                if (Model.BlockExclude != value)
                {
                    Model.BlockExclude = value;
                    OnPropertyChanged<bool>(() => BlockExclude);
                }
            }
        }

        /// <summary>
        /// LineOrder is a byte, so it ranges from 0 to 255.
        /// </summary>
        public byte LineOrder
        {
            get { return Model.LineOrder; }
            set
            {
                if (Model.LineOrder != value)
                {
                    Model.LineOrder = value;
                    OnPropertyChanged<byte>(() => LineOrder);
                }
            }
        }


        public ACHOptionalViewModel(ACHOptional ACHOptional) : base(ACHOptional) { }
    }

    public class ACHOptionalViewModelEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only.
        /// </summary>
        private readonly ACHOptionalViewModel _ACHOptionalViewModel;
        public ACHOptionalViewModel ACHOptionalViewModel
        {
            get { return _ACHOptionalViewModel; }
        }

        public ACHOptionalViewModelEventArgs(ACHOptionalViewModel ACHOptionalViewModel)
        {
            _ACHOptionalViewModel = ACHOptionalViewModel;
        }
    }
}
