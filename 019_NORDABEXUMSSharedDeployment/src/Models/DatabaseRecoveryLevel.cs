/*
 * Lists backup and restore choices for a database update, with Display Order setting each member's
 * list position apart from its declared value.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Shared.Deployment.Models
{
    public enum DatabaseRecoveryLevel
    {
        /// <summary>
        /// NoRecovery has value 0 but Order 4, so it is listed last, while FullBackup_WithRestore,
        /// with value 1, is listed first.
        /// </summary>
        [Display(Order = 4)]
        [Description("Ui_Enum_DatabaseRecoveryLevel_None")]
        NoRecovery,

        [Display(Order = 0)]
        [Description("Ui_Enum_DatabaseRecoveryLevel_FullBackupWithRestore")]
        FullBackup_WithRestore,

        [Display(Order = 2)]
        [Description("Ui_Enum_DatabaseRecoveryLevel_CopyOnlyBackupWithRestore")]
        CopyOnlyBackup_WithRestore,

        [Display(Order = 1)]
        [Description("Ui_Enum_DatabaseRecoveryLevel_FullBackupNoRestore")]
        FullBackup_NoRestore,

        [Display(Order = 3)]
        [Description("Ui_Enum_DatabaseRecoveryLevel_CopyOnlyBackupNoRestore")]
        CopyOnlyBackup_NoRestore
    }
}
