/*
 * Bindable holder for the chosen import file path and for the comment applied to every adjustment;
 * it raises a change notice only when a value actually differs.
 */
using NORDABEX.UMS.Client.ViewModels;

namespace MassAdjustmentImportModuleClient
{
    public class MassAdjustmentImportViewModel : ViewModelBase
    {
        private string _FilePath;
        private string _Comment;

        public string FilePath
        {
            get { return _FilePath; }
            set
            {
                if(_FilePath != value)
                {
                    _FilePath = value;
                    OnPropertyChanged(()=> FilePath);
                }
            }
        }

        public string Comment
        {
            get { return _Comment; }
            set
            {
                if (_Comment != value)
                {
                    _Comment = value;
                    OnPropertyChanged(() => Comment);
                }
            }
        }

        /// <summary>
        /// Both values start as empty strings rather than null, so bindings and string comparisons
        /// never see null.
        /// </summary>
        public MassAdjustmentImportViewModel()
        {
            FilePath = string.Empty;
            Comment = string.Empty;
        }
    }
}
