/*
 * Rate detail model that adds a selection flag, which raises change notification, and a display
 * name read from the rate's code.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.MassIrrigationFactorUpdateModuleCommon.Models
{
    [Serializable, DataContract()]
    public class MassIrrigationFactorUpdateRateDetail : RateDetail
    {
        private bool _IsSelected = false;
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                // Returning early on an unchanged value keeps a change notification from firing
                // when nothing changed.
                if (_IsSelected == value)
                    return;
                _IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }
        public string DisplayName
        {
            get => Rate.Code;
        }
    }
}
