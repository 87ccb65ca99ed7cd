/*
 * Exposes a replaceable list of AMR type view models and a current selection. Replacing the list
 * raises the changing and changed events only for a new instance, while SelectedAmrType raises no
 * notification.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class SetupAmrTypesViewModel : ViewModelBase
    {
        private ObservableCollection<AmrTypeVM> amrTypes;

        public ObservableCollection<AmrTypeVM> AmrTypes
        {
            get => this.amrTypes;
            set
            {
                if (!object.ReferenceEquals(this.amrTypes, value))
                {
                    this.OnPropertyChanging(() => this.AmrTypes);
                    this.amrTypes = value;
                    this.OnPropertyChanged(() => this.AmrTypes);
                }
            }
        }

        public AmrTypeVM SelectedAmrType { get; set; }
    }
}
