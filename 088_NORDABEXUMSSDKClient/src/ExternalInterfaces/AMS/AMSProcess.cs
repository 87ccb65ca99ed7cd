/*
 * A Windows Forms dialog that sends customer records to a message system provider, either as an
 * export file, a direct send or a scheduled broadcast. On load it queues a background fetch of the
 * provider list and affected customers, then binds them on the UI thread. Choosing a provider
 * reads its capability flags, which decide which options are shown and whether the base form
 * tracks a server process. Process either saves a scheduled broadcast or starts a server process.
 * The base form then uses the returned ID through GetTotalRecords, QueryStatus and
 * OnProcessComplete, which collects errors, writes any export file and shuts the process down.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Threading;
using AMSType = NORDABEX.UMS.Shared.Models.AMS.AMSType;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS
{
    /// <summary>
    ///     This class provides facility for third-party CDRouter applications(Statement Rendering, Digital etc) to create export
    ///     files which can be imported by CDRouter
    /// </summary>
    public class AMSProcess : NordabexBaseProcessForm
    {
        /// <summary>
        /// Current provider type; starts as Export and is replaced by the constructor argument or
        /// by the row chosen in the type combo.
        /// </summary>
        private AMSType enmAMSType;
        private MessageType enmMessageType;
        /// <summary>
        /// Limit query passed in by the caller; when null, CreateRequest leaves out the limit,
        /// email and phone elements.
        /// </summary>
        private string strLimitOptions;
        private AMSExportType enmExportType;
        /// <summary>
        /// Kept as an int so Interlocked can swap it; nonzero means a load or process is running.
        /// </summary>
        private int _isProcessing = 0;
        private System.ComponentModel.IContainer components;

        #region Extensibility Methods

        /// <summary>
        ///     Initializes a new instance of the AMSProcess class.
        /// </summary>
        public AMSProcess()
        {
            InitializeComponent();

            enmAMSType = AMSType.Export;
            enmExportType = AMSExportType.File;
        }

        /// <summary>
        ///     Initializes a new instance of the AMSProcess class.
        /// </summary>
        /// <param name="limits">queries that can be given to filter eligible customers</param>
        public AMSProcess(string limits) : this()
        {
            strLimitOptions = limits;
        }

        /// <summary>
        ///     Initializes a new instance of the AMSProcess class.
        /// </summary>
        /// <param name="limits">limit query to filter eligible customers</param>
        /// <param name="amsType">includes Invalid Address 1-Export file,
        ///     Fax 2-External Fax System,
        ///     IVR 3-Voice Messenger,
        ///     Tapecut 4-Tape Cut File,
        ///     Email 5-Email,
        ///     SMS 6-SMS</param>
        public AMSProcess(string limits, AMSType amsType) : this(limits)
        {
            enmAMSType = amsType;
        }

        public AMSProcess(string limits, AMSType amsType, AMSExportType exportType) : this(limits, amsType)
        {
            this.enmExportType = exportType;
        }
        /// <summary>
        ///     Initializes a new instance of the AMSProcess class.
        /// </summary>
        /// <param name="limits">limit query to filter eligible customers</param>
        /// <param name="amsType">Includes Invalid Address 1-Export file,
        ///     Fax 2-External Fax System,
        ///     IVR 3-Voice Messenger,
        ///     Tapecut 4-Tape Cut File,
        ///     Email 5-Email,
        ///     SMS 6-SMS</param>
        /// <param name="exportType">refer NORDABEX_CDR_AMSExportType table for the descriptions Eg.Statement Rendering/Digital or Other
        ///     DMA
        /// </param>
        /// <param name="markAsPrinted">used to store flag like(true/false) to decide whether the records should mark as printed.</param>
        public AMSProcess(string limits, AMSType amsType, AMSExportType exportType, bool markAsPrinted) : this(limits, amsType, exportType)
        {
            this.MarkAsPrinted = markAsPrinted;
        }


        #endregion

        #region Private Properties

        /// <summary>
        /// Busy flag that also drives the UI: setting it updates the counter, then runs
        /// SetControlStates on the UI thread, marshalling through Invoke when a worker thread sets
        /// it.
        /// </summary>
        private bool IsProcessingAms
        {
            get { return _isProcessing > 0; }
            set
            {
                if (value)
                    Interlocked.Exchange(ref _isProcessing, 1);
                else
                    Interlocked.Exchange(ref _isProcessing, 0);

                // The setter is called from the preload worker's finally block, so control changes
                // must be marshalled before touching any control.
                if (InvokeRequired)
                {
                    Invoke(new System.Action<bool>(SetControlStates), value);
                    return;
                }

                SetControlStates(value);
            }
        }

        #endregion

        /// <summary>
        /// Provider capability bit flags; recomputed in SetControlStates and AMSSelectionChanged
        /// from the current enmAMSType and read only through HasCapabilities.
        /// </summary>
        private AmsProviderCapabilities Capabilities {get; set; }
        /// <summary>
        /// Row count of AffectedCustomers, first cached by the preload and refreshed by Process
        /// before the confirmation prompt.
        /// </summary>
        private int NumberOfRecords { get; set; }
        private DataTable AffectedCustomers { get; set; }
        /// <summary>
        /// Error rows returned by the server for the last completed process; null until
        /// OnProcessComplete runs.
        /// </summary>
        public DataTable dtbErrorRecs { get; private set; }
        /// <summary>
        /// False unless the four-argument constructor sets it; passed unchanged to ProcessAMS.
        /// </summary>
        public bool MarkAsPrinted { get; private set; }

        /// <summary>
        /// Reloads capabilities for the current type, then locks or unlocks input. When value is
        /// true the type combo, close, process and date controls are disabled and a marquee
        /// progress bar, the loading label and a wait cursor appear.
        /// </summary>
        private void SetControlStates(bool value)
        {
            Capabilities = AmsClientManager.Instance.GetProvider(enmAMSType).GetProviderCapabilities(enmAMSType);

            lcgAMSTypeID.EnableControl(!value);
            EnableDisableControls(HasCapabilities(AmsProviderCapabilities.ExportToFile), HasCapabilities(AmsProviderCapabilities.ScheduledBroadcasting), enmMessageType);
            btnClose.Enabled = !value;
            btnProcess.Enabled = !value;
            ldpStartDate.EnableControl(!value);
            pbrProcess.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            pbrProcess.Visible = value;
            lblLoading.Visible = value;
            Cursor = value ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Used to Freezing the form if it is in Process.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancelling here keeps the form open while a preload is running, so the worker never
            // marshals calls to a closed form.
            if (IsProcessingAms)
            {
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// PreLoad data from database using WCF Facade.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            ofdExportFile.BrowseButtonTag = "btnLookUp";
            ofdExportFile.FileFilter = "Comma Delimited Files (*.csv)|*.csv|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            ofdExportFile.DefaultExt = "csv";
            PreLoadDataAsync();
            chkScheduleBroadcast.CheckedChanged += ChkScheduleBroadcast_CheckedChanged;
            chkScheduleBroadcast.Checked = false;
            ldpStartDate.Visible = false;
            return base.PreLoadData();
        }

        /// <summary>
        /// Sets the busy flag on the calling thread before queueing, so the controls are locked as
        /// soon as the work is queued.
        /// </summary>
        private void PreLoadDataAsync()
        {
            IsProcessingAms = true;

            ThreadingHelper.QueueWork(() =>
            {
                PreLoadAsyncCore();
            });
        }

        /// <summary>
        /// Runs on a worker thread. It sends a PreLoadData request, expects a DataSet with
        /// "Providers" and "AffectedCustomers" tables, and binds the providers on the UI thread. If
        /// the reply is not a DataSet, the cast yields null and the next line throws into the
        /// general catch. Any failure is shown in a message box, and the busy flag is always
        /// cleared.
        /// </summary>
        private void PreLoadAsyncCore()
        {
            try
            {
                string request = CreateRequest("PreLoadData");
                DataSet PreLoadData = WcfFactoryController.Invoke<IAMSService, object>(ams => ams.ProcessRequest(AccessManager.CompanyID, request, enmAMSType)) as DataSet;
                DataTable dtbAMSTypes = PreLoadData.Tables["Providers"];
                // hide AMS SMS type if Export Type is Tax Reporting, Correspondence or IRS.
                if (enmExportType == AMSExportType.TaxReporting || enmExportType == AMSExportType.CorrespondenceReporting || enmExportType == AMSExportType.IRSReporting)
                {
                    // Rows are only marked for deletion here; the combo binding shows no deleted
                    // rows, so the SMS option disappears from the list.
                    foreach (DataRow dr in dtbAMSTypes.Rows)
                    {
                        if (dr.GetValue<int>("AMSTypeID") == (int)AMSType.TwilioSMS)
                            dr.Delete();
                    }
                }

                AffectedCustomers = PreLoadData.Tables["AffectedCustomers"];
                // This count is what Process checks first; a zero here makes Process stop with the
                // no-data message.
                NumberOfRecords = AffectedCustomers.Rows.Count;
                ThreadingHelper.SyncInvoke(() =>
                {
                    SetAmsTypeDataSource(dtbAMSTypes);
                });

                // Capabilities is up to date by this point, because SetAmsTypeDataSource ran
                // AMSSelectionChanged synchronously on the UI thread.
                if (HasCapabilities(AmsProviderCapabilities.SupportsMessageTemplates))
                {
                    DataTable dtbMessageTemplates = WcfFactoryController.Invoke<IAMSService, object>(ams => ams.ProcessRequest(AccessManager.CompanyID, CreateRequest("GetMessageTemplates"), enmAMSType)) as DataTable;

                    ThreadingHelper.SyncInvoke(() =>
                    {
                        SetBroadcastControlStates(dtbMessageTemplates);
                    });
                }
            }
            catch (SDKException sdke)
            {
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, sdke.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            catch (Exception ex)
            {
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, CustomMessageUtils.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            finally
            {
                IsProcessingAms = false;
            }
        }

        /// <summary>
        /// Binds templates by MessageTemplateID and description, and selects the first one when any
        /// exist. With an empty table nothing is selected, so Process later converts a null
        /// selection. The phone and email options are hidden here but can be shown again by
        /// EnableDisableControls.
        /// </summary>
        private void SetBroadcastControlStates(DataTable dtbMessageTemplates)
        {
            //hide AMS destination options
            rbnAllPhoneNumber.Visible = false;
            rbnPrimaryPhone.Visible = false;
            chkIncludeEmail.Visible = false;

            lcgMessageTemplate.ComboBoxValueMember = "MessageTemplateID";
            lcgMessageTemplate.ComboBoxDisplayMember = "MessageTemplateDescription";
            lcgMessageTemplate.ComboBoxDataSource = dtbMessageTemplates;

            if (dtbMessageTemplates.Rows.Count > 0)
                lcgMessageTemplate.ComboBoxSelectedIndex = 0;
        }

        /// <summary>
        /// Binds the provider rows, which must carry AMSTypeID, AMSType and MessageTypeID columns,
        /// and preselects the constructor's type. AMSSelectionChanged is called directly before the
        /// change handler is attached, so the initial selection skips HideControls. The combo is
        /// disabled only until the preload's finally clears the busy flag, which enables it again.
        /// </summary>
        private void SetAmsTypeDataSource(DataTable dtbAMSTypes)
        {
            lcgAMSTypeID.ComboBoxValueMember = "AMSTypeID";
            lcgAMSTypeID.ComboBoxDisplayMember = "AMSType";
            lcgAMSTypeID.ComboBoxDataSource = dtbAMSTypes;
            lcgAMSTypeID.ComboBoxSelectedValue = (int)enmAMSType;
            AMSSelectionChanged();

            lcgAMSTypeID.ComboBoxSelectedValueChanged += lcgAMSTypeID_ComboBoxSelectedValueChanged;
            lcgAMSTypeID.EnableControl(false);
        }

        /// <summary>
        ///     Facilitates for creating export files
        /// </summary>
        /// <returns></returns>
        public override int Process()
        {
            // Scheduling counts only when the provider supports it and the box is checked;
            // otherwise the picker's value is still read but ignored.
            bool isScheduled = HasCapabilities(AmsProviderCapabilities.ScheduledBroadcasting) &&
                chkScheduleBroadcast.Checked;
            DateTime scheduleTime = ldpStartDate.DatePickerValue;

            // Compare returning less than 1 means the chosen time is earlier than or equal to now,
            // so a start time equal to now is rejected as well.
            if(isScheduled && DateTime.Compare(scheduleTime, DateTime.Now) < 1)
            {
                MessageBox.Show(
                    this,
                    Globalization.GetMessage(ClientExceptionName.ER_SELECT_VALID_BROADCAST_SCHEDULE_DATE),
                    Text);

                WillProcess = false;
                return 0;
            }

            int processID = 0;

            // Uses the count cached at preload; the customer set is fetched again below so the
            // confirmation and the send use current rows.
            if (NumberOfRecords == 0)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.PCC_NO_DATA),
                                   Text);
                WillProcess = false;
                return processID;
            }
            String request = CreateRequest("PreLoadData");
            DataSet newAffectedCustomers = WcfFactoryController.Invoke<IAMSService, object>(ams => ams.ProcessRequest(AccessManager.CompanyID, request, enmAMSType)) as DataSet;
            AffectedCustomers = newAffectedCustomers.Tables["AffectedCustomers"];
            NumberOfRecords = AffectedCustomers.Rows.Count;
            // The prompt shows the refreshed count in invariant digits; answering No stops without
            // calling the server.
            if (MessageBox.Show(this, String.Format(Globalization.GetMessage(ClientExceptionName.PCC_FILE_SYSTEM_FOLDER_SELECTION_CONFIRMATION),
                                                NumberOfRecords.ToString(CultureInfo.InvariantCulture)),
                                   Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                WillProcess = false;
                return processID;
            }

            int? messageTemplateID = null;
            // Only template-capable providers get a template ID; for the others it stays null in
            // both the broadcast and the process call.
            if (HasCapabilities(AmsProviderCapabilities.SupportsMessageTemplates))
            {
                messageTemplateID = Convert.ToInt32(lcgMessageTemplate.ComboBoxSelectedValue);
            }

            WillProcess = HasCapabilities(AmsProviderCapabilities.TracksProcessStatus);
            try
            {
                // A scheduled send serializes the whole customer DataSet, schema included, to XML
                // text and stores it server-side with the limits and start time. No process is
                // started.
                if (isScheduled)
                {
                    using (StringWriter sw = new StringWriter())
                    {
                        AffectedCustomers.DataSet.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
                        sw.Flush();
                        ScheduledBroadcast broadcast = new ScheduledBroadcast
                        {
                            Accounts = sw.ToString(),
                            AMSType = enmAMSType,
                            CompanyID = AccessManager.CompanyID,
                            ExportType = (int)enmExportType,
                            MessageTemplateID = messageTemplateID.Value,
                            ProcessLimits = strLimitOptions,
                            StartDate = scheduleTime
                        };

                        WcfFactoryController.Invoke<ICommonUtils>(c=> c.SaveScheduledBroadcast(broadcast, AccessManager.UserIDNo));
                    }
                    // Sentinel ID that GetTotalRecords recognises as a scheduled broadcast and
                    // answers with an information message and zero records.
                    return 999999;
                }

                processID = WcfFactoryController.Invoke<IAMSService, int>(ams => ams.ProcessAMS(AccessManager.CompanyID, AffectedCustomers,
                    enmAMSType, enmExportType, AccessManager.UserIDNo, messageTemplateID, strLimitOptions, this.MarkAsPrinted, isScheduled, scheduleTime));

                // Providers that do not track status finish inside ProcessAMS, so success is
                // reported here instead of in OnProcessComplete.
                if (!WillProcess)
                    MessageBox.Show(this, "Process completed successfully.", Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
            }
            catch (FacadeException fex)
            {
                // Clearing WillProcess on failure keeps the base form from polling a process that
                // was never started.
                WillProcess = false;
                MessageBox.Show(this, CustomMessageUtils.Get(fex), Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                WillProcess = false;
                MessageBox.Show(this, CustomMessageUtils.Get(ex), Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            return processID;
        }

        protected override int QueryStatus(int processID)
        {
            return WcfFactoryController.Invoke<IAMSService, int>(ams => ams.QueryStatus(processID));
        }

        /// <summary>
        /// For the 999999 sentinel it only shows the scheduled notice and returns 0. Otherwise it
        /// asks the server for the count and warns when that count is zero.
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            if (processID == 999999)
            {
                ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ER_SCHEDULED_BROADCAST_SCHEDULED_FOR_TOMORROW), Text, MessageBoxButtons.OK, MessageBoxIcon.Information));
            }
            else
            {
                int totalRecords = WcfFactoryController.Invoke<IAMSService, int>(ams => ams.GetTotalRecords(processID));

                if (totalRecords == 0)
                {
                    ThreadingHelper.SyncInvoke(() => MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.PCC_NO_DATA),
                                       Text, MessageBoxButtons.OK, MessageBoxIcon.Information));
                }
                return totalRecords;
            }
            return 0;
        }

        /// <summary>
        /// Runs after the base completion logic. Error rows take priority: SMS and Email show a
        /// queued-request notice and close the form, and other types show a generic error. With no
        /// errors, file-export providers have the server's file text written to the chosen path,
        /// replacing any existing file. Exceptions are kept in one variable, published and shown in
        /// finally, and ShutDownProcess is called for the ID whether or not anything failed.
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            Exception exception = null;
            base.OnProcessComplete(processID);
            try
            {
                //get Error records, check for empty
                dtbErrorRecs = WcfFactoryController.Invoke<IAMSService, DataTable>(ams => ams.GetProcessErrorRecords(processID));
                if (dtbErrorRecs != null && dtbErrorRecs.Rows.Count > 0)
                {
                    //For SMS if the request is queued on server show the message and exit the form.
                    if (enmAMSType == AMSType.TwilioSMS || enmAMSType == AMSType.Email)
                    {
                        //Find active form from ActiveControl and close it. 
                        Form activedForm = ActiveControl.FindForm();
                        MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ER_REQUEST_IS_BEING_PROCESSED), Text, MessageBoxButtons.OK);
                        activedForm.Close();
                    }
                    else
                    {
                        MessageBox.Show("Error Processing");
                    }
                }
                else
                {
                    if (HasCapabilities(AmsProviderCapabilities.ExportToFile))
                    {
                        string destinationStmt = WcfFactoryController.Invoke<IAMSService, string>(ams => ams.GetFileText(processID));

                        // StreamWriter with only a path overwrites the file; IO and permission
                        // failures land in the catches below.
                        using (StreamWriter sw = new StreamWriter(ofdExportFile.FileName))
                            sw.Write(destinationStmt);
                    }
                    MessageBox.Show(this, "Process completed successfully.", Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
            }
            catch (SecurityException secex)
            {
                exception = secex;
            }
            catch (UnauthorizedAccessException unauthorizedex)
            {
                exception = unauthorizedex;
            }
            catch (DirectoryNotFoundException directoryex)
            {
                exception = directoryex;
            }
            catch (SDKException sdkex)
            {
                exception = sdkex;
            }
            catch (PathTooLongException pathex)
            {
                exception = pathex;
            }
            catch (IOException ioex)
            {
                exception = ioex;
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (exception != null)
                {
                    Publisher.Publish(exception);

                    MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                }

                WcfFactoryController.Invoke<IAMSService>(ams => ams.ShutDownProcess(processID));
            }
        }

        /// <summary>
        /// Builds an XML request with an AMS root holding RequestType and the numeric
        /// AMSExportTypeID, plus extra elements by type. For example, "GetMessageTemplates" matches
        /// no case and yields only those two children. Values go through InnerXml, so they are
        /// parsed as markup and must form a well-formed fragment, or an XmlException is thrown.
        /// </summary>
        private string CreateRequest(String requestType)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml("<AMS></AMS>");

            XmlNode xnode = xDoc.CreateElement("RequestType");
            xnode.InnerXml = requestType;
            xDoc.DocumentElement.AppendChild(xnode);
            xnode = xDoc.CreateElement("AMSExportTypeID");
            xnode.InnerXml = ((int)enmExportType).ToString();
            xDoc.DocumentElement.AppendChild(xnode);

            switch (requestType)
            {
                case "PreLoadData":
                case "AMSProcess":
                    // For preload and process requests, the email and phone flags are sent only
                    // together with a limit; bool ToString gives "True" or "False".
                    if (strLimitOptions != null)
                    {
                        xnode = xDoc.CreateElement("LimitOptions");
                        xnode.InnerXml = strLimitOptions;
                        xDoc.DocumentElement.AppendChild(xnode);
                        xnode = xDoc.CreateElement("IncludeEmail");
                        xnode.InnerXml = chkIncludeEmail.Checked.ToString();
                        xDoc.DocumentElement.AppendChild(xnode);
                        xnode = xDoc.CreateElement("IncludeAllPhoneNo");
                        xnode.InnerXml = rbnAllPhoneNumber.Checked.ToString();
                        xDoc.DocumentElement.AppendChild(xnode);
                    }
                    break;
                // Broadcast requests read the template combo's selected value, so a template must
                // be selected before this case is built.
                case "AMSBroadcast":
                    xnode = xDoc.CreateElement("LimitOptions");
                    xnode.InnerXml = strLimitOptions;
                    xDoc.DocumentElement.AppendChild(xnode);

                    xnode = xDoc.CreateElement("Broadcast");
                    xnode.InnerXml = enmExportType.ToString();
                    xDoc.DocumentElement.AppendChild(xnode);

                    xnode = xDoc.CreateElement("BroadcastDescription");
                    xnode.InnerXml = enmExportType.ToString();
                    xDoc.DocumentElement.AppendChild(xnode);

                    xnode = xDoc.CreateElement("MessageTemplateID");
                    xnode.InnerXml = lcgMessageTemplate.ComboBoxSelectedValue.ToString();
                    xDoc.DocumentElement.AppendChild(xnode);
                    xnode = xDoc.CreateElement("UserAltered");
                    xnode.InnerXml = AccessManager.UserIDNo.ToString();
                    xDoc.DocumentElement.AppendChild(xnode);
                    break;
            }
            return xDoc.OuterXml;
        }

        /// <summary>
        /// Hides every option control first so the next provider's settings start from a hidden
        /// state, then applies them.
        /// </summary>
        private void lcgAMSTypeID_ComboBoxSelectedValueChanged()
        {
            HideControls();
            AMSSelectionChanged();
        }

        /// <summary>
        /// Reads the type and message type from the selected row's AMSTypeID and MessageTypeID
        /// columns, reloads capabilities and templates, then sets visibility from the flags.
        /// EnableDisableControls runs after SetBroadcastControlStates, so its visibility settings
        /// for the phone and email options take effect.
        /// </summary>
        private void AMSSelectionChanged()
        {
            if (lcgAMSTypeID.ComboBoxSelectedValue == null)
                return;

            DataRowView selectedDataRow = lcgAMSTypeID.ComboBoxSelectedItem as DataRowView;

            enmAMSType = (AMSType)Enum.Parse(typeof(AMSType), selectedDataRow["AMSTypeID"].ToString());
            enmMessageType = (MessageType)Enum.Parse(typeof(MessageType), selectedDataRow["MessageTypeID"].ToString());

            Capabilities = AmsClientManager.Instance.GetProvider(enmAMSType).GetProviderCapabilities(enmAMSType);

            // Called on the UI thread both at bind time and from the change event, so the template
            // request runs there synchronously.
            if (HasCapabilities(AmsProviderCapabilities.SupportsMessageTemplates))
            {
                DataTable dtbMessageTemplates = WcfFactoryController.Invoke<IAMSService, object>(ams => ams.ProcessRequest(AccessManager.CompanyID, CreateRequest("GetMessageTemplates"), enmAMSType)) as DataTable;

                ThreadingHelper.SyncInvoke(() =>
                {
                    SetBroadcastControlStates(dtbMessageTemplates);
                });
            }

            EnableDisableControls(HasCapabilities(AmsProviderCapabilities.ExportToFile),HasCapabilities(AmsProviderCapabilities.ScheduledBroadcasting), enmMessageType);
            ldpStartDate.Visible = HasCapabilities(AmsProviderCapabilities.ScheduledBroadcasting) && chkScheduleBroadcast.Checked;
            // Options are checked exactly when shown, so hidden email and phone options send True
            // only if visible, and primary phone becomes the default choice.
            chkIncludeEmail.Checked = chkIncludeEmail.Visible;
            rbnPrimaryPhone.Checked = rbnPrimaryPhone.Visible;
            rbnAllPhoneNumber.Visible = rbnPrimaryPhone.Visible;
            // The file path is required only when the picker is shown, that is for file-export
            // providers.
            ofdExportFile.IsMandatory = ofdExportFile.Visible;
            // Validation and polling by the base form are both tied to the provider's
            // status-tracking flag.
            WillValidateOnProcess = HasCapabilities(AmsProviderCapabilities.TracksProcessStatus);
            WillProcess = HasCapabilities(AmsProviderCapabilities.TracksProcessStatus);
            lcgMessageTemplate.Visible = HasCapabilities(AmsProviderCapabilities.SupportsMessageTemplates);
        }

        /// <summary>
        /// All bits of the argument must be set; for example, with Capabilities holding only
        /// ExportToFile, a check for ExportToFile is true and one for ScheduledBroadcasting is
        /// false.
        /// </summary>
        private bool HasCapabilities(AmsProviderCapabilities requiredCapability)
        {
            return (Capabilities & requiredCapability) == requiredCapability;
        }

        /// <summary>
        /// Shows the start picker as the box toggles; the box itself is shown only for
        /// schedule-capable providers.
        /// </summary>
        private void ChkScheduleBroadcast_CheckedChanged(object sender, EventArgs e)
        {
            ldpStartDate.Visible = chkScheduleBroadcast.Checked;
        }

        /// <summary>
        /// File-export providers get the file picker and phone radios, and the template combo is
        /// enabled only for the others. The email checkbox is shown only for file export when the
        /// current message type is Email.
        /// </summary>
        private void EnableDisableControls(bool fileExport, bool canScheduleBroadcast, MessageType MessageType)
        {
            ofdExportFile.EnableControl(fileExport);
            ofdExportFile.Visible = fileExport;
            rbnAllPhoneNumber.EnableControl(fileExport);
            rbnAllPhoneNumber.Visible = fileExport;
            rbnPrimaryPhone.EnableControl(fileExport);
            rbnPrimaryPhone.Visible = fileExport;

            chkScheduleBroadcast.EnableControl(canScheduleBroadcast);
            chkScheduleBroadcast.Visible = canScheduleBroadcast;

            lcgMessageTemplate.EnableControl(!fileExport);
            if (fileExport == true && enmMessageType == MessageType.Email)
            {
                chkIncludeEmail.EnableControl(true);
                chkIncludeEmail.Visible = true;
            }
            else
            {
                chkIncludeEmail.EnableControl(false); // When message type is other than Email we should disable the email checkbox
                chkIncludeEmail.Visible = false;
            }
        }

        /// <summary>
        /// Resets every provider-dependent control to hidden; AMSSelectionChanged then shows the
        /// ones the new provider allows.
        /// </summary>
        private void HideControls()
        {
            lcgMessageTemplate.Visible = false;
            ofdExportFile.Visible = false;
            rbnAllPhoneNumber.Visible = false;
            rbnPrimaryPhone.Visible = false;
            chkIncludeEmail.Visible = false;
            chkScheduleBroadcast.Visible = false;
            ldpStartDate.Visible = false;
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            // Only the designer container is released here; the base class disposes the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpAppDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.flpOptions = new NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel();
            this.lcgAMSTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgMessageTemplate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ofdExportFile = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.rbnPrimaryPhone = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbnAllPhoneNumber = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.chkIncludeEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkScheduleBroadcast = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpStartDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lblLoading = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpAppDetails.SuspendLayout();
            this.flpOptions.SuspendLayout();
            this.lcgMessageTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbrProcess.Location = new System.Drawing.Point(10, 244);
            this.pbrProcess.Size = new System.Drawing.Size(277, 23);
            this.pbrProcess.TabIndex = 100;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(382, 244);
            this.btnClose.TabIndex = 30;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcess.Location = new System.Drawing.Point(297, 244);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.ParentElement = null;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 20;
            this.btnProcess.Tag = "btnProcess";
            this.btnProcess.Text = "Process";
            // 
            // grpAppDetails
            // 
            this.grpAppDetails.AutoSize = true;
            this.grpAppDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAppDetails.Controls.Add(this.flpOptions);
            this.grpAppDetails.Location = new System.Drawing.Point(10, 20);
            this.grpAppDetails.Name = "grpAppDetails";
            this.grpAppDetails.Size = new System.Drawing.Size(448, 205);
            this.grpAppDetails.TabIndex = 10;
            this.grpAppDetails.TabStop = false;
            this.grpAppDetails.Text = "Message system options";
            // 
            // flpOptions
            // 
            this.flpOptions.Controls.Add(this.lcgAMSTypeID);
            this.flpOptions.Controls.Add(this.lcgMessageTemplate);
            this.flpOptions.Controls.Add(this.ofdExportFile);
            this.flpOptions.Controls.Add(this.rbnPrimaryPhone);
            this.flpOptions.Controls.Add(this.rbnAllPhoneNumber);
            this.flpOptions.Controls.Add(this.chkIncludeEmail);
            this.flpOptions.Controls.Add(this.chkScheduleBroadcast);
            this.flpOptions.Controls.Add(this.ldpStartDate);
            this.flpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpOptions.Location = new System.Drawing.Point(3, 16);
            this.flpOptions.Margin = new System.Windows.Forms.Padding(0);
            this.flpOptions.Name = "flpOptions";
            this.flpOptions.Padding = new System.Windows.Forms.Padding(10);
            this.flpOptions.Size = new System.Drawing.Size(442, 176);
            this.flpOptions.TabIndex = 10;
            // 
            // lcgAMSTypeID
            // 
            this.lcgAMSTypeID.AddBlankRow = false;
            this.lcgAMSTypeID.ComboBoxCausesValidation = true;
            this.lcgAMSTypeID.ComboBoxDataSource = null;
            this.lcgAMSTypeID.ComboBoxDescriptionMember = "";
            this.lcgAMSTypeID.ComboBoxDisplayMember = "";
            this.lcgAMSTypeID.ComboBoxEnabled = true;
            this.lcgAMSTypeID.ComboBoxItemHeight = 13;
            this.lcgAMSTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgAMSTypeID.ComboBoxMaxLength = 0;
            this.lcgAMSTypeID.ComboBoxSelectedIndex = -1;
            this.lcgAMSTypeID.ComboBoxSelectedItem = null;
            this.lcgAMSTypeID.ComboBoxSelectedText = "";
            this.lcgAMSTypeID.ComboBoxSelectedValue = null;
            this.lcgAMSTypeID.ComboBoxShowDescription = false;
            this.lcgAMSTypeID.ComboBoxSorted = false;
            this.lcgAMSTypeID.ComboBoxTabIndex = 2;
            this.lcgAMSTypeID.ComboBoxText = "";
            this.lcgAMSTypeID.ComboBoxValueMember = "";
            this.lcgAMSTypeID.ComboBoxWidth = 422;
            this.lcgAMSTypeID.IsRequired = false;
            this.lcgAMSTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAMSTypeID.LabelTabIndex = 0;
            this.lcgAMSTypeID.LabelText = "Type:";
            this.lcgAMSTypeID.LabelWidth = 34;
            this.lcgAMSTypeID.Location = new System.Drawing.Point(10, 10);
            this.lcgAMSTypeID.Margin = new System.Windows.Forms.Padding(0);
            this.lcgAMSTypeID.Name = "lcgAMSTypeID";
            this.lcgAMSTypeID.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.lcgAMSTypeID.SelectedValue = null;
            this.lcgAMSTypeID.Size = new System.Drawing.Size(422, 47);
            this.lcgAMSTypeID.TabIndex = 10;
            this.lcgAMSTypeID.ViewEnabled = false;
            // 
            // lcgMessageTemplate
            // 
            this.lcgMessageTemplate.AddBlankRow = false;
            this.lcgMessageTemplate.ComboBoxCausesValidation = true;
            this.lcgMessageTemplate.ComboBoxDataSource = null;
            this.lcgMessageTemplate.ComboBoxDescriptionMember = "";
            this.lcgMessageTemplate.ComboBoxDisplayMember = "";
            this.lcgMessageTemplate.ComboBoxEnabled = true;
            this.lcgMessageTemplate.ComboBoxItemHeight = 13;
            this.lcgMessageTemplate.ComboBoxMaxDropDownItems = 8;
            this.lcgMessageTemplate.ComboBoxMaxLength = 0;
            this.lcgMessageTemplate.ComboBoxSelectedIndex = -1;
            this.lcgMessageTemplate.ComboBoxSelectedItem = null;
            this.lcgMessageTemplate.ComboBoxSelectedText = "";
            this.lcgMessageTemplate.ComboBoxSelectedValue = null;
            this.lcgMessageTemplate.ComboBoxShowDescription = false;
            this.lcgMessageTemplate.ComboBoxSorted = false;
            this.lcgMessageTemplate.ComboBoxTabIndex = 2;
            this.lcgMessageTemplate.ComboBoxText = "";
            this.lcgMessageTemplate.ComboBoxValueMember = "";
            this.lcgMessageTemplate.ComboBoxWidth = 422;
            this.lcgMessageTemplate.Controls.Add(this.NordabexCombo);
            this.lcgMessageTemplate.Controls.Add(this.NordabexLabel);
            this.lcgMessageTemplate.Controls.Add(this.lblMandatory);
            this.lcgMessageTemplate.IsRequired = false;
            this.lcgMessageTemplate.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgMessageTemplate.LabelTabIndex = 0;
            this.lcgMessageTemplate.LabelText = "Message Template:";
            this.lcgMessageTemplate.LabelWidth = 100;
            this.lcgMessageTemplate.Location = new System.Drawing.Point(10, 57);
            this.lcgMessageTemplate.Margin = new System.Windows.Forms.Padding(0);
            this.lcgMessageTemplate.Name = "lcgMessageTemplate";
            this.lcgMessageTemplate.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.lcgMessageTemplate.SelectedValue = null;
            this.lcgMessageTemplate.Size = new System.Drawing.Size(422, 47);
            this.lcgMessageTemplate.TabIndex = 51;
            this.lcgMessageTemplate.ViewEnabled = false;
            this.lcgMessageTemplate.Visible = false;
            // 
            // NordabexCombo
            // 
            this.NordabexCombo.AddBlankRow = false;
            this.NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
            this.NordabexCombo.DescriptionMember = "";
            this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexCombo.IsMandatory = false;
            this.NordabexCombo.IsValid = true;
            this.NordabexCombo.ItemHeight = 13;
            this.NordabexCombo.Location = new System.Drawing.Point(0, 16);
            this.NordabexCombo.MessageKey = null;
            this.NordabexCombo.Name = "NordabexCombo";
            this.NordabexCombo.ShowDescription = false;
            this.NordabexCombo.Size = new System.Drawing.Size(422, 21);
            this.NordabexCombo.TabIndex = 2;
            this.NordabexCombo.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.IsLabelFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(34, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Type:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // ofdExportFile
            // 
            this.ofdExportFile.BrowseButtonHeight = 23;
            this.ofdExportFile.BrowseButtonLocationX = 398;
            this.ofdExportFile.BrowseButtonLocationY = 13;
            this.ofdExportFile.BrowseButtonSize = new System.Drawing.Size(24, 23);
            this.ofdExportFile.BrowseButtonTag = "btnBrowse";
            this.ofdExportFile.BrowseButtonText = "...";
            this.ofdExportFile.FileFilter = "Comma Delimited Files|*.csv|Text Files|*.txt|All Files|*.*";
            this.ofdExportFile.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            this.ofdExportFile.HeaderLabelText = "Select file:";
            this.ofdExportFile.HeaderLabelWidth = 56;
            this.ofdExportFile.IsMandatory = true;
            this.ofdExportFile.Location = new System.Drawing.Point(10, 104);
            this.ofdExportFile.Margin = new System.Windows.Forms.Padding(0);
            this.ofdExportFile.MessageKey = "";
            this.ofdExportFile.Name = "ofdExportFile";
            this.ofdExportFile.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.ofdExportFile.Size = new System.Drawing.Size(422, 46);
            this.ofdExportFile.TabIndex = 20;
            this.ofdExportFile.TextBoxHeight = 20;
            this.ofdExportFile.TextBoxWidth = 388;
            // 
            // rbnPrimaryPhone
            // 
            this.rbnPrimaryPhone.AutoSize = true;
            this.rbnPrimaryPhone.Checked = true;
            this.rbnPrimaryPhone.Location = new System.Drawing.Point(13, 153);
            this.rbnPrimaryPhone.Name = "rbnPrimaryPhone";
            this.rbnPrimaryPhone.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.rbnPrimaryPhone.Size = new System.Drawing.Size(140, 27);
            this.rbnPrimaryPhone.TabIndex = 30;
            this.rbnPrimaryPhone.TabStop = true;
            this.rbnPrimaryPhone.Text = "Primary phone number";
            this.rbnPrimaryPhone.UseVisualStyleBackColor = true;
            this.rbnPrimaryPhone.ViewEnabled = false;
            // 
            // rbnAllPhoneNumber
            // 
            this.rbnAllPhoneNumber.AutoSize = true;
            this.rbnAllPhoneNumber.Location = new System.Drawing.Point(159, 153);
            this.rbnAllPhoneNumber.Name = "rbnAllPhoneNumber";
            this.rbnAllPhoneNumber.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.rbnAllPhoneNumber.Size = new System.Drawing.Size(122, 27);
            this.rbnAllPhoneNumber.TabIndex = 40;
            this.rbnAllPhoneNumber.Text = "All phone numbers";
            this.rbnAllPhoneNumber.UseVisualStyleBackColor = true;
            this.rbnAllPhoneNumber.ViewEnabled = false;
            // 
            // chkIncludeEmail
            // 
            this.chkIncludeEmail.AutoSize = true;
            this.chkIncludeEmail.Checked = true;
            this.chkIncludeEmail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeEmail.Location = new System.Drawing.Point(13, 186);
            this.chkIncludeEmail.Name = "chkIncludeEmail";
            this.chkIncludeEmail.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.chkIncludeEmail.Size = new System.Drawing.Size(144, 18);
            this.chkIncludeEmail.TabIndex = 50;
            this.chkIncludeEmail.Text = "Include email address";
            this.chkIncludeEmail.UseVisualStyleBackColor = true;
            // 
            // chkScheduleBroadcast
            // 
            this.chkScheduleBroadcast.AutoSize = true;
            this.chkScheduleBroadcast.Checked = false;
            this.chkScheduleBroadcast.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScheduleBroadcast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkScheduleBroadcast.Location = new System.Drawing.Point(13, 186);
            this.chkScheduleBroadcast.Name = "chkScheduleBroadcast";
            this.chkScheduleBroadcast.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.chkScheduleBroadcast.Size = new System.Drawing.Size(144, 18);
            this.chkScheduleBroadcast.TabIndex = 50;
            this.chkScheduleBroadcast.Text = "Schedule broadcast";
            this.chkScheduleBroadcast.UseVisualStyleBackColor = true;
            // 
            // ldpStartDate
            // 
            this.ldpStartDate.DatePickerCausesValidation = true;
            this.ldpStartDate.DatePickerEnabled = true;
            this.ldpStartDate.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            this.ldpStartDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpStartDate.DatePickerMaxDate = DateTime.Today.AddDays(7);
            this.ldpStartDate.DatePickerMinDate = System.DateTime.Today;
            this.ldpStartDate.DatePickerValue = DateTime.Now.AddHours(2).AddMinutes(60 - DateTime.Now.Minute);
            this.ldpStartDate.DatePickerWidth = 150;
            this.ldpStartDate.IsMandatory = false;
            this.ldpStartDate.IsRequired = false;
            this.ldpStartDate.LabelText = "Start Time:";
            this.ldpStartDate.LabelWidth = 50;
            this.ldpStartDate.Location = new System.Drawing.Point(300, 20);
            this.ldpStartDate.Name = "ldpStartDate";
            this.ldpStartDate.Size = new System.Drawing.Size(150, 36);
            this.ldpStartDate.TabIndex = 3;
            this.ldpStartDate.Tag = "ldpStartDate";
            this.ldpStartDate.Visible = false;
            // 
            // lblLoading
            // 
            this.lblLoading.IsLabelFromResource = true;
            this.lblLoading.Location = new System.Drawing.Point(10, 226);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(54, 13);
            this.lblLoading.TabIndex = 101;
            this.lblLoading.Text = "Loading...";
            this.lblLoading.Visible = false;
            // 
            // AMSProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(469, 277);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.grpAppDetails);
            this.Controls.Add(this.btnProcess);
            this.Name = "AMSProcess";
            this.ProcessButton = this.btnProcess;
            this.Text = "Message System";
            this.Controls.SetChildIndex(this.btnProcess, 0);
            this.Controls.SetChildIndex(this.grpAppDetails, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.lblLoading, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpAppDetails.ResumeLayout(false);
            this.flpOptions.ResumeLayout(false);
            this.flpOptions.PerformLayout();
            this.lcgMessageTemplate.ResumeLayout(false);
            this.lcgMessageTemplate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAppDetails;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel flpOptions;
        /// <summary>
        /// Save-mode picker; its FileName is the path OnProcessComplete writes the server's export
        /// text to.
        /// </summary>
        private UMS.FWK.UI.NordabexOpenFileDialog ofdExportFile;
        /// <summary>
        /// Provider selector bound from the "Providers" table; its selected row drives enmAMSType,
        /// enmMessageType and Capabilities.
        /// </summary>
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAMSTypeID;
        private UMS.FWK.UI.RadioButton.NordabexRadioButton rbnPrimaryPhone;
        private UMS.FWK.UI.RadioButton.NordabexRadioButton rbnAllPhoneNumber;
        private UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeEmail;
        private UMS.FWK.UI.CheckBox.NordabexCheckBox chkScheduleBroadcast;
        /// <summary>
        /// Template selector; its selected value becomes the template ID for both scheduled and
        /// immediate sends.
        /// </summary>
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgMessageTemplate;
        private UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
        private UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private UMS.FWK.UI.Label.NordabexLabel lblLoading;
        /// <summary>
        /// Broadcast start time; Process accepts it only when it is later than the current time.
        /// </summary>
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpStartDate;

        #endregion

    }
}
