/*
 * Wraps a Rate model for display, exposing its ID, service and rate type through child view models
 * that the constructor builds once. When the Service or RateType model is missing, the constructor
 * first fills it with an empty instance, so neither child wraps null.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection.Emit;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Common;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    public class RateViewModel : CodeLibraryBaseViewModel<Rate>
    {
        private NORDABEX.UMS.Client.ViewModels.Services.ServiceViewModel _Service = null;

        private RateTypeViewModel _RateType = null;

        public int RateID => Model.RateID;
        public NORDABEX.UMS.Client.ViewModels.Services.ServiceViewModel Service => _Service;
        public int ServiceID => Service?.ServiceID ?? 0;
        
        public RateTypeViewModel RateType => _RateType;

        public RateTypeEnum RateTypeEnum => RateType?.RateTypeEnum ?? RateTypeEnum.System;
  
        #region Constructor
        public RateViewModel(Rate Rate) 
            : base(Rate)
        {
            // These null checks must run before the child view models are created below; otherwise
            // those children would be built around null models.
            if (Model.Service == null)
                Model.Service = new NORDABEX.UMS.Shared.Models.Service();

            if (Model.RateType == null)
                Model.RateType = new NORDABEX.UMS.Shared.Models.RateType();

            _Service    = new NORDABEX.UMS.Client.ViewModels.Services.ServiceViewModel(Model.Service);
            _RateType   = new RateTypeViewModel(Model.RateType);

        }
        #endregion Constructor

    }
}
