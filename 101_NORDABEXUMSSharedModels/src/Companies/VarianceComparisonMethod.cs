/*
 * Two comparison methods numbered from 1; value 0 has no name.
 */
namespace NORDABEX.UMS.Shared.Models.Companies
{
    public enum VarianceComparisonMethod
    {
        LastYeasUsage = 1,
        AverageOfLastN = 2
    }
}
