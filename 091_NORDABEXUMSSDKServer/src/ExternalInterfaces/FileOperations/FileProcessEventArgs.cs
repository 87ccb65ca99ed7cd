/*
 * Carries a snapshot of a file process's status, record counts and file text for event handlers.
 * The constructor that takes a processor copies its values at the moment of the call. Later
 * progress therefore does not change an args object that has already been handed out.
 */
using System;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    public class FileProcessEventArgs : EventArgs
    {
        private FileProcessStatus fpStatus;
        private int intTotalRecords;
        private int intProcessedRecords;
        private string strFileText;

        public FileProcessEventArgs(FileProcessStatus status, int totalRecords, int processedRecords, string fileText)
        {
            this.fpStatus = status;
            this.intTotalRecords = totalRecords;
            this.intProcessedRecords = processedRecords;
            this.strFileText = fileText;
        }

        public FileProcessEventArgs(IFileProcessor processor)
        {
            this.fpStatus = processor.Status;
            this.intTotalRecords = processor.TotalRecords;
            this.intProcessedRecords = processor.ProcessedRecords;
            this.strFileText = processor.FileText;
        }

        public FileProcessStatus Status
        {
            get { return fpStatus; }
        }

        public int TotalRecords
        {
            get { return intTotalRecords; }
        }

        public int ProcessedRecords
        {
            get { return intProcessedRecords; }
        }

        public string FileText
        {
            get { return strFileText; }
        }
    }
}
