using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// FileExchangeTypeViewModel
    /// </summary>
    public class FileExchangeTypeViewModel : ViewModelBase<FileExchangeType>
    {
        /// <summary>
        /// Values must match the FileExchangeTypeID values stored on the model, since each Is
        /// property compares against them.
        /// </summary>
        private enum FileExchangeTypeCode
        {
            IMPORT_LOCKBOX = 1,
            IMPORT_READINGS = 2,
            DATABASE_QUERY = 3,
            RUN_PROGRAM = 4,
            CALCULATE_BILLS = 5,
            AGED_RECEIVABLES_REPORT = 6,
            SCHEDULED_ACH = 7,
            EXPIRING_CC_NOTIFICATIONS = 8,
            EXPORT_GL_TRANSACTION_DETAIL = 9,
            CLOSE_BATCHES = 10
        }

        public FileExchangeTypeViewModel( FileExchangeType model )
            : base(model)
        {
        }

        /// <summary>
        /// Gets the file exchange type ID.
        /// </summary>
        /// <value>The file exchange type ID.</value>
        public int FileExchangeTypeID
        {
            get { return Model.FileExchangeTypeID; }
        }
        /// <summary>
        /// Gets the file exchange type desc.
        /// </summary>
        /// <value>The file exchange type desc.</value>
        public string FileExchangeTypeDesc
        {
            get { return Model.FileExchangeTypeDesc; }
        }

        /// <summary>
        /// Read-only; this view model exposes no setters.
        /// </summary>
        public bool IncludeTimeStampOnOutput
        {
            get { return Model.IncludeTimeStampOnOutput; }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is an import lockbox.
        /// </summary>
        public bool IsImportLockbox
        {
            // Exactly one Is property is true for a known ID; an ID outside 1 to 10 makes all of
            // them false.
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.IMPORT_LOCKBOX); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is an import reading.
        /// </summary>
        public bool IsImportReadings
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.IMPORT_READINGS); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is a database query.
        /// </summary>
        public bool IsDatabaseQuery
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.DATABASE_QUERY); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is an external program to execute.
        /// </summary>
        public bool IsExecuteProgram
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.RUN_PROGRAM); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is Calculate Bill.
        /// </summary>
        public bool IsCalculateBills
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.CALCULATE_BILLS); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is Aged Receivables Report .
        /// </summary>
        public bool IsAgedReceivablesReport
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.AGED_RECEIVABLES_REPORT); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is Scheduled ACH .
        /// </summary>
        public bool IsScheduledACH
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.SCHEDULED_ACH); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is Expiring CC Notifications .
        /// </summary>
        public bool IsExpiringCCNotifications
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.EXPIRING_CC_NOTIFICATIONS); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is Export GL Transaction Detail .
        /// </summary>
        public bool IsExportGLTransactionDetail
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.EXPORT_GL_TRANSACTION_DETAIL); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel is Close Batches .
        /// </summary>
        public bool IsCloseBatches
        {
            get { return (Model.FileExchangeTypeID == (int)FileExchangeTypeCode.CLOSE_BATCHES); }
        }

        /// <summary>
        /// Determines if the instance of FileExchangeTypeViewModel has a serialized model to accompany it.
        /// </summary>
        public bool HasSerializedModel
        {
            // Only the export GL transaction detail and close batches types report a serialized
            // model.
            get { return IsExportGLTransactionDetail || IsCloseBatches; }
        }
    }
}
