using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Commands
{
    /// <summary>
    /// The report categories a custom report names as its ParentMenuID. A menu entry's ID is its
    /// <see cref="MenuItemEntryType"/>, so each category is the number of the report entry that
    /// holds its reports; Utility reports go under the Report entry.
    /// </summary>
    public enum MenuCategory
    {
        Addresses = (int)MenuItemEntryType.ReportAddress,
        People = (int)MenuItemEntryType.ReportPeopleOrg,
        Policy = (int)MenuItemEntryType.ReportPolicy,
        Service = (int)MenuItemEntryType.ReportServicePotholeSR,
        Licensing = (int)MenuItemEntryType.ReportLicensing,
        Tax = (int)MenuItemEntryType.ReportTax,
        Fine = (int)MenuItemEntryType.ReportFine,
        Utility = (int)MenuItemEntryType.Report
    }
}
