/*
 * One bindable row of the customer info grid: a caption, a left value, a short flag and a right
 * value. Each setter stores the value and raises OnPropertyChanged with the property's name, so a
 * bound grid refreshes that cell. The notification fires even when the new value equals the old
 * one.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controls.Common
{
    public class CustomerBasicInfo : ModelBase
    {
        private string _label;
        private string _value1;
        private string _flag;
        private string _value2;

        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        public string Value1
        {
            get { return _value1; }
            set
            {
                _value1 = value;
                OnPropertyChanged(nameof(Value1));
            }
        }

        public string Flag
        {
            get { return _flag; }
            set
            {
                _flag = value;
                OnPropertyChanged(nameof(Flag));
            }
        }

        public string Value2
        {
            get { return _value2; }
            set
            {
                _value2 = value;
                OnPropertyChanged(nameof(Value2));
            }
        }
    }
}
