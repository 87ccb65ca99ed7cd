/*
 * Observable collection of file exchange view models. It is built either from existing view models
 * or by wrapping each shared FileExchange model in a new FileExchangeViewModel.
 */
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels
{
    public class FileExchangeViewModelCollection : DeepObservableCollection<FileExchangeViewModel>
    {
        public FileExchangeViewModelCollection( IEnumerable<FileExchangeViewModel> list )
            : base( list )
        {
        }

        public FileExchangeViewModelCollection( IEnumerable<NORDABEX.UMS.Shared.Models.FileExchange> list )
            : this( list.Select( fx => new FileExchangeViewModel( fx ) ) )
        {
        }
    }
}
