using NORDABEX.UMS.Client.ViewModels;

namespace MassServiceLocationItemUpdateModuleClient
{
    /// <summary>
    /// Holds the user input for one update: the CSV file chosen with Browse.
    /// </summary>
    public class MassServiceLocationItemUpdateViewModel : ViewModelBase
    {
        private string _FilePath;

        public string FilePath
        {
            get { return _FilePath; }
            set
            {
                if (_FilePath != value)
                {
                    _FilePath = value;
                    OnPropertyChanged(() => FilePath);
                }
            }
        }

        public MassServiceLocationItemUpdateViewModel()
        {
            FilePath = string.Empty;
        }
    }
}
