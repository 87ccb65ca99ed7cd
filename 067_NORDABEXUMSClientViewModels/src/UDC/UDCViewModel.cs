/*
 * Edits a UDC record's type, caption and value. Each setter acts only when the value differs,
 * raising PropertyChanging before it writes the model and PropertyChanged after. ToString gives
 * the value text, so a list bound to these objects shows their values.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UDCs;
using NORDABEX.UMS.FWK.UI;
using System;

namespace NORDABEX.UMS.Client.ViewModels.UDC
{
    public class UDCViewModel : ViewModelBase<Shared.Models.UDC>
    {
        public UDCViewModel(Shared.Models.UDC UDC)
            : base(UDC)
        { }

        [NordabexRequired("UDC Type")]
        public UDCTypes UDCType
        {
            // The model stores the type as an integer, and the cast gives the matching enum
            // member; a number with no matching member still casts without error.
            get { return (UDCTypes)Model.UDCTypeID; }
            set
            {
                if (Model.UDCTypeID != (int)value)
                {
                    OnPropertyChanging(() => UDCType);
                    Model.UDCTypeID = (int)value;
                    OnPropertyChanged(() => UDCType);
                }
            }
        }

        [NordabexRequired("caption")]
        [NordabexStringLength(50, ControlEnumerations.ClientExceptionName.MAXIMUM_LENGTH_EXCEEDED, "caption", "50")]
        public string Caption
        {
            get { return Model.Caption; }
            set
            {
                if (Model.Caption != value)
                {
                    OnPropertyChanging(() => Caption);
                    Model.Caption = value;
                    OnPropertyChanged(() => Caption);
                }
            }
        }

        [NordabexRequired("value")]
        [NordabexStringLength(8000, ControlEnumerations.ClientExceptionName.MAXIMUM_LENGTH_EXCEEDED, "value", "8,000")]
        public string Value
        {
            get { return Model.Value; }
            set
            {
                if (Model.Value != value)
                {
                    OnPropertyChanging(() => Value);
                    Model.Value = value;
                    OnPropertyChanged(() => Value);
                }
            }
        }

        public override string ToString()
        {
            // Gives the value text, not the caption.
            return this.Value;
        }
    }
}
