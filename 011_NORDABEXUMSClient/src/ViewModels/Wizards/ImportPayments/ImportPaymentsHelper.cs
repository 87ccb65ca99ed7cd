using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
  /// <summary>
  /// Used to create the error report
  /// </summary>
  public static class ImportPaymentsHelper
  {
    /// <summary>
    /// Creates a DataTable that contains error data for a Batch Entry output type. This DataTable is then used in a Report that displays all
    /// payments that received an error during import
    /// </summary>
    /// <param name="errorRecords">Records that received an error on import</param>
    /// <param name="companyID">the company ID for this batch entry import</param>
    public static DataSet CreateBatchEntryErrorData(System.Collections.Generic.IEnumerable<BatchEntryPaymentViewModel> errorRecords, int companyID)
    {
      // Both report builders emit the same eight untyped string columns, so one report layout can
      // be bound to either import type; keep names and order in step with CreateLockboxErrorData.
      DataTable dt = new DataTable();
      dt.Columns.Add("LINE_NO");
      dt.Columns.Add("COMPANY_ID");
      dt.Columns.Add("ACCT_NO");
      dt.Columns.Add("SERV_ID");
      dt.Columns.Add("AMOUNT");
      dt.Columns.Add("HOW_PAID");
      dt.Columns.Add("PAY_DATE");
      dt.Columns.Add("PROBLEM");

      // A null source yields a data set holding one empty table with the full column set, never a
      // null data set.
      if (errorRecords != null)
      {
        foreach (BatchEntryPaymentViewModel record in errorRecords)
        {
          DataRow row = dt.NewRow();

          // RecordIndex is zero based while the report shows one-based line numbers, so the record
          // at index 0 prints as line 1.
          row["LINE_NO"] = record.Model.RecordIndex + 1;
          // Batch entry records carry no company of their own, so every row takes the caller's
          // company ID.
          row["COMPANY_ID"] = companyID;
          row["ACCT_NO"] = record.AccountNumber;
          row["SERV_ID"] = record.LocationNumber;
          row["AMOUNT"] = record.PaymentAmount;
          row["HOW_PAID"] = record.Model.PayMethod.PayMethod;
          row["PAY_DATE"] = record.Model.PaymentDate;
          row["PROBLEM"] = record.Model.ErrorMessage;

          dt.Rows.Add(row);
        }
      }
      // The data set holds exactly one unnamed table, which is what the report document is bound
      // against.
      return new DataSet() { Tables = { dt} };
    }

    /// <summary>
    /// Creates a DataTable that contains error data for a Lockbox output type. This DataTable is then used in a Report that displays all
    /// payments that received an error during import
    /// </summary>
    /// <param name="errorRecords">Records that received an error on import</param>
    public static DataSet CreateLockboxErrorData(System.Collections.Generic.IEnumerable<PaymentRecordViewModel> errorRecords)
    {
      DataTable dt = new DataTable();
      dt.Columns.Add("LINE_NO");
      dt.Columns.Add("COMPANY_ID");
      dt.Columns.Add("ACCT_NO");
      dt.Columns.Add("SERV_ID");
      dt.Columns.Add("AMOUNT");
      dt.Columns.Add("HOW_PAID");
      dt.Columns.Add("PAY_DATE");
      dt.Columns.Add("PROBLEM");

      if (errorRecords != null)
      {
        foreach (PaymentRecordViewModel record in errorRecords)
        {
          DataRow row = dt.NewRow();

          // Same one-based shift as the batch entry report: index 4 prints as line 5.
          row["LINE_NO"] = record.RecordIndex + 1;
          // Lockbox records carry their own company ID, so no company parameter is taken here.
          row["COMPANY_ID"] = record.Model.CompanyID;
          row["ACCT_NO"] = record.AccountNumber;
          row["SERV_ID"] = record.LocationNumber;
          row["AMOUNT"] = record.PaymentAmount;
          row["HOW_PAID"] = record.PaymentMethod;
          row["PAY_DATE"] = record.PaymentDate;
          // The problem text comes from the update step's message, not from the earlier validation
          // result.
          row["PROBLEM"] = record.Model.UpdateErrorMessage;

          dt.Rows.Add(row);
        }
      }
      return new DataSet() { Tables = { dt } };

    }

    /// <summary>
    /// Shows a UI to the used based on the ACHType to obtain a location for the ACH Export
    /// </summary>
    /// <param name="ACHTypeType">The ACH Type</param>
    /// <param name="InitialDestination">The initial destination of the dialog</param>
    /// <returns>The selected destination, or an empty string if the user made no selection</returns>
    public static string GetACHDestination(Shared.Models.Companies.ACHTypeType ACHTypeType, string InitialDestination)
    {
      // Any ACH type not listed falls through to the empty string, the same result as a cancelled
      // dialog.
      switch (ACHTypeType)
      {
        case Shared.Models.Companies.ACHTypeType.Format29_PKZIP:
        case Shared.Models.Companies.ACHTypeType.Format29_Text:
          using (SaveFileDialog dialog = new SaveFileDialog())
          {
            dialog.Filter = "All Files|*.*";

            // Don't set FileName unless there was a filename to begin with -- this would turn the whole path into the filename
            if (String.IsNullOrEmpty(InitialDestination))
            {
              // With no prior destination the dialog opens in the user's Documents folder.
              dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else if (String.IsNullOrEmpty(Path.GetExtension(InitialDestination)))
            {
              // our destination is a directory
              dialog.InitialDirectory = InitialDestination;
            }
            else
            {
              // A path with an extension is treated as a file; a dotted folder name would also
              // land here.
              dialog.InitialDirectory = InitialDestination;
              dialog.FileName = InitialDestination;
            }

            if (dialog.ShowDialog() == DialogResult.OK)
              return dialog.FileName;
            else
              return String.Empty;
          }

        // This format writes into a folder, so only a directory is asked for and returned.
        case Shared.Models.Companies.ACHTypeType.ACH_CCD:
          using (FolderBrowserDialog dialog = new FolderBrowserDialog())
          {
            if (String.IsNullOrEmpty(InitialDestination))
            {
              dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else if (String.IsNullOrEmpty(Path.GetExtension(InitialDestination)))
            {
              // our destination is a directory
              dialog.SelectedPath = InitialDestination;
            }
            else
            {
              // our initial destination is a file -- They want the parent directory.
              dialog.SelectedPath = Path.GetDirectoryName(InitialDestination);
            }

            if (dialog.ShowDialog() == DialogResult.OK)
              return dialog.SelectedPath;
            else
              return String.Empty;
          }
      }
      return String.Empty;
    }
  }
}
