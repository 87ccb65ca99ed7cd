/*
 * A read-only view model that copies the fields of one ReportList into properties with private
 * setters, keeping only the query's ID from the nested ReportQuery. Nothing is written back to the
 * model.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    public class ReportListVM : ViewModelBase<ReportList>
    {
        public ReportListVM(ReportList data)
        {
            ReportListDesc = data.ReportListDesc;
            ReportFileName = data.ReportFileName;
            ReportListID = data.ReportListID;
            IsPrivate = data.IsPrivate;
            IsSystem = data.IsSystem;
            RestrictID = data.RestrictID;
            // The nested ReportQuery is dereferenced here, so a ReportList whose ReportQuery is
            // null throws a NullReferenceException in this constructor.
            ReportQueryID = data.ReportQuery.ReportQueryID;
        }       

        public string ReportListDesc { get; private set; }
        public string ReportFileName { get; private set; }
        public int ReportListID { get; private set; }
        public bool IsPrivate { get; private set; }
        public bool IsSystem { get; private set; }
        public int RestrictID { get; private set; }
        public int ReportQueryID { get; private set; }
    }
}
