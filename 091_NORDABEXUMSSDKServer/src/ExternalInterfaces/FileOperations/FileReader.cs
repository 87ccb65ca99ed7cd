/*
 * Reads text line by line and parses it into a tree of FileDataRecord objects, following a
 * configured application layout. The constructor loads the configuration and wraps the input.
 * LoadProcessRecords or LoadProcessRecordsNonRecursive then creates ApplicationRecord, reads the
 * first line and walks the root section. Each section parse consumes lines through ReadLine, fills
 * field values through ParseFieldValue and attaches records as children or trailers. Current,
 * CurrentDelimited and the line counter are state shared by every parse step, and ReadLine is what
 * advances them. Status changes raise the Started, Stopped and Completed events.
 */
using System;
using System.IO;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Process;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
    public class FileReader : ProcessControllerEx, IFileReader
    {
        private TextReader _reader;
        private FileProcessEventHandler _processStarted;
        private FileProcessEventHandler _processStopped;
        private FileProcessEventHandler _processCompleted;
        private long _lineNum;
        private Stack<Action> _fileParseStack;

        /// <summary>
        /// Also keeps the full text in FileText so event arguments can report it; the constructor
        /// that takes a file leaves FileText unset.
        /// </summary>
        public FileReader(string configXml, string applicationName, string fileText):this(configXml,applicationName,new StringReader(fileText))
        {
            this.FileText = fileText;
        }

        /// <summary>
        /// The file is opened with FileInfo.OpenText, which reads it as UTF-8.
        /// </summary>
        public FileReader(string configXml, string applicationName, FileInfo file)
            : this(configXml, applicationName, file.OpenText())
        {
        }

        /// <summary>
        /// TextReader.Synchronized serialises concurrent calls on the reader. The configuration is
        /// parsed here, so a bad configuration or an unknown application name throws SDKException
        /// from the constructor.
        /// </summary>
        private FileReader(string configXml, string applicationName, TextReader stream)
        {
            _reader = TextReader.Synchronized(stream);
            ApplicationName = applicationName;
            Application = new Application();
            (Application as Application).ReadConfigurationXml(configXml, ApplicationName);
            Status = FileProcessStatus.None;
            _fileParseStack = new Stack<Action>();
        }

        public event FileProcessEventHandler ProcessStarted
        {
            add { this._processStarted += value; }
            remove { this._processStarted -= value; }
        }

        public event FileProcessEventHandler ProcessStopped
        {
            add { this._processStopped += value; }
            remove { this._processStopped -= value; }
        }

        public event FileProcessEventHandler ProcessCompleted
        {
            add { this._processCompleted += value; }
            remove { this._processCompleted -= value; }
        }

        public int TotalRecords
        {
            get { return base.TotalRecordCount; }
        }

        public int ProcessedRecords
        {
            get { return base.ProcessedRecordCount; }
        }

        public int ProcessID
        {
            get;
            set;
        }

        public string ApplicationName
        {
            get;
            set;
        }

        public IApplication Application
        {
            get;
            set;
        }

        public FileProcessStatus Status
        {
            get;
            private set;
        }

        public DataTable ErrorRecords
        {
            get;
            private set;
        }

        public DataTable GetErrorRecords()
        {
            return ErrorRecords;
        }

        public string FileText
        {
            get;
            set;
        }

        public virtual string Current
        {
            get;
            private set;
        }

        public virtual string[] CurrentDelimited
        {
            get;
            private set;
        }

        public FileDataRecord ApplicationRecord
        {
            get;
            private set;
        }

        public long LineNumber
        {
            get { return _lineNum; }
        }

        /// <summary>
        /// Zero means there is nothing to parse, and it ends every parse loop. In delimited mode
        /// this counts split parts, so an empty line still counts 1. In fixed-width mode an empty
        /// line gives 0 and stops parsing just as the end of input does.
        /// </summary>
        public int CurrentLength
        {
            get
            {
                if (Application.Format == FileFormat.Delimited)
                {
                    if (CurrentDelimited == null)
                        return 0;
                    else
                        return CurrentDelimited.Count();
                }
                else
                {
                    if (string.IsNullOrEmpty(Current))
                        return 0;
                    else
                        return Current.Length;
                }
            }
        }

        /// <summary>
        /// Reads the first line before parsing so the recursive parser starts with a current line,
        /// and builds the tree under a fresh ApplicationRecord.
        /// </summary>
        public void LoadProcessRecords(DataTable records)
        {
            ApplicationRecord = new FileDataRecord();
            ReadLine();
            StartParsingFile(Application.Section, ApplicationRecord, null, false);
        }

        /// <summary>
        /// Parses consecutive lines that belong to section s, attaching one record per line to
        /// parent, or to parent's trailer when isTrailer is set. Each processed line recurses with
        /// the same section, so call depth grows by one for every line read.
        /// </summary>
        private void StartParsingFile(ISection s, FileDataRecord parent, FileDataRecord record, bool isTrailer)
        {
            while (CurrentLength > 0)
            {
                bool bFound = true;
                // A tracking section needs a field whose Name equals TrackingFieldName and whose
                // IsTrackingField is set; the parsed value of that field decides whether the
                // current line belongs to this section.
                if (s.IsTrackingSection)
                {
                    var IField = s.Fields.Where(f => f.Name == s.TrackingFieldName && f.IsTrackingField).FirstOrDefault();

                    IField.Value = ParseFieldValue(IField, s);
                    string value = IField.Value as string;
                    // A match starts a new record for this line and stores the tracking value
                    // under the field's MappingName.
                    if (value == IField.MappingName)
                    {
                        record = new FileDataRecord();
                        record.LineNumber = LineNumber;
                        if (isTrailer)
                            parent.Trailer = record;
                        else
                            parent.Children.Add(record);
                        record[IField.MappingName] = IField.Value;
                    }
                    else
                    {
                        bFound = false;
                        // Otherwise the line is handed to the child sections whose
                        // TrackingFieldName equals the parsed value, with this section's last
                        // record as their parent, and this call stops.
                        s.Sections.Where(t => t.TrackingFieldName == value).Do(p => StartParsingFile(p, record, null, false));
                        return;
                    }
                }
                else
                {
                    // For a section that is not a tracking section, the record is cleared so that
                    // every line gets a new record below.
                    if (record != null)
                        record = null;
                }
                if (bFound)
                {
                    if (record == null)
                    {
                        record = new FileDataRecord();
                        record.LineNumber = LineNumber;
                        if (isTrailer)
                            parent.Trailer = record;
                        else
                            parent.Children.Add(record);
                    }
                    // Assigning Value runs the field's import or export rules, so the record
                    // stores the converted value rather than the raw text.
                    s.Fields.Where(f => !f.IsTrackingField).Do(f =>
                    {
                        f.Value = ParseFieldValue(f, s);
                        record[f.MappingName] = f.Value;
                    });
                    // The next line is read before recursing, so the nested call sees the
                    // following line.
                    ReadLine();

                    StartParsingFile(s, parent, record, false);
                }
                else
                    if (!s.IsTrackingSection)
                        s.Sections.Do(p => StartParsingFile(p, record, null, false));

                // After the section's lines, its footer section, if there is one, is parsed with
                // the last record as parent and stored as that record's trailer.
                if (s.FooterSection != null)
                    StartParsingFile(s.FooterSection, record, null, true);
            }
        }

        /// <summary>
        /// Builds the same kind of tree as LoadProcessRecords but drives it with an explicit stack
        /// of pending parse actions, so call depth does not grow with the number of lines. The loop
        /// pops and runs actions until none remain, and running actions may push more.
        /// </summary>
        public void LoadProcessRecordsNonRecursive()
        {
            ApplicationRecord = new FileDataRecord();
            _fileParseStack.Clear();
            ReadLine();
            StartParsingFilePushToStack(Application.Section, ApplicationRecord, null, false);

            while (_fileParseStack.Count > 0)
            {
                _fileParseStack.Pop().Invoke();
            }
        }

        private void StartParsingFileNonRecursive(ISection s, FileDataRecord parent, FileDataRecord record, bool isTrailer)
        {
            // Once input is exhausted, pending actions return at once, which lets the loop empty
            // the stack.
            if (CurrentLength <= 0)
            {
                return;
            }

            //If the section is a tracking section, only run from here
            IField trackingField = null;
            if (s.IsTrackingSection)
            {
                //Parse the field, check to see if the tracking field is equal to the mapping name
                trackingField = s.Fields.Where(f => f.Name == s.TrackingFieldName && f.IsTrackingField).First();
                trackingField.Value = ParseFieldValue(trackingField, s);
                string value = trackingField.Value as string;

                //Check to see if any sub sections of the parent section have the same name, if so, process them - don't create a new file data record unless the one before has no children
                //A little hard to wrap your head around this logic, you'll have to go grab a fresh pot of coffee
                //What I found was it was easiest thinking of sections that are tracking sections as type none sections in terms of how you parse them
                if (value != trackingField.MappingName)
                {
                    // Each matching child section is pushed, so when several match, the one pushed
                    // last runs first.
                    s.Sections.Where(t => t.TrackingFieldName == value).Do(p => StartParsingFilePushToStack(p, record, null, false));

                    return;
                }

                //If we don't go down the path of a section tracking section, then we can create a new file data record and relate as it's found where it's found within the application section mappings from the XML configuration file
            }

            // Every call here that passes the tracking check creates a new record. The incoming
            // record argument is only used above, as the parent passed to child sections.
            record = new FileDataRecord()
            {
                LineNumber = LineNumber
            };

            if (isTrailer)
            {
                parent.Trailer = record;
            }
            else
            {
                parent.Children.Add(record);
            }

            //If the current section was a tracking section, update fileDataRecord to use the mapping name
            if (trackingField != null)
            {
                record[trackingField.MappingName] = trackingField.Value;
            }

            s.Fields.Where(f => !f.IsTrackingField).Do(f =>
            {
                f.Value = ParseFieldValue(f, s);
                record[f.MappingName] = f.Value;
            });

            ReadLine();
            // The continuation for the next line is pushed before the footer. On the last-in
            // first-out stack the footer action therefore runs first and sees the next line before
            // this section does.
            StartParsingFilePushToStack(s, parent, record, false);

            if (s.FooterSection != null)
            {
                StartParsingFilePushToStack(s.FooterSection, record, null, true);
            }
        }

        /// <summary>
        /// Defers the parse instead of calling it, capturing the arguments in a closure that the
        /// drain loop invokes later.
        /// </summary>
        private void StartParsingFilePushToStack(ISection s, FileDataRecord parent, FileDataRecord record, bool isTrailer) => _fileParseStack.Push(() => StartParsingFileNonRecursive(s, parent, record, isTrailer));

        /// <summary>
        /// Returns the raw text of one field in the current line, or null when the field lies
        /// beyond it. In delimited mode StartPosition is a zero-based column index: for "a,b,c",
        /// position 2 gives "c" and position 3 gives null.
        /// </summary>
        private string ParseFieldValue(IField f, ISection s)
        {
            if (Application.Format == FileFormat.Delimited)
            {
                // The check is against the actual split count of the current line.
                if (f.StartPosition >= CurrentLength) return null;

                return CurrentDelimited[f.StartPosition];
            }
            else
            {
                // Fixed-width StartPosition is one-based, e.g. start 1 and size 5 reads characters
                // 0 to 4. A field ending exactly at the last character is within range.
                if (f.StartPosition - 1 + f.Size > CurrentLength) return null;

                return Current.Substring(f.StartPosition - 1, f.Size);
            }
        }

        public void StartProcess()
        {
            this.UpdateStatus(FileProcessStatus.Started);
        }

        public void StopProcess()
        {
            this.UpdateStatus(FileProcessStatus.Stopped);
        }

        /// <summary>
        /// Advances to the next line and updates the shared current-line state. The line counter
        /// rises only when a line is read. At end of input the reader is disposed and replaced with
        /// TextReader.Null, so later calls keep returning null and CurrentLength stays 0.
        /// </summary>
        public string ReadLine()
        {
            var current = _reader.ReadLine();
            if (current != null)
                Interlocked.Increment(ref _lineNum);
            else
            {
                _reader.Dispose();
                _reader = TextReader.Null;
            }

            if (Application.Format == FileFormat.Delimited)
            {
                // String.Split takes no account of quotes, so a,"b,c" splits into three parts.
                CurrentDelimited = current != null ? current.Split(Application.Delimiter) : null;
                Current = null;
            }
            else
            {
                Current = current;
                CurrentDelimited = null;
            }
            return current;
        }

        protected virtual void OnProcessStarted()
        {
            this.OnFileProcessEvent(this._processStarted);
        }

        protected virtual void OnProcessStopped()
        {
            this.OnFileProcessEvent(this._processStopped);
        }

        protected virtual void OnProcessCompleted()
        {
            this.OnFileProcessEvent(this._processCompleted);
        }

        /// <summary>
        /// Each event gets fresh arguments built from this reader, so handlers see the status and
        /// counts at the moment it fires.
        /// </summary>
        private void OnFileProcessEvent(FileProcessEventHandler handler)
        {
            FileProcessEventHandler temp = handler;

            if (temp != null)
                temp(this, new FileProcessEventArgs(this));
        }

        /// <summary>
        /// Status is set first so that handlers reading it see the new value; None and InProgress
        /// raise no event.
        /// </summary>
        private void UpdateStatus(FileProcessStatus s)
        {
            this.Status = s;

            switch (this.Status)
            {
                case FileProcessStatus.None:
                    break;
                case FileProcessStatus.Started:
                    this.OnProcessStarted();
                    break;
                case FileProcessStatus.InProgress:
                    break;
                case FileProcessStatus.Stopped:
                    this.OnProcessStopped();
                    break;
                case FileProcessStatus.Completed:
                    this.OnProcessCompleted();
                    break;
            }
        }

        protected override void ProcessCore(object data)
        {
            // The Started event fires before parsing, and the status ends as Completed.
            this.StartProcess();
            // Uses the recursive parser, not LoadProcessRecordsNonRecursive.
            this.LoadProcessRecords(data as DataTable);
            this.UpdateStatus(FileProcessStatus.Completed);
        }

        public DataTable CreateDataTable(List<FileDataRecord> records)
        {
            DataTable dtRecords = new DataTable();
            // Columns come from the root section's first Length fields, named by Name. Records are
            // keyed by MappingName, so lookups use MappingName.
            for (int i = 0; i < Application.Section.Length; i++)
            {
                // Adding two fields with the same Name throws DuplicateNameException, so the root
                // fields in this range need distinct names.
                dtRecords.Columns.Add(Application.Section.Fields[i].Name);
            }

            // Each record becomes one row, and a MappingName that is missing from the record reads
            // as null through the indexer.
            foreach (FileDataRecord record in records)
            {
                DataRow dr = dtRecords.NewRow();
                for (int i = 0; i < Application.Section.Length; i++)
                {
                    dr[Application.Section.Fields[i].Name] = record[Application.Section.Fields[i].MappingName];
                }
                dtRecords.Rows.Add(dr);
            }

            return dtRecords;
        }

        /// <summary>
        /// Lists the MappingName of every field in the root section, one row each and in field
        /// order, covering all fields rather than only the first Length.
        /// </summary>
        public DataTable ReturnConfigColumns()
        {
            DataTable returnTable = new DataTable();
            returnTable.Columns.Add("ConfigColumns");

            foreach (IField field in Application.Section.Fields)
            {
                DataRow dr = returnTable.NewRow();
                dr["ConfigColumns"] = field.MappingName;
                returnTable.Rows.Add(dr);
            }

            return returnTable;
        }
    }
}
