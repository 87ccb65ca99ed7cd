/*
 * Bit flags for showing the checked state; both values can be combined.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NORDABEX.UMS.Client.Presentation.Controls.Button
{
    [System.Flags]
    public enum IsCheckedDisplayMode
    {
        IsCheckedBackground = 0x00000001,
        IsCheckedImage = 0x00000002,
    }
}
