/*
 * Holds the scheduled tasks listed on the setup screen and the selected row. On construction,
 * tasks with type ID 9 are hidden unless the user can delete file exchanges and the accounting
 * interface is licensed and not expired.
 */
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange
{
    public class SetupScheduledTaskViewModel : ViewModelBase
    {
        private FileExchangeViewModelCollection _fileExchanges;
        private FileExchangeViewModel _selectedItem;

        public SetupScheduledTaskViewModel(FileExchangeViewModelCollection list)
        {
            // Any one failing condition filters the list. For example, a licensed but expired
            // interface hides type 9 tasks even from a user allowed to delete.
            if (!AccessHelper.CanDelete(UMSActivity.EditFileExchanges) ||
                !NORDABEXInit.AccountingInterface.IsLicensed ||
                NORDABEXInit.AccountingInterface.IsExpired)
            {
                // Builds a new collection from the remaining entries and does not change the
                // caller's list.
                _fileExchanges = new FileExchangeViewModelCollection(list.Where(l => l.FileExchangeType.FileExchangeTypeID != 9));
                return;
            }
            // When every condition passes, the caller's collection is kept as the same instance,
            // not copied.
            _fileExchanges = list;
        }

        /// <summary>
        /// Wraps the sequence in a collection and then runs the same filtering as the other
        /// constructor.
        /// </summary>
        public SetupScheduledTaskViewModel(IEnumerable<FileExchangeViewModel> list)
            : this(new FileExchangeViewModelCollection(list))
        {
        }

        public FileExchangeViewModelCollection FileExchanges
        {
            get => _fileExchanges;
            set
            {
                if (_fileExchanges != value)
                {
                    _fileExchanges = value;
                    OnPropertyChanged(() => FileExchanges);
                }
            }
        }

        public FileExchangeViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }
    }
}
