/*
 * One bindable caption/value row of the location info grid; each setter stores the value and
 * raises OnPropertyChanged with the property's name so the bound cell refreshes.
 */
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Client.Controls.Common
{
    public class LocationBasicInfo : ModelBase
    {
        private string _label;
        private string _value;

        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
    }
}
