/*
 * Wraps a SerialNumberSequenceDefinitionViewModel for a dialog whose OK command closes it with
 * true. Definition must be set before the command is queried, because CanDoOk dereferences it.
 * Every CanExecute check also turns on validation and re-announces all properties before it reads
 * IsValid.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory
{
    public class EditSerialNumberSequenceDefinitionViewModel : FormViewModelBase
    {
        private SerialNumberSequenceDefinitionViewModel definition;

        public EditSerialNumberSequenceDefinitionViewModel()
        {
            OkCommand = new DelegateCommand(DoOk, CanDoOk);
        }

        public ICommand OkCommand { get; private set; }

        public SerialNumberSequenceDefinitionViewModel Definition
        {
            get
            {
                return definition;
            }
            set
            {
                if (definition != value)
                {
                    // Raises the changing notification before the swap and the changed
                    // notification after it.
                    OnPropertyChanging(() => this.Definition);
                    definition = value;
                    OnPropertyChanged(() => this.Definition);
                }
            }
        }

        /// <summary>
        /// This has side effects: each check enables validation and refreshes the bindings on
        /// Definition.
        /// </summary>
        private bool CanDoOk()
        {
            Definition.IsDataAnnotationValidationEnabled = true;
            Definition.NotifyAllPropertiesChanged();


            return Definition.IsValid;

        }

        private void DoOk()
        {
            RaiseRequestClose(true);
        }
    }
}
