/*
 * Read-only wrapper that exposes an operation's ID and description, with DisplayName returning the
 * description through IDisplayName.
 */
namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    using NORDABEX.UMS.Client.ViewModels.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.WaterConservation;

    public class OperationViewModel : ViewModelBase<Operation>, IDisplayName
    {
        public int OperationID
        {
            get
            {
                return this.Model.OperationID;
            }
        }

        public string Description
        {
            get
            {
                return this.Model.Description;
            }
        }

        /// <summary>
        /// Adds nothing to the base constructor; the model is used as given, without filling in
        /// defaults.
        /// </summary>
        public OperationViewModel(Operation operation): base(operation)
        {
        }

        #region IDisplayName Members

        public string DisplayName
        {
            get
            {
                return this.Description;
            }
        }

        #endregion
    }
}
