/*
 * Exposes a transmitter model's transponder code and frequency for editing, reading and writing
 * straight through to the model instead of keeping copies. FromModel builds an instance through
 * the static AutoMapper mapper.
 */
using NORDABEX.UMS.Shared.Models.Inventory;
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InventoryItemTransmitterViewModel : ViewModelBase<InventoryItemTransmitter>
    {
        public InventoryItemTransmitterViewModel(InventoryItemTransmitter model) : base(model)
        {
        }

        /// <summary>
        /// Limited to 6 characters. The setter raises notifications only when the value actually
        /// differs.
        /// </summary>
        [NordabexStringLength(6, FWK.UI.ControlEnumerations.ClientExceptionName.ValidationDoesNotMatchLength, "transponder", "6")]
        public string Transponder
        {
            get { return Model.Transponder; }
            set
            {
                if (Model.Transponder != value)
                {
                    OnPropertyChanging(() => Transponder);
                    Model.Transponder = value;
                    OnPropertyChanged(() => Transponder);
                }
            }
        }

        public decimal Frequency
        {
            get { return Model.Frequency; }
            set
            {
                // Raises only the changed notification, without the changing notification that
                // Transponder raises.
                if (Model.Frequency != value)
                {
                    Model.Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }

        public static InventoryItemTransmitterViewModel FromModel(InventoryItemTransmitter model)
        {
            // Needs a mapping configured for this type pair before the first call.
            return Mapper.Map<InventoryItemTransmitter, InventoryItemTransmitterViewModel>(model);
        }
    }
}
