using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="PowerTypeViewModel" />.
    /// </summary>
    [Serializable]
    public class PowerTypeViewModel : DescriptionBaseViewModel<PowerType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerTypeViewModel"/> class.
        /// </summary>
        /// <param name="model">The model<see cref="PowerType"/>.</param>
        public PowerTypeViewModel(PowerType model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets or sets the PowerTypeId.
        /// </summary>
        public int PowerTypeId
        {
            get
            {
                return this.Model.PowerTypeId;
            }
            set
            {
                // Names are passed as strings via nameof; renaming the property keeps them in
                // step.
                if (this.Model.PowerTypeId != value)
                {
                    // PropertyChanging comes before the model write, unlike ProrateID next door,
                    // which raises only PropertyChanged.
                    OnPropertyChanging(nameof(PowerTypeId));
                    this.Model.PowerTypeId = value;
                    OnPropertyChanged(nameof(PowerTypeId));
                }
            }
        }
    }
}
