using NORDABEX.UMS.Client.Common.Views;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// View Model for the <see cref="ReportType"/> class.
    /// </summary>
    public class ReportTypeVM : ViewModelBase<ReportType>
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportTypeVM" /> class.
        /// </summary>
        /// <param name="data">The data to be used by this instance of the view model.</param>
        public ReportTypeVM(ReportType data)
        {
            // The identifier and description are copied once, when the instance is built; later
            // changes to data do not reach this view model, and a null data throws here.
            this.ReportTypeID = data.ReportTypeID;
            this.Description = data.Description;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the report type identifier.
        /// </summary>
        public int ReportTypeID { get; set; }

        /// <summary>
        /// Gets or sets the report type description.
        /// </summary>
        public string Description { get; set; }

        #endregion
    }
}
