/*
 * Serializable tax type view model holding an ID and a description. Each setter acts only when the
 * value differs: it raises PropertyChanging before writing the field and PropertyChanged after, so
 * listeners can see both the old and the new value.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System;
    using SDK.Common.Utils.Extensions;
    using Shared.Models.Common;

    [Serializable]
    public class TaxTypeVM : StatefulViewModelBase<TaxType, TaxTypeVM>
    {
        int _taxTypeID;

        string _description;

        public int TaxTypeID
        {
            get => _taxTypeID;
            set
            {
                if (_taxTypeID != value)
                {
                    OnPropertyChanging(() => TaxTypeID);
                    _taxTypeID = value;
                    OnPropertyChanged(() => TaxTypeID);
                }
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if (_description != value)
                {
                    OnPropertyChanging(() => Description);
                    _description = value;
                    OnPropertyChanged(() => Description);
                }
            }
        }
    }
}
