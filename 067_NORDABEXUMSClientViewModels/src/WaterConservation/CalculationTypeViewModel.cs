/*
 * Wraps a CalculationType model read-only, exposing its ID and its description, which is also the
 * display name. It also exposes an enum value converted from the ID on every read with the ToEnum
 * extension. Nothing is cached, so the enum always follows the model's current ID.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.SDK.Common.Utils.Extensions; 

namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    /// <summary>
    /// View model for working with a CalculationType.
    /// </summary>
    public class CalculationTypeViewModel : ViewModelBase<CalculationType>, IDisplayName
    {
        #region Properties

        public int CalculationTypeID
        {
            get { return this.Model.CalculationTypeID; }
        }

        public String Description
        {
            get { return this.Model.Description; }
        }

        public CalculationTypeEnum CalculationTypeEnum
        {
            // AllocationDetailViewModel compares this enum to decide which calculation method is
            // active, so it tracks the stored ID rather than a separate field.
            get { return CalculationTypeID.ToEnum<CalculationTypeEnum>(); }
        }

        #endregion Properties

        #region Constructor
        
        public CalculationTypeViewModel(CalculationType calculationType) :
            base(calculationType)
        {
          
        }

        #endregion Constructor

        #region IFormImplementable Methods

        public string DisplayName
        {
            get { return Description; }
        }
        #endregion IFormImplementable Methods
    }
}
