/*
 * Writes the fixed default values for the client's application-scope settings. They cover logging,
 * CASS, payment, accounting and AMR data files, printers and the cash drawer, customer login mail,
 * and the server connection and its timeouts. MigrateSettings forwards only the Application
 * settings type and ignores any other type. Each value is set unconditionally, so every run
 * replaces whatever the store held for these keys with the literals below. All values are passed
 * as strings, including numbers and booleans.
 */
using System.Diagnostics.CodeAnalysis;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Shared.Settings.Interfaces;

namespace NORDABEX.UMS.Client.Settings.Initialization.Security
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[SettingsInitializerExport("1B8896BC-2497-4994-8AF9-92254F0AE5D6")]
	public class SecurityInitializer : ISettingsInitializer
	{
		public void MigrateSettings(SettingsManager SettingsManager, SettingsType SettingsType)
		{
			if (SettingsType == SettingsType.Application)
				MigrateApplicationSettings(SettingsManager);
		}

		/// <summary>
		/// No existing value is read first, so a user's changes to any of these keys are lost each
		/// time this runs.
		/// </summary>
		public void MigrateApplicationSettings(SettingsManager SettingsManager)
		{
			// These file and folder names are relative, unlike the data file paths below, which
			// are rooted at C:\.
			SettingsManager.SetSettingValue(SettingsType.Application, "FileName", @"UMS Client Log.log");
			SettingsManager.SetSettingValue(SettingsType.Application, "ArchiveFolder", @"Archive");
			SettingsManager.SetSettingValue(SettingsType.Application, "FileSize", "6000");
			SettingsManager.SetSettingValue(SettingsType.Application, "Mode", @"On");
			SettingsManager.SetSettingValue(SettingsType.Application, "ArchiveMode", @"Size");
			SettingsManager.SetSettingValue(SettingsType.Application, "CASSExportDataFilePath", @"C:\CassExport.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "CASSImportDataFilePath", @"C:\CASSData.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "PaymentmportDataFilePath", @"C:\PIImport.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "AIDataFilePath", @"C:\AccountingExportPath.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "AMRExportDataFilePath", @"C:\AmrExport.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "AMRImportDataFilePath", @"C:\AMRData.txt");
			
			SettingsManager.SetSettingValue(SettingsType.Application, "CASSAddressExportFilePath", @"C:\CassExport.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "CASSAddressImportFilePath", @"C:\CassExport.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "CASSApplicationPath", "");
			SettingsManager.SetSettingValue(SettingsType.Application, "CASSAddressImportDirectoryPath", @"C:\");

			SettingsManager.SetSettingValue(SettingsType.Application, "LoginMailFilePath", @"Mail\LoginMailContent.txt");
			SettingsManager.SetSettingValue(SettingsType.Application, "TotalServices", "6");
			SettingsManager.SetSettingValue(SettingsType.Application, "TotalMeteredServices", "6");
			SettingsManager.SetSettingValue(SettingsType.Application, "UsePIVAuthentication", @"False");
			SettingsManager.SetSettingValue(SettingsType.Application, "Printer", @"");
			SettingsManager.SetSettingValue(SettingsType.Application, "ReceiptPrinter", @"");
			// Kept verbatim as a comma-separated list of numbers, and not split or checked here.
			SettingsManager.SetSettingValue(SettingsType.Application, "CashControlCode", @"13,10,27,112,48,64,240");
			SettingsManager.SetSettingValue(SettingsType.Application, "CashDrawerPaymentType", @"Cash");
			// Boolean-like values are written with mixed casing, "False" for UsePIVAuthentication
			// and "false" here, and both are stored exactly as given.
			SettingsManager.SetSettingValue(SettingsType.Application, "PrintReceiptValidation", @"false");
			SettingsManager.SetSettingValue(SettingsType.Application, "ReceiptValPrinter", @"");
			SettingsManager.SetSettingValue(SettingsType.Application, "ReceiptValPrinterNameOverride", @"");
			SettingsManager.SetSettingValue(SettingsType.Application, "ReceiptValControlCodes", @"");
			SettingsManager.SetSettingValue(SettingsType.Application, "SupportEmail", @"techsupport@vendor.example");
			SettingsManager.SetSettingValue(SettingsType.Application, "ResetCustomerLoginSubject", @"Reset Login Information");
			SettingsManager.SetSettingValue(SettingsType.Application, "ResetCustomerLoginMessage", @"This is a system generated password. Please update your password upon logging in through Managing Your Account.");
			// The value is a type name, then a comma, then an assembly name, in .NET's
			// assembly-qualified form.
			SettingsManager.SetSettingValue(SettingsType.Application, "ValidationPrinterProvider", @"NORDABEX.UMS.Client.ValPrinterProvider.Epson_TM_U675,NORDABEX.UMS.Client.ValPrinterProvider");
			SettingsManager.SetSettingValue(SettingsType.Application, "CCExpireYearCount", "10");

			// UMSServerIP and UMSServerPort are separate keys from ServerBaseAddress. The base
			// address carries its own host and port (10001, not 10000), so editing one of them
			// leaves the other unchanged.
			SettingsManager.SetSettingValue(SettingsType.Application, "UMSServerIP", "127.0.0.1");
			SettingsManager.SetSettingValue(SettingsType.Application, "UMSServerPort", "10000");
			SettingsManager.SetSettingValue(SettingsType.Application, "ServerBaseAddress", "net.tcp://localhost:10001/umsserver");
			SettingsManager.SetSettingValue(SettingsType.Application, "ServiceBindingType", "2");
			SettingsManager.SetSettingValue(SettingsType.Application, "MessageEncoding", "1");
			// IncreasedTimeoutInitializer treats 300 as the old default and replaces it with 1200
			// when it runs after this. The Open and Close timeouts stay at 60.
			SettingsManager.SetSettingValue(SettingsType.Application, "SendTimeoutSeconds", "300");
			SettingsManager.SetSettingValue(SettingsType.Application, "OpenTimeoutSeconds", "60");
			SettingsManager.SetSettingValue(SettingsType.Application, "CloseTimeoutSeconds", "60");
		}
	}
}
