/*
 * Exposes a GatewayAssociation's company and property names for display, reading each one through
 * the linked model objects.
 */
using System.ComponentModel.DataAnnotations;

using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class GatewayAssociationViewModel : ViewModelBase<GatewayAssociation>
    {
        #region Model Properties

        /// <summary>
        /// The Company's Name
        /// </summary>
        public string Company
        {
            get { return Model.Company.CompanyName; }
        }

        public string PropertyName
        {
            get { return Model.Property.PropertyName; }
        }

        #endregion Model Properties

        #region Constructor

        /// <summary>
        /// Creates empty Gateway, Company and Property objects when the model lacks them, so the
        /// Company and PropertyName getters read through a non-null object instead of throwing on a
        /// partly loaded association.
        /// </summary>
        public GatewayAssociationViewModel(GatewayAssociation GatewayAssociation)
            : base(GatewayAssociation)
        {
            if (Model.Gateway == null)
            {
                Model.Gateway = new Shared.Models.Gateway();
            }

            if (Model.Company == null)
            {
                Model.Company = new Shared.Models.Company();
            }

            if (Model.Property == null)
            {
                Model.Property = new Shared.Models.Property();
            }
        }

        #endregion Constructor
    }
}
