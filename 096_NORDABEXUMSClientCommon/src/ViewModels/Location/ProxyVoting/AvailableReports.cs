using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    /// <summary>
    /// Report numbers the voting list page prints by. Both layouts are the voting list report
    /// (the only voting list number the report list knows); the layout itself goes to the server
    /// as the voting type.
    /// </summary>
    public enum AvailableReports
    {
        VotingList_Thumb = (int)ReportTypeEnum.VotingList,
        VotingList_ProxyForm = (int)ReportTypeEnum.VotingList
    }
}
