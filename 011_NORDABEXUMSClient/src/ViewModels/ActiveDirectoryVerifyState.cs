/*
 * Three states; the default value 0 is Unchecked, separate from Valid and Invalid.
 */
namespace NORDABEX.UMS.Client.ViewModels
{
    public enum ActiveDirectoryVerifyState
    {
        Unchecked,
        Valid,
        Invalid
    }
}
