/*
 * Lists named application preferences (report export choices, menu look, screen options) as enum
 * members. They have no explicit values, so they number from 0 in declaration order.
 */
namespace NORDABEX.UMS.Shared.Settings
{
    public enum ApplicationSetting
    {
        /// <summary>
        /// bool  true=Validate Print (receipt)     false=Don't Validate
        /// </summary>
        PrintReceiptValidation,
        LastPrintScreenOption,
        LastInventoryMeterReadType,
        MenuGroupID,
        MenuGroupType,
        MainMenuNormalCase,
        UseCustomBackground,
        BackgroundImageFile,
        BackgroundImageLayout,
        UMSMenuTheme,
        LastApplicationSetupCommandType,
        LastApplicationSetupMenuItem,            
        DoNotShowCompanyChangeMessage,
        ShowTaskPane,
        LastReportExportAction /* Save, Print, Email, ADF */,
        LastReportExportFormat,   /* PDF, XLS, XML, HTML */
        LastReportExportPath,     /* File:Path/File, E-Mail: Multiple Addresses (separated by ;)         */
        LastReportExportEmail,    /* If File: E-Mail: CC; Email Separated by ;
                                   * If E-Mail then in addition: Separated .. Primary Recipient; CC Recipientd; */
        MainMenuBackgroundColor,
        DefaultToLastSearchOnACP,
        ACPSize,
        /// <summary>
        /// Add new members after this one. Inserting a member earlier would shift the number of
        /// every later member, and with it anything stored by number.
        /// </summary>
        FitACPToScreen
    }
}
