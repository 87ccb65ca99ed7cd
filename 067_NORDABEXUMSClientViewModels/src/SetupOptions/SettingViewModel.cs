/*
 * Exposes a Setting model's name, value and optional user and machine numbers for binding. Every
 * setter writes through to the model and raises a changed notice even when the value is unchanged.
 */
using NORDABEX.UMS.Shared.Models.SetupOptions;

namespace NORDABEX.UMS.Client.ViewModels.SetupOptions
{
    public class SettingViewModel : ViewModelBase<Setting>
    {
        public string Name
        {
            get { return Model.Name; }
            set
            {
                Model.Name = value;
                OnPropertyChanged(() => Name);
            }
        }

        public string Value
        {
            get { return Model.Value; }
            set
            {
                Model.Value = value;
                OnPropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// User and Machine are nullable, and null is passed through to the model as is.
        /// </summary>
        public int? User
        {
            get { return Model.User; }
            set
            {
                Model.User = value;
                OnPropertyChanged(() => User);
            }
        }

        public int? Machine
        {
            get { return Model.Machine; }
            set
            {
                Model.Machine = value;
                OnPropertyChanged(() => Machine);
            }
        }

        public SettingViewModel(Setting Setting)
            : base(Setting)
        { }
    }
}
