using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.UsageImport.Models;
using Microsoft.Win32;


namespace NORDABEX.UMS.Client.UsageImport.ViewModels
{
    /// <summary>
    /// Usage Import View Model.
    /// </summary>
    public class UsageImportViewModel : WizardFormViewModel
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportViewModel class.
        /// </summary>
        public UsageImportViewModel()
            : base()
        {
            // The lists start empty rather than null, so the review page shows zero counts and
            // empty tabs when nothing has been processed.
            FormText = "Usage Import Wizard";
            NormalCalculationRecords = new List<UsageAverageInfo>();
            WarningCalculationRecords = new List<UsageAverageInfo>();
            ExceptionCalculationRecords = new List<UsageAverageInfo>();
            NotInFilesRecords = new List<UsageAverageInfo>();
            MetersWithNewCustomersRecords = new List<UsageAverageInfo>();
        }

        /// <summary>
        /// Gets or sets the MinChangeInReadDatesWithoutWarning property.
        /// Minimum Change in Read Dates before a Warning is issued.
        /// </summary>
        public int MinChangeInReadDatesWithoutWarning { get; set; }

        /// <summary>
        /// Gets or sets the MaxChangeInAverageWithoutWarning property.
        /// Max Change in Average before a Warning is issued.
        /// </summary>
        public double MaxChangeInAverageWithoutWarning { get; set; }


        /// <summary>
        /// Gets or sets the DefaultUsage property.
        /// Default Usage.
        /// </summary>
        public double DefaultUsage { get; set; }

        /// <summary>
        /// Gets or sets the DefaultUsage property for new customers.
        /// Default Usage.
        /// </summary>
        public double DefaultUsageForNewCustomer { get; set; }

        /// <summary>
        /// File Path to the Previous File.
        /// </summary>
        public string PreviousReadingFilePath { get; set; }

        /// <summary>
        /// File Path to the New File.
        /// </summary>
        public string NewReadingFilePath { get; set; }

        /// <summary>
        /// Maximum number of days between move in date and previous reading date before we no longer treat it as a new service address
        /// </summary>
        public DateTime MaxMoveInDayWithoutShowingAsNew { get; set; }

        /// <summary>
        /// New Usage Calculations list.
        /// </summary>
        public List<UsageAverageInfo> NormalCalculationRecords { get; set; }

        /// <summary>
        /// Warning Usage Calculation list.
        /// </summary>
        public List<UsageAverageInfo> WarningCalculationRecords { get; set; }

        /// <summary>
        /// Exception Usage Calculation list.
        /// </summary>
        public List<UsageAverageInfo> ExceptionCalculationRecords { get; set; }

        /// <summary>
        /// Not In Files list.
        /// </summary>
        public List<UsageAverageInfo> NotInFilesRecords { get; set; }

        /// <summary>
        /// This holds the meters listed on the New Customers tab of the review page.
        /// </summary>
        public List<UsageAverageInfo> MetersWithNewCustomersRecords { get; set; }
    }
}
