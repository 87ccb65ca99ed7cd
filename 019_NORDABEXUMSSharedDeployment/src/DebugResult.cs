/*
 * Gives test-only failure codes, spaced 10 apart from -991000, whose Descriptions are literal text
 * rather than resource keys.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Shared.Deployment
{
    public enum DebugResult
    {
        [Description("Test: failed server backup")]
        DebugFailedServerBackup = -991000,

        [Description("Test: failed server restore")]
        DebugFailedServerRestore = -991010,

        [Description("Test: failed server installer")]
        DebugFailedServerInstaller = -991020,
    }
}
