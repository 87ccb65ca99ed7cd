/*
 * Computes a new monthly usage average for each water meter on a wizard page. A background thread
 * reads a new and a previous meter-reading workbook through Excel, merges them per meter, joins
 * the usage overrides fetched from a remote service, classifies and averages each meter, and
 * splits the results into lists on the parent form model. The steps must run in the order
 * GetDataFromFiles, PullPreviousAverages, Calculate, SortRecordTypesIntoSeperateLists, because
 * Calculate reads the two dictionary fields that the earlier steps fill. Each step reports to the
 * UI by setting ProcessMessage, CurrentStepNumber and Progress and raising OnPropertyChanged. On
 * success the page asks the wizard to move forward; any exception sends it back.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.UsageImport;
using static NORDABEX.UMS.Common.UsageImport.Enumerations;
using NORDABEX.UMS.Common.UsageImport.Models;
using NORDABEX.UMS.FWK.UI;
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;

namespace NORDABEX.UMS.Client.UsageImport.ViewModels
{
    public partial class UsageImportProcessingViewModel : WizardPageViewModel
    {
        #region Constructors

        /// <summary>
        /// The six steps counted by NumberOfSteps are the CurrentStepNumber increments in
        /// GetDataFromFiles, in each of the two GetDataFromCells calls, in PullPreviousAverages, in
        /// Calculate and in SortRecordTypesIntoSeperateLists, so a full run ends at step 6 of 6.
        /// </summary>
        public UsageImportProcessingViewModel()
        {
            Name = "Processing";
            Description = "Average calculations are being made.";
            IsProcessing = true;
            NumberOfSteps = 6;
            CurrentStepNumber = 0;
        }

        #endregion
        #region Properties

        /// <summary>
        /// The as cast yields null when the base form model is of another type, and the steps that
        /// read file paths and thresholds dereference this property directly.
        /// </summary>
        public UsageImportViewModel FormModel
        {
            get
            {
                return base.FormModel as UsageImportViewModel;
            }
        }

        /// <summary>
        /// Maps meter number to usage override and is rebuilt by PullPreviousAverages. Calculate
        /// treats a meter missing from it as MeterNotInUsageImport before checking anything else.
        /// </summary>
        private Dictionary<String, double> meterUsageOverridesDictionary;

        /// <summary>
        /// Maps meter number to the thousand-gallon multiplier of the unit on that meter's kept
        /// previous-file row. It is reset in GetDataFromFiles, and Calculate uses it to scale the
        /// dial maximum in the rollover case.
        /// </summary>
        private Dictionary<String, double> meterUnitMultipliers;


        public bool IsProcessing { get; set; }

        /// <summary>
        /// Fraction of the current step done, from 0 to 1, set in the loops as count divided by
        /// total.
        /// </summary>
        public decimal Progress { get; set; }

        public string ProcessMessage { get; set; }

        public int CurrentStepNumber { get; set; }

        public int NumberOfSteps { get; set; }

        /// <summary>
        /// The worker started by CalculateAverages; OnActivated aborts it when the page is reached
        /// by moving back.
        /// </summary>
        private Thread calculateAveragesThread;

        #endregion

        /// <summary>
        /// Because the thread is marked as background, it does not keep the process running once
        /// the foreground threads end.
        /// </summary>
        public void CalculateAverages()
        {
            calculateAveragesThread = new Thread(new ThreadStart(CalculateAveragesCore));
            calculateAveragesThread.IsBackground = true;
            calculateAveragesThread.Start();
        }

        #region Private Methods

        /// <summary>
        /// One cubic foot is about 7.48 US gallons, so multiplying cubic feet by this gives
        /// thousands of gallons: 1000 cubic feet become about 7.48.
        /// </summary>
        const double CUBICFOOTTOTHOUSANDGALLONSMULTIPLIER = 0.00748051948;
        /// <summary>
        /// 5000 gallons times this is 5 thousand gallons; both constants bring readings to one unit
        /// before they are subtracted.
        /// </summary>
        const double GALLONSTOTHOUSANDGALLONSMULTIPLIER = 0.001;

        /// <summary>
        /// These are 1-based column indexes into the worksheet array: MeterNumber is 3 and the rest
        /// follow, so UnitOfMeasurement is 8. Name is never read.
        /// </summary>
        enum Column
        {
            MeterNumber = 3,
            Name,
            ServiceAddress,
            ReadDate,
            Reading,
            UnitOfMeasurement
        };

        /// <summary>
        /// Any unit text without a C counts as gallons.
        /// </summary>
        enum UnitOfMeasurement
        {
            Gallons = 0,
            CubicFeet
        };

        #region Overrides of WizardPageViewModel

        /// <summary>
        /// Next stays disabled while IsProcessing is true; back is always allowed, and finish and
        /// cancel never are on this page.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return !IsProcessing;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        /// <summary>
        /// Arriving forward resets the step counter and starts a new run. Arriving via Back aborts
        /// the worker and empties the normal, warning and exception lists, leaving
        /// NotInFilesRecords and MetersWithNewCustomersRecords as they are.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.Next:
                    CurrentStepNumber = 0;
                    OnPropertyChanged(() => CurrentStepNumber);
                    CalculateAverages();
                    break;
                case MoveDirection.Back:
                    calculateAveragesThread.Abort();
                    this.FormModel.NormalCalculationRecords.Clear();
                    this.FormModel.WarningCalculationRecords.Clear();
                    this.FormModel.ExceptionCalculationRecords.Clear();
                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Results are copied onto FormModel only after all four steps succeed. Any exception in
        /// any step, including the remote calls and value conversions, ends in the same
        /// unreadable-file message and a request for the previous page.
        /// </summary>
        private void CalculateAveragesCore()
        {
            IsProcessing = true;
            ProcessMessage = string.Empty;
            OnPropertyChanged(() => ProcessMessage);
            OnPropertyChanged(() => IsProcessing);
            try
            {
                var data = GetDataFromFiles();
                data = PullPreviousAverages(data);
                data = Calculate(data);
                // The sort builds fresh lists, and the assignments below replace the form model's
                // lists rather than adding to them.
                UsageImportViewModel model = SortRecordTypesIntoSeperateLists(data);
                this.FormModel.NormalCalculationRecords = model.NormalCalculationRecords;
                this.FormModel.WarningCalculationRecords = model.WarningCalculationRecords;
                this.FormModel.ExceptionCalculationRecords = model.ExceptionCalculationRecords;
                this.FormModel.NotInFilesRecords = model.NotInFilesRecords;
                this.FormModel.MetersWithNewCustomersRecords = model.MetersWithNewCustomersRecords;
                RaiseRequestNextPage();
            }
            catch
            {
                MessageBox.Show("At least one input file could not be read");
                RaiseRequestBackPage();
            }
        }

        /// <summary>
        /// Reads both workbooks, then parses the new file before the previous one into one
        /// dictionary keyed by trimmed meter number, so each meter yields a single record holding
        /// both readings.
        /// </summary>
        private List<UsageAverageInfo> GetDataFromFiles()
        {
            IsProcessing = true;
            ProcessMessage = "Reading Files...";
            CurrentStepNumber++;
            OnPropertyChanged(() => ProcessMessage);
            OnPropertyChanged(() => IsProcessing);
            OnPropertyChanged(() => CurrentStepNumber);
            object[,] newReadingCells = GetCellsFromFile(FormModel.NewReadingFilePath);
            // This step has only two progress points: 0 after the first workbook and 1 after the
            // second.
            Progress = 0;
            OnPropertyChanged(() => Progress);
            object[,] previousReadingCells = GetCellsFromFile(FormModel.PreviousReadingFilePath);
            Progress = 1;
            OnPropertyChanged(() => Progress);
            Dictionary<String, UsageAverageInfo> records = new Dictionary<string, UsageAverageInfo>();
            meterUnitMultipliers = new Dictionary<string, double>();
            records = GetDataFromCells(newReadingCells, records, true);
            records = GetDataFromCells(previousReadingCells, records, false);
                
            return records.Values.ToList();
        }

        /// <summary>
        /// Reads the first sheet of the workbook into a 1-based [row, column] array, as Excel's
        /// used range gives it; Value (not Value2) hands a date cell over as a DateTime.
        /// </summary>
        private object[,] GetCellsFromFile(string filePath)
        {
            // Each call starts its own Excel instance. The finally block closes the workbook
            // without saving and quits Excel even when reading the range throws.
            var xlApp = new Excel.Application();
            var xlWorkBook = xlApp.Workbooks.Open(filePath);
            try
            {
                // Excel's collections are 1-based, so index 1 is the first sheet.
                Excel.Worksheet xlWorkSheet = xlWorkBook.Worksheets[1];
                return (object[,])xlWorkSheet.UsedRange.Value;
            }
            finally
            {
                xlWorkBook.Close(false);
                xlApp.Quit();
            }
        }

        /// <summary>
        /// Walks the array's first dimension with the loop variable named column and merges each
        /// row that has a meter number into records, which it mutates and returns. From the new
        /// file a meter keeps its latest dated row; from the previous file it keeps its earliest,
        /// so the pair spans the widest interval. A missing date is marked by DateTime.MinValue and
        /// a missing reading by -1.
        /// </summary>
        private Dictionary<String, UsageAverageInfo> GetDataFromCells(object[,] cells, Dictionary<String, UsageAverageInfo> records, bool isNewReading)
        {
            string meterNumber = null;
            DateTime readDate = DateTime.MinValue;
            string serviceAddress = null;
            double reading = -1;

            if (isNewReading)
            {
                ProcessMessage = "Parsing New File...";
            }
            else
            {
                ProcessMessage = "Parsing Previous File...";
            }
            CurrentStepNumber++;
            OnPropertyChanged(() => ProcessMessage);
            OnPropertyChanged(() => CurrentStepNumber);
            UnitOfMeasurement unitOfMeasurement;
            // Starting at 2 skips the first row of the 1-based array.
            int upperBound = cells.GetUpperBound(0);
            for (int column = 2; column <= upperBound; column++)
            {
                // Progress updates on every tenth index, so index 10 of 200 shows 0.05.
                if (column % 10 == 0)
                {
                    Progress = (decimal)column / (decimal)upperBound;
                    OnPropertyChanged(() => Progress);
                }
                // Rows with no meter number are ignored entirely.
                if (cells[column, (int)Column.MeterNumber] != null)
                {
                    meterNumber = cells[column, (int)Column.MeterNumber].ToString().Trim();
                
                    if (cells[column, (int)Column.ReadDate] != null)
                    {
                        // A date cell arrives as a DateTime; any other value must be text in
                        // yyyyMMdd form. A row whose date fails to parse is skipped, while an
                        // empty date cell keeps the row with MinValue.
                        try
                        {
                            if(cells[column, (int)Column.ReadDate] is DateTime)
                            {
                                readDate = (DateTime)cells[column, (int)Column.ReadDate];
                            }
                            else
                            {
                                readDate = DateTime.ParseExact(cells[column, (int)Column.ReadDate].ToString(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None);
                            }
                        }
                        catch
                        {
                            continue; // If read date is blank or not informataion meter information is no good. Move on to the next row
                        }
                    }
                    else
                    {
                        readDate = DateTime.MinValue;
                    }

                    if (cells[column, (int)Column.ServiceAddress] != null)
                    {
                        serviceAddress = cells[column, (int)Column.ServiceAddress].ToString();
                    }
                    else
                    {
                        serviceAddress = string.Empty;
                    }

                    if (cells[column, (int)Column.Reading] != null)
                    {
                        reading = Convert.ToDouble(cells[column, (int)Column.Reading]); 
                    }
                    else
                    {
                        reading = -1; 
                    }
                
                    if(cells[column, (int)Column.UnitOfMeasurement] != null)
                    {
                        string unitOfMeasurementString = cells[column, (int)Column.UnitOfMeasurement].ToString();
                        // Any C or c anywhere in the text selects cubic feet; everything else,
                        // including an empty cell, means gallons.
                        if(unitOfMeasurementString.Contains('C') || unitOfMeasurementString.Contains('c'))
                        {
                            unitOfMeasurement = UnitOfMeasurement.CubicFeet;
                        }
                        else
                        {
                            unitOfMeasurement = UnitOfMeasurement.Gallons;
                        }
                    }
                    else
                    {
                        unitOfMeasurement = UnitOfMeasurement.Gallons;
                    }
                    // The rollover check scales the dial maximum by the previous reading's multiplier.
                    double unitMultiplier = unitOfMeasurement == UnitOfMeasurement.CubicFeet ? CUBICFOOTTOTHOUSANDGALLONSMULTIPLIER : GALLONSTOTHOUSANDGALLONSMULTIPLIER;
                    // Only real readings are converted, so the -1 marker stays -1 and is still
                    // recognised in Calculate. For example, 1200 cubic feet become about 8.98
                    // thousand gallons.
                    if(reading >= 0)
                    {
                        if(unitOfMeasurement == UnitOfMeasurement.CubicFeet)
                        {
                            reading *= CUBICFOOTTOTHOUSANDGALLONSMULTIPLIER;
                        }
                        else
                        {
                            reading *= GALLONSTOTHOUSANDGALLONSMULTIPLIER;
                        }
                    }
                
                    if (records.ContainsKey(meterNumber))
                    {
                        records[meterNumber].MeterNumber = meterNumber;
                        if (isNewReading)
                        {
                            // A new-file row replaces the stored new reading only when it has a
                            // date later than the stored one; undated rows never replace it.
                            if (readDate != DateTime.MinValue && readDate > records[meterNumber].NewReadDate)
                            {
                                records[meterNumber].NewReadDate = readDate;
                                records[meterNumber].NewServiceAddress = serviceAddress;
                                records[meterNumber].NewReading = reading;
                            }
                        }
                        else
                        {
                            // A previous-file row replaces the stored one when no previous date is
                            // stored yet or when its own date is earlier. An undated row can
                            // therefore fill an empty slot but never displaces a dated one. The
                            // multiplier is stored only with the winning row, so it matches the
                            // kept previous reading.
                            if (records[meterNumber].PreviousReadDate == DateTime.MinValue || (readDate < records[meterNumber].PreviousReadDate && readDate != DateTime.MinValue) )
                            {
                                records[meterNumber].PreviousReadDate = readDate;
                                records[meterNumber].PreviousServiceAddress = serviceAddress;
                                records[meterNumber].PreviousReading = reading;
                                meterUnitMultipliers[meterNumber] = unitMultiplier;
                            }
                        }
                    }
                    else
                    {
                        // The first sighting of a meter creates its record; AccountNo keeps this
                        // value unless PullPreviousAverages finds an override row for the meter.
                        UsageAverageInfo tempRecord = new UsageAverageInfo();
                        tempRecord.MeterNumber = meterNumber;
                        tempRecord.AccountNo = "???";
                        if (isNewReading)
                        {
                            tempRecord.NewReadDate = readDate;
                            tempRecord.NewServiceAddress = serviceAddress;
                            tempRecord.NewReading = reading;
                        }
                        else
                        {
                            tempRecord.PreviousReadDate = readDate;
                            tempRecord.PreviousServiceAddress = serviceAddress;
                            tempRecord.PreviousReading = reading;
                            meterUnitMultipliers[meterNumber] = unitMultiplier;
                        }
                        records.Add(meterNumber, tempRecord);
                    }
                }
            }
            ProcessMessage = string.Empty;
            OnPropertyChanged(() => ProcessMessage);
            return records;
        }

        /// <summary>
        /// Assigns each record one CalculationResult by testing conditions in a fixed order, where
        /// the first match wins, and sets NewAverage as usage per 30 days. It needs
        /// meterUsageOverridesDictionary and meterUnitMultipliers already filled by the earlier
        /// steps.
        /// </summary>
        private List<UsageAverageInfo> Calculate(List<UsageAverageInfo> data)
        {
            ProcessMessage = "Calculating Averages...";
            CurrentStepNumber++;
            OnPropertyChanged(() => ProcessMessage);
            OnPropertyChanged(() => CurrentStepNumber);
            int count = 0;
            foreach (var record in data)
            {
                if(count % 10 == 0)
                {
                    Progress = ((decimal)count / (decimal)data.Count);
                    OnPropertyChanged(() => Progress);
                }
                // A meter without an override row gets the default usage before its readings are
                // looked at, even if both files contain it.
                if (!meterUsageOverridesDictionary.ContainsKey(record.MeterNumber))
                {
                    record.CalculationResult = CalculationResult.MeterNotInUsageImport;
                    record.NewAverage = FormModel.DefaultUsage;
                }
                else if (record.CustomerMoveInDate >= FormModel.MaxMoveInDayWithoutShowingAsNew)
                {
                    // Customers whose service started on or after the form's cutoff get the
                    // new-customer default instead of a computed average.
                    record.CalculationResult = CalculationResult.CustomerMovedIn;
                    record.NewAverage = FormModel.DefaultUsageForNewCustomer;
                }
                else if ((record.NewReadDate == DateTime.MinValue || record.NewReading == -1) && (record.PreviousReadDate == DateTime.MinValue || record.PreviousReading == -1)) 
                {
                    // Neither reading is usable here; a MinValue date and a -1 reading both count
                    // as absent.
                    record.CalculationResult = CalculationResult.NotInFiles;
                    record.NewAverage = FormModel.DefaultUsage;
                }
                else if (record.NewReadDate == DateTime.MinValue || record.NewReading == -1)
                {
                    record.CalculationResult = CalculationResult.NotInNewReadFile;
                    record.NewAverage = FormModel.DefaultUsage;
                }
                else if (record.PreviousReadDate == DateTime.MinValue || record.PreviousReading == -1)
                {
                    record.CalculationResult = CalculationResult.NotInPreviousReadFile;
                    record.NewAverage = FormModel.DefaultUsage;
                }
                else if (record.NewReading < record.PreviousReading)
                {
                    // A lower new reading is taken as the meter wrapping past its maximum. The
                    // dial count comes from the remote service, and -1 from it means no meter make
                    // is recorded.
                    int numDials = RemoteObjects.Invoke<IUsageImport, int>(x => x.GetNumDialsOnMeter(record.MeterNumber, AccessManager.CompanyID));
                    if(numDials == -1)
                    {
                        record.CalculationResult = CalculationResult.NoMakeEntered;
                        record.NewAverage = FormModel.DefaultUsage;
                    }
                    else
                    {
                        record.CalculationResult = CalculationResult.Rollover;
                        TimeSpan diff = record.NewReadDate - record.PreviousReadDate;
                        // Usage across the wrap is the dial maximum minus the previous reading
                        // plus the new one. With 4 dials read in gallons, 10^4 × 0.001 = 10
                        // thousand gallons; a previous reading of 9.5 and a new one of 0.3 give
                        // 0.5 + 0.3 = 0.8 used, held in the variable named previousReading.
                        double newDials = Math.Pow(10, numDials) * meterUnitMultipliers[record.MeterNumber] - record.PreviousReading;
                        double newReading = record.NewReading;
                        double previousReading = newDials + newReading;
                        // Usage is scaled to 30 days using the whole days of the span, so 0.8 over
                        // 60 days gives 0.4. A span under one day has Days 0 and falls back to the
                        // default usage.
                        double avgUsagePerMonth = diff.Days != 0 ? (previousReading / diff.Days) * 30 : FormModel.DefaultUsage;
                        record.NewAverage = avgUsagePerMonth;
                        double diffOfAverage = record.NewAverage - record.PreviousAverage;
                    }
                }
                else if ((record.NewReadDate - record.PreviousReadDate).TotalDays < FormModel.MinChangeInReadDatesWithoutWarning)
                {
                    // Readings closer together than the form's minimum gap still get a computed
                    // average but are flagged so they land with the warnings.
                    record.CalculationResult = CalculationResult.ReadingTooFrequent;
                    TimeSpan diff = record.NewReadDate - record.PreviousReadDate;
                    double reading = record.NewReading - record.PreviousReading;
                    double avgUsagePerMonth = diff.Days != 0 ? (reading / diff.Days) * 30 : FormModel.DefaultUsage;
                    record.NewAverage = avgUsagePerMonth;
                    double diffOfAverage = record.NewAverage - record.PreviousAverage;
                }
                else
                {
                    // For example, 6 thousand gallons over 60 days gives an average of 3.
                    record.CalculationResult = CalculationResult.Normal;
                    TimeSpan diff = record.NewReadDate - record.PreviousReadDate;
                    double reading = record.NewReading - record.PreviousReading;
                    double avgUsagePerMonth = diff.Days != 0 ? (reading / diff.Days) * 30 : FormModel.DefaultUsage;
                    record.NewAverage = avgUsagePerMonth;
                    double diffOfAverage = record.NewAverage - record.PreviousAverage;
                    // The new average is compared with the stored override. A previous average of
                    // 5, a new one of 9 and a limit of 3 give a change of 4, so the record becomes
                    // AverageIncreaseOverLimit; a change exactly equal to the limit stays Normal.
                    if(Math.Abs(diffOfAverage) > FormModel.MaxChangeInAverageWithoutWarning)
                    {
                        if(diffOfAverage > 0)
                        {
                            record.CalculationResult = CalculationResult.AverageIncreaseOverLimit;
                        }
                        else
                        {
                            record.CalculationResult = CalculationResult.AverageDecreaseOverLimit;
                        }
                    }
                }
                // Every branch, the default values included, passes through Round.
                record.NewAverage = Round(record.NewAverage);

                count++;
            }
            ProcessMessage = string.Empty;
            OnPropertyChanged(() => ProcessMessage);
            return data;
        }

        /// <summary>
        /// Values from 0 up to but not including 1 become 1; all others round to one decimal using
        /// .NET's default to-even midpoint rule. For example, 0.4 becomes 1 and 3.46 becomes 3.5,
        /// while negative values skip the floor, so -0.4 stays -0.4.
        /// </summary>
        double Round(double value)
        {
            if(value < 1 && value >= 0)
            {
                return 1;
            }
            return Math.Round(value, 1);
        }

        /// <summary>
        /// Distributes records into five lists on a new UsageImportViewModel: new customers,
        /// normal, warnings, not in files, and exceptions. The default case sends
        /// MeterNotInUsageImport, NoMakeEntered and the two single-file cases to the exceptions
        /// list.
        /// </summary>
        UsageImportViewModel SortRecordTypesIntoSeperateLists(List<UsageAverageInfo> data)
        {
            ProcessMessage = "Sorting By Result Type...";
            CurrentStepNumber++;
            OnPropertyChanged(() => ProcessMessage);
            OnPropertyChanged(() => CurrentStepNumber);
            UsageImportViewModel newViewModelWith4Lists = new UsageImportViewModel();
            int count = 0;
            foreach (var record in data)
            {
                if (count % 10 == 0)
                {
                    Progress = (decimal)count / (decimal)data.Count;
                    OnPropertyChanged(() => Progress);
                }
                switch (record.CalculationResult)
                {
                    case CalculationResult.CustomerMovedIn:
                        newViewModelWith4Lists.MetersWithNewCustomersRecords.Add(record);
                        break;
                    case CalculationResult.Normal:
                        newViewModelWith4Lists.NormalCalculationRecords.Add(record);
                        break;
                    case CalculationResult.AverageDecreaseOverLimit:
                    case CalculationResult.AverageIncreaseOverLimit:
                    case CalculationResult.NegativeAverage:
                    case CalculationResult.ReadingTooFrequent:
                    case CalculationResult.Rollover:
                        newViewModelWith4Lists.WarningCalculationRecords.Add(record);
                        break;
                    case CalculationResult.NotInFiles:
                        newViewModelWith4Lists.NotInFilesRecords.Add(record);
                        break;
                    default:
                        newViewModelWith4Lists.ExceptionCalculationRecords.Add(record);
                        break;
                }
                count++;
            }
            // Ordering by the result value groups records of the same kind together in the
            // exception and warning lists.
            newViewModelWith4Lists.ExceptionCalculationRecords = newViewModelWith4Lists.ExceptionCalculationRecords.OrderBy(o => o.CalculationResult).ToList();
            newViewModelWith4Lists.WarningCalculationRecords = newViewModelWith4Lists.WarningCalculationRecords.OrderBy(o => o.CalculationResult).ToList();
            ProcessMessage = string.Empty;
            OnPropertyChanged(() => ProcessMessage);
            return newViewModelWith4Lists;
        }

        /// <summary>
        /// Fetches the company's usage overrides from the remote service and joins them to the file
        /// records by meter number, giving each match its account number, move-in date and previous
        /// average. Override rows for meters absent from both files are added as new records with
        /// no read dates or readings set.
        /// </summary>
        private List<UsageAverageInfo> PullPreviousAverages(List<UsageAverageInfo> data)
        {
            ProcessMessage = "Pulling Previous Averages...";
            CurrentStepNumber++;
            Progress = 0;
            OnPropertyChanged(() => ProcessMessage);
            OnPropertyChanged(() => CurrentStepNumber);
            OnPropertyChanged(() => Progress);

            var dataTable = RemoteObjects.Invoke<IUsageImport, DataTable>(x =>
            x.GetUsageOverrides(AccessManager.CompanyID));
            meterUsageOverridesDictionary = new Dictionary<string, double>();
            for (int row = 0; row < dataTable.Rows.Count; row++)
            {
                string meterNumber = dataTable.Rows[row]["SerialNo"].ToString();
                double previousAverage = Convert.ToDouble(dataTable.Rows[row]["UsageOverride"]);
                string accountNo = dataTable.Rows[row]["AccountNo"].ToString();
                DateTime moveInDate = Convert.ToDateTime(dataTable.Rows[row]["DateServiceOn"]);
                // This is a linear search returning the first match; the file records hold one
                // entry per meter number because they came from a dictionary.
                var tempRecord = data.Where(o => o.MeterNumber == meterNumber).FirstOrDefault();
                if (tempRecord != null)
                {
                    tempRecord.PreviousAverage = previousAverage;
                    tempRecord.AccountNo = accountNo;
                    tempRecord.CustomerMoveInDate = moveInDate;
                }
                else
                {
                    UsageAverageInfo newRecord = new UsageAverageInfo();
                    newRecord.PreviousAverage = previousAverage;
                    newRecord.MeterNumber = meterNumber;
                    newRecord.AccountNo = accountNo;
                    newRecord.CustomerMoveInDate = moveInDate;
                    data.Add(newRecord);
                }

                // A meter listed twice in the table ends with the values of its last row, both in
                // this dictionary and on its record.
                if (meterUsageOverridesDictionary.ContainsKey(meterNumber))
                {
                    meterUsageOverridesDictionary[meterNumber] = previousAverage;
                }
                else
                {
                    meterUsageOverridesDictionary.Add(meterNumber, previousAverage);
                }
            }

            int i = 0;
            int countInData = data.Count();
            // This second pass gives records with no override a PreviousAverage of -1. Because i
            // is counted from 1, progress updates at 10, 20 and so on.
            foreach (var record in data)
            {
                i++;
                if (i % 10 == 0)
                {
                    Progress = (decimal)i / (decimal)countInData;
                    OnPropertyChanged(() => Progress);
                }
                if (meterUsageOverridesDictionary.ContainsKey(record.MeterNumber))
                {
                    record.PreviousAverage = meterUsageOverridesDictionary[record.MeterNumber];
                }
                else
                {
                    record.PreviousAverage = -1;
                }
            }
            ProcessMessage = string.Empty;
            OnPropertyChanged(() => ProcessMessage);
            return data;
        }

        
        #endregion Private Methods

    }
}
