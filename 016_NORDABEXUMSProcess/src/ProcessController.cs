/*
 * Base for record-processing jobs run through StartProcess. A subclass implements Process and
 * PreLoadProcessData, while the base holds record counts, working and error records, export text
 * and e-mail statement data, exposed through properties and matching Get/Set methods. The session
 * context is captured at construction and installed on the running thread before Process runs.
 * GetProcessErrorRecords passes the error table through a stored procedure and falls back to the
 * raw table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.DAL;


namespace NORDABEX.UMS.Process
{
    public abstract class ProcessController : IProcessController
    {
        private int intTotalRecordCount;
        private int intProcessedRecordCount;
        private int intProcessID;
        private int intSessionID;
        private DataTable dtbProcessRecords;
        private DataTable dtbProcessErrorRecords;
        private string strEIExportData;
        /// <summary>
        /// Taken from SessionContext.CurrentContext at construction, so it reflects the creator's
        /// context, not that of whichever thread later calls StartProcess.
        /// </summary>
        private NORDABEX.UMS.Interfaces.SessionContext objContext;
        private System.Data.DataTable dtbEmailStatement = null;

        public ProcessController()
        {
            this.objContext = NORDABEX.UMS.Interfaces.SessionContext.CurrentContext;
        }


        public NORDABEX.UMS.Interfaces.SessionContext SessionContext
        {
            get
            {
                return objContext;
            }
        }

        public System.Data.DataTable EmailStatement
        {
            get
            {
                return dtbEmailStatement;
            }
            set
            {
                dtbEmailStatement = value;
            }
        }
        public abstract void Process();
        public abstract void PreLoadProcessData(string processXml);

        public int TotalRecordCount
        {
            get
            {
                return intTotalRecordCount;
            }
            set
            {
                intTotalRecordCount = value;
            }
        }

        public DataTable ProcessRecords
        {
            get
            {
                return dtbProcessRecords;
            }
            set
            {
                dtbProcessRecords = value;
            }
        }
        public DataTable ProcessErrorRecords
        {
            get
            {
                return dtbProcessErrorRecords;
            }
            set
            {
                dtbProcessErrorRecords = value;
            }
        }
        public string EIExportData
        {
            get
            {
                return strEIExportData;
            }
            set
            {
                strEIExportData = value;
            }
        }

        public void StartProcess()
        {
            //ThreadCurrentContext is an static property.
            NORDABEX.UMS.Interfaces.SessionContext.ThreadCurrentContext = this.SessionContext;
            try
            {
                // Because ThreadCurrentContext is set first, code inside Process reads the context
                // captured at construction even when StartProcess runs on another thread.
                Process();
            }
            catch (Exception ex)
            {
                // Exceptions are published and swallowed, so callers of StartProcess get no
                // failure signal and the counts stay where Process stopped.
                ExceptionManager.Publisher.Publish(ex);
            }
        }

        public int GetTotalRecordCount()
        {
            return intTotalRecordCount;
        }

        public void SetSessionID(int sessionID)
        {
            this.intSessionID = sessionID;
        }

        public void Increment()
        {
            // This count, read through GetProcessedRecordCount, gives progress against
            // TotalRecordCount, e.g. 40 of 200.
            this.intProcessedRecordCount = intProcessedRecordCount + 1;
        }
        public void SetProcessID(int processID)
        {
            intProcessID = processID;
        }
        public int GetProcessedRecordCount()
        {
            return intProcessedRecordCount;
        }

        public DataTable GetProcessRecords()
        {
            return dtbProcessRecords;
        }

        public int GetProcessID()
        {
            return intProcessID;
        }

        public virtual int GetSessionID()
        {
            return intSessionID;
        }

        public virtual void StopProcess()
        {
            // Marks the job finished by making processed equal total, e.g. 57 of 200 becomes 200
            // of 200; this method does not interrupt Process.
            this.intProcessedRecordCount = this.intTotalRecordCount;
        }
        /// <summary>
        /// Passes the error records as XML to a stored procedure and returns its
        /// result, or the original error records when the result is empty.
        /// </summary>
        /// <returns>datatable</returns>
        public virtual DataTable GetProcessErrorRecords()
        {
            string xmlProcessError = null;
            SqlParameter param;
            if(dtbProcessErrorRecords != null)
            {
                // The table is renamed in place, so the stored error table keeps the name
                // ErrorReport after this call; that name becomes the row element name in the XML.
                dtbProcessErrorRecords.TableName = "ErrorReport";
                DataSet ds = new DataSet();
                // A copy is added because a DataTable can belong to only one DataSet, and the
                // original stays out of this temporary set.
                ds.Tables.Add(dtbProcessErrorRecords.Copy());
                xmlProcessError = ds.GetXml();
            }

                // When no error records are set, the parameter value stays null and the procedure
                // is still called.
                param = new SqlParameter("@i_CustLocXml", SqlDbType.NText);
                param.Value = xmlProcessError;

            //FCL
            NORDABEX.UMS.FCL.DAL.SQLHelperEX sqlHelper = new NORDABEX.UMS.FCL.DAL.SQLHelperEX();
            DataTable dtPEROk = sqlHelper.ExecuteDataTable("cusip_ProcessErrorRecords_rd", new SqlParameter[] { param });
            if (dtPEROk == null || dtPEROk.Rows.Count == 0)
                return dtbProcessErrorRecords;
            return dtPEROk;
        }

        public string GetEIExportData()
        {
            return EIExportData;
        }


        public DataTable GetEmailStatementData()
        {
            return this.EmailStatement;
        }
    }
}
