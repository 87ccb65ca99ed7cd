/*
 * Collects the rows of a DataTable into in-memory text, in the format named by the loaded
 * configuration, and tracks progress and rejected rows. The constructor reads the configuration
 * into an Application. LoadProcessRecords then supplies the rows, the total and an empty error
 * table with the same columns. StartProcess runs Process, which picks a fixed-width or delimited
 * format writer; that writer calls back into Write, WriteLine and Increment for each row. FileText
 * stays empty until the processed count reaches the total, and the Started, Stopped and Completed
 * events report each step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using NORDABEX.UMS.SDK.Server.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	public class FileWriter : IFileWriter
	{
		#region	Fields

		private DataTable dtbRecords;
		/// <summary>
		/// Advanced only by format writers through Increment, or set to the total by StopProcess.
		/// </summary>
		private int intProcessedRecords;
		private StringWriter writer;
		/// <summary>
		/// Backing buffer of writer; it keeps the text after writer is closed, and FileText reads
		/// from it.
		/// </summary>
		private StringBuilder sb;
		private IApplication appExport;
		private DataTable dtbErrorRecords;
		private int intTotalRecords;
		private string strConfigPath;
		private string strApplicationName;
		private int intProcessID;
		private FileProcessStatus fpStatus;

		#endregion

		#region	Events

		private event FileProcessEventHandler evtProcessStarted;
		private event FileProcessEventHandler evtProcessStopped;
		private event FileProcessEventHandler evtProcessCompleted;

		#endregion

		#region	Constructor

		public FileWriter( string configFilePath, string applicationName )
		{
			strConfigPath = configFilePath;
			strApplicationName = applicationName;

			//	Create storage for file data
			sb = new StringBuilder();
			writer = new StringWriter(sb);
			appExport = new Application();
			fpStatus = FileProcessStatus.None;

			appExport.ReadConfigurationFile(configFilePath, applicationName);
		}

		#endregion

		#region	Interface Properties

		public int ProcessID
		{
			get { return intProcessID; }
			set { intProcessID = value; }
		}

		public int TotalRecords
		{
			get { return intTotalRecords; }
		}

		public int ProcessedRecords
		{
			get { return intProcessedRecords; }
		}

		public string ConfigFilePath
		{
			get { return strConfigPath; }
			set { strConfigPath = value; }
		}

		public string ApplicationName
		{
			get { return strApplicationName; }
			set { strApplicationName = value; }
		}

		public IApplication Application
		{
			get { return appExport; }
			set { appExport = value; }
		}

		public string FileText
		{
			get
			{
				// Partial output is held back: with 10 rows and 7 processed this returns an empty
				// string, and after the tenth Increment it returns the whole text.
				if (intProcessedRecords < intTotalRecords || sb == null)
					return string.Empty;
				else
					return sb.ToString();
			}
			// The setter ignores the value, so the text can only come from the writer.
			set { }
		}

		public FileProcessStatus Status
		{
			get { return fpStatus; }
		}

		public DataTable ErrorRecords
		{
			get { return dtbErrorRecords; }
		}

		#endregion

		#region	IProcessor Implementation

		public void LoadProcessRecords( System.Data.DataTable records )
		{
			// A null table is ignored, which leaves status and totals unchanged and raises no
			// event.
			if (records == null)
				return;

			dtbRecords = records;
			dtbErrorRecords = dtbRecords.Clone();
			dtbErrorRecords.Clear();
			intTotalRecords = dtbRecords.Rows.Count;
			fpStatus = FileProcessStatus.Started;
			OnProcessStarted(new FileProcessEventArgs(this));
		}

		public void StopProcess()
		{
			fpStatus = FileProcessStatus.Stopped;

			//	Close the writer to flush the remaining data and
			//	then clean up the resources.
			if (writer != null)
			{
				writer.Close();
				writer.Dispose();
			}

			// The event arguments are built before the processed count is forced to the total. A
			// stop before the end therefore passes an empty FileText, while the property returns
			// the partial text afterwards.
			FileProcessEventArgs fpe = new FileProcessEventArgs(this.Status, this.TotalRecords,
				this.ProcessedRecords, this.FileText);

			//	Mark all the records as processed
			intProcessedRecords = intTotalRecords;

			OnProcessStopped(fpe);
		}

		public void StartProcess()
		{
			fpStatus = FileProcessStatus.InProgress;
			// A null result means no format writer matched. StopProcess has already set the status
			// and raised ProcessStopped by then, so Completed is not raised.
			if (this.Process() == null)
				return;
			fpStatus = FileProcessStatus.Completed;

			OnProcessCompleted(new FileProcessEventArgs(this));
		}

		public string Process()
		{
			IFileFormatWriter fileFormatWriter = CreateFormatWriter();

			if (fileFormatWriter == null)
			{
				StopProcess();
				return null;
			}

			fileFormatWriter.Write(dtbRecords);

			//	Close the writer to flush the remaining data and
			//	then clean up the resources.
			writer.Close();
			// The writer is closed here, so the same instance cannot write a second file, since
			// writes to a closed StringWriter throw.
			writer.Dispose();

			return FileText;
		}

		public DataTable GetErrorRecords()
		{
			return dtbErrorRecords;
		}

		#endregion

		#region	IFileProcessor Implementation

		public void Increment()
		{
			intProcessedRecords += 1;
		}

		public void Write( StringBuilder builder )
		{
			writer.Write(builder);
		}

		public void WriteLine( StringBuilder builder )
		{
			writer.WriteLine(builder);
		}

		#endregion

		#region	Event Handlers

		public event FileProcessEventHandler ProcessStarted
		{
			add { evtProcessStarted = (FileProcessEventHandler)System.Delegate.Combine( evtProcessStarted, value); }
			remove { evtProcessStarted = (FileProcessEventHandler)System.Delegate.Remove(evtProcessStarted, value); }
		}

		public event FileProcessEventHandler ProcessStopped
		{
			add { evtProcessStopped = (FileProcessEventHandler)System.Delegate.Combine( evtProcessStopped, value); }
			remove { evtProcessStopped = (FileProcessEventHandler)System.Delegate.Remove(evtProcessStopped, value); }
		}

		public event FileProcessEventHandler ProcessCompleted
		{
			add { evtProcessCompleted = (FileProcessEventHandler)System.Delegate.Combine(evtProcessCompleted, value); }
			remove { evtProcessCompleted = (FileProcessEventHandler)System.Delegate.Remove(evtProcessCompleted, value); }
		}

		protected virtual void OnProcessStarted( FileProcessEventArgs fpe )
		{
			if (evtProcessStarted != null)
				evtProcessStarted(this, fpe);
		}

		protected virtual void OnProcessStopped( FileProcessEventArgs fpe )
		{
			if (evtProcessStopped != null)
				evtProcessStopped(this, fpe);
		}

		protected virtual void OnProcessCompleted( FileProcessEventArgs fpe )
		{
			if (evtProcessCompleted != null)
				evtProcessCompleted(this, fpe);
		}

		#endregion

		#region	Private Methods

		private IFileFormatWriter CreateFormatWriter()
		{
			// Only the fixed-width and delimited formats have writers; any other format gives
			// null.
			switch (this.Application.Format)
			{
				case FileFormat.FixedWidth:
					return new FixedWidthFileWriter(this);
				case FileFormat.Delimited:
					return new DelimitedFileWriter(this);
			}

			return null;
		}


		#endregion
	}
}
