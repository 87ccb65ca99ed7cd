/*
 * Records each step a database apply has reached as its own bit, so stages can be combined.
 */
using System;

namespace NORDABEX.UMS.Shared.Deployment
{
    [Flags]
    public enum DatabaseApplyStage
    {
        PreBackup = 1 << 0,
        PostBackup = 1 << 1,
        VerifiedBackup = 1 << 2,
        PrePublish = 1 << 3,
        PreRestore = 1 << 4,
        PostRestore = 1 << 5,
        PostMultiUser = 1 << 6,
        /// <summary>
        /// CanRestore is 7 (1|2|4), and it is set in full only when all three backup bits are set.
        /// </summary>
        CanRestore = PreBackup | PostBackup | VerifiedBackup
    }
}
