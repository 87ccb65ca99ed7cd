/*
 * Wraps a Disposition for binding, exposing its ID as an editable property and its type as
 * read-only. It displays as the model's description and maps to and from the model through the
 * static AutoMapper configuration.
 */
using AutoMapper;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class DispositionViewModel : ViewModelBase<Disposition>
    {
        public int DispositionID
        {
            get { return Model.DispositionID; }
            set
            {
                // Writes straight into the wrapped Disposition, so the model changes as soon as
                // the ID does.
                if (Model.DispositionID != value)
                {
                    OnPropertyChanging(() => DispositionID);
                    Model.DispositionID = value;
                    OnPropertyChanged(() => DispositionID);
                }
            }
        }

        /// <summary>
        /// Display text comes from the model's description, so a null description shows as null.
        /// </summary>
        public override string ToString()
        {
            return Model.Description;
        }

        /// <summary>
        /// Read-only pass-through; the disposition type can only change by changing the wrapped
        /// model.
        /// </summary>
        public DispositionType DispositionType
        {
            get { return Model.DispositionType; }
        }

        public DispositionViewModel(Disposition disposition) : base(disposition)
        {
        }

        /// <summary>
        /// Leaves the model to the base class's parameterless constructor; the properties read
        /// through Model, so one must be present before they are used.
        /// </summary>
        public DispositionViewModel()
        {

        }

        /// <summary>
        /// Assembly-internal mapping in both directions through the static AutoMapper
        /// configuration.
        /// </summary>
        internal static DispositionViewModel FromModel(Disposition disposition)
        {
            return Mapper.Map<Disposition, DispositionViewModel>(disposition);
        }
        internal static Disposition ToModel(DispositionViewModel vm)
        {
            return Mapper.Map<DispositionViewModel, Disposition>(vm);
        }
    }
}
