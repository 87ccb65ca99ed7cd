/*
 * Parcel information export window built on the shared limit-options form: the user picks limit
 * options and a .csv path, and the export runs remotely through Utils.RemoteObjects.Invoke.
 * PreLoadData loads the option lists for CompanyID. Process sends the chosen options as DataSet
 * XML and gets back a process ID, and GetTotalRecords and QueryStatus report counts for that ID.
 * OnProcessComplete fetches the text, writes the file and releases the ID. Errors surface as
 * message boxes, after which the overrides return 0 or false.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.Common.ParcelInfoExportModule;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.ParcelInfoExportModule.Forms
{
   public class ParcelInfoExport : BaseLimitOptions
   {
      #region "Member Variables"
      private System.ComponentModel.IContainer components;
      private NordabexButtonBase btnExport;
      /// <summary>
      /// Save-mode file picker whose FileName becomes the output path in OnProcessComplete; the
      /// designer marks it mandatory with a .csv filter.
      /// </summary>
      private NordabexOpenFileDialog ofgExportFile;
      #endregion

      #region "Properties"
      /// <summary>
      /// Company used by PreLoadData; AccessManager_CompanyIDChanged keeps it current rather than
      /// it being read only once.
      /// </summary>
      private int CompanyID { get; set; }
      #endregion

      # region "Constructor"
      public ParcelInfoExport()
      {
         InitializeComponent();
         // Both subscriptions are on process-wide events, so they would keep this form alive after
         // it closes; OnClosing removes them.
         AppDomain.CurrentDomain.AssemblyResolve += NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;
         CompanyID = UMS.FWK.UI.AccessManager.CompanyID;
         UMS.FWK.UI.AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
      }

      private void AccessManager_CompanyIDChanged(object sender, EventArgs e)
      {
         CompanyID = UMS.FWK.UI.AccessManager.CompanyID;
      }

      protected override void OnClosing(CancelEventArgs e)
      {
         base.OnClosing(e);
         // Detach only when the close is going ahead; a cancelled close leaves the form open and
         // still listening.
         if (!e.Cancel)
         {
            AppDomain.CurrentDomain.AssemblyResolve -= NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;
            UMS.FWK.UI.AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
         }
      }
      #endregion

      #region "Methods"
      public override bool PreLoadData()
      {
         // Starts from the base result; either catch below turns it to false, so the caller sees
         // false after any failure.
         bool bRetVal = base.PreLoadData();
         try
         {
            // calling the ICommonUtils.PrePopulateLimitOptions() method to populate all the Limit Options
            base.PreloadBaseLimitData(Utils.RemoteObjects.Invoke((ICommonUtils x) => x.PrePopulateLimitOptions(CompanyID)));
         }
         catch (UMS.ExceptionManager.FacadeException FacadeException)
         {
            MessageBox.Show(this, FacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            bRetVal = false;
         }
         catch (Exception Ex)
         {
            MessageBox.Show(this, Common.CustomMessage.Get(Ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            bRetVal = false;
         }
         return bRetVal;
      }

      public override void FormLoad()
      {
         try
         {
            base.FormLoad();
            //Calling the IProperty.ListProperties(AccessManager.CompanyID) to fetch the property list.
            Utils.RemoteObjects.Invoke((IProperty x) => x.ListProperties(UMS.FWK.UI.AccessManager.CompanyID));
         }
         catch (UMS.ExceptionManager.FacadeException FacadeException)
         {
            MessageBox.Show(this, FacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception Ex)
         {
            MessageBox.Show(this, Common.CustomMessage.Get(Ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      public override int Process()
      {
         // Both catches also return 0 after showing the error, the same value processID starts
         // with.
         int processID = 0;
         try
         {
            // WillProcess is set before the options are gathered, so it is already true if
            // collecting them or the remote call throws.
            WillProcess = true;
            // Collecting the selected limit options.
            DataSet dtsBaseSource = GetLimitOptions(true);
            // Calling the IParcelInfoExport.ExportParcelInfo(dtsBaseSource.GetXml()) to export the parcel information.
            processID = Utils.RemoteObjects.Invoke((IParcelInfoExport x) => x.ExportParcelInfo(dtsBaseSource.GetXml()));
         }
         catch (UMS.ExceptionManager.FacadeException FacadeException)
         {
            MessageBox.Show(this, FacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 0;
         }
         catch (Exception Ex)
         {
            MessageBox.Show(this, Common.CustomMessage.Get(Ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 0;
         }
         return processID;
      }

      protected override int GetTotalRecords(int processID)
      {
         // Calling IParcelInfoExport.GetTotalRecords(processID) to get the total rows count in the export result.
         try
         {
            // Every exception is shown through CustomMessage and yields 0; unlike Process, there
            // is no separate FacadeException branch.
            return Utils.RemoteObjects.Invoke((IParcelInfoExport x) => x.GetTotalRecords(processID));
         }
         catch (Exception Ex)
         {
            MessageBox.Show(this, Common.CustomMessage.Get(Ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 0;
         }
      }

      protected override int QueryStatus(int processID)
      {
         // Calling IParcelInfoExport.QueryStatus(processID) to ensure the processing status and return the processed rows count.
         try
         {
            return Utils.RemoteObjects.Invoke((IParcelInfoExport x) => x.QueryStatus(processID));
         }
         catch (Exception Ex)
         {
            MessageBox.Show(this, Common.CustomMessage.Get(Ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 0;
         }
      }

      protected override void OnProcessComplete(int processID)
      {
         // After complete the process, this method will write the exported data into a .csv file.
         try
         {
            // The finally block releases processID on every path out of this method: after a
            // write, after the empty-result return and after a caught exception.
            string Result = Utils.RemoteObjects.Invoke((IParcelInfoExport x) => x.GetExportData(processID));
            // Empty export: the user gets the ERR_NO_EXPORT_DATA message, and no file is created
            // or touched.
            if (Result.Length == 0)
            {
               MessageBox.Show(this, Utils.Globalization.GetMessage(UMS.Client.Utils.Enumerations.ClientExceptionName.ERR_NO_EXPORT_DATA), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
               return;
            }
            // The path is read from the picker's FileName at completion time, not at the moment
            // Process ran.
            string FilePath = ofgExportFile.FileName;
            // Any existing file at the path is removed first, so the result replaces it entirely.
            if (File.Exists(FilePath))
            {
               File.Delete(FilePath);
            }
            using (var Output = new StreamWriter(FilePath))
            {
               Output.Write(Result);
               Output.Close();
            }
            // Process.Start with a bare path opens the file in the program the shell associates
            // with .csv files.
            if (MessageBox.Show(this, string.Format("Data sucessfully exported to {0}. Do you want to open the file now?", FilePath), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
               System.Diagnostics.Process.Start(FilePath);
            }
         }
         catch (Exception Ex)
         {
            // File and shell errors end up here; an exception thrown by ReleaseProcess in the
            // finally block is not caught by this method.
            MessageBox.Show(this, Common.CustomMessage.Get(Ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         finally
         {
            // Calling the IParcelInfoExport.ReleaseProcess(processID) to release the process.
            Utils.RemoteObjects.Invoke((IParcelInfoExport x) => x.ReleaseProcess(processID));
         }
      }
      #endregion

      #region Windows Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Only the designer container is disposed here; base.Dispose runs whether or not it
         // existed.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.btnExport = new NordabexButtonBase();
         this.ofgExportFile = new NordabexOpenFileDialog();
         this.grpLimitDetails.SuspendLayout();
         this.grpSearchLocationCustomer.SuspendLayout();
         this.grpCodeFilters.SuspendLayout();
         this.grpSearchRoutes.SuspendLayout();
         this.grpSearchCycles.SuspendLayout();
         this.grpSearchCommunities.SuspendLayout();
         this.grpSearchBillGroup.SuspendLayout();
         this.grpLimitDetails.SuspendLayout();
         this.grpSearchLocationCustomer.SuspendLayout();
         this.grpCodeFilters.SuspendLayout();
         this.grpSearchRoutes.SuspendLayout();
         this.grpSearchCycles.SuspendLayout();
         this.grpSearchCommunities.SuspendLayout();
         this.grpSearchBillGroup.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
         this.SuspendLayout();
         // 
         // pbrProcess
         // 
         this.pbrProcess.Location = new System.Drawing.Point(10, 387);
         this.pbrProcess.Size = new System.Drawing.Size(210, 23);
         this.pbrProcess.TabIndex = 60;
         // 
         // btnClose
         // 
         this.btnClose.Location = new System.Drawing.Point(284, 472);
         this.btnClose.TabIndex = 80;
         // 
         // btnExport
         // 
         this.btnExport.Location = new System.Drawing.Point(203, 472);
         this.btnExport.Name = "btnExport";
         this.btnExport.Size = new System.Drawing.Size(75, 23);
         this.btnExport.TabIndex = 70;
         this.btnExport.Tag = "btnExport";
         this.btnExport.Text = "Export";
         this.btnExport.UseVisualStyleBackColor = true;
         // 
         // ofgExportFile
         // 
         this.ofgExportFile.BrowseButtonHeight = 23;
         this.ofgExportFile.BrowseButtonLocationX = 274;
         this.ofgExportFile.BrowseButtonLocationY = 14;
         this.ofgExportFile.BrowseButtonSize = new System.Drawing.Size(75, 23);
         this.ofgExportFile.BrowseButtonTag = "btnBrowse";
         this.ofgExportFile.BrowseButtonText = "Browse";
         this.ofgExportFile.FileFilter = "Comma Delimited (*.csv)|*.csv";
         this.ofgExportFile.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
         this.ofgExportFile.HeaderLabelText = "Export file:";
         this.ofgExportFile.HeaderLabelWidth = 56;
         this.ofgExportFile.IsMandatory = true;
         this.ofgExportFile.Location = new System.Drawing.Point(10, 423);
         this.ofgExportFile.MessageKey = "";
         this.ofgExportFile.Name = "ofgExportFile";
         this.ofgExportFile.Size = new System.Drawing.Size(362, 43);
         this.ofgExportFile.TabIndex = 50;
         this.ofgExportFile.TextBoxHeight = 20;
         this.ofgExportFile.TextBoxWidth = 267;
         // 
         // ParcelInfoExport
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(368, 508);
         this.Controls.Add(this.ofgExportFile);
         this.Controls.Add(this.btnExport);
         this.Name = "ParcelInfoExport";
         this.ProcessButton = this.btnExport;
         this.Text = "Parcel Information Export";
         this.Controls.SetChildIndex(this.pbrProcess, 0);
         this.Controls.SetChildIndex(this.btnExport, 0);
         this.Controls.SetChildIndex(this.ofgExportFile, 0);
         this.Controls.SetChildIndex(this.btnClose, 0);
         this.Controls.SetChildIndex(this.grpLimitDetails, 0);
         this.grpLimitDetails.ResumeLayout(false);
         this.grpSearchLocationCustomer.ResumeLayout(false);
         this.grpCodeFilters.ResumeLayout(false);
         this.grpSearchRoutes.ResumeLayout(false);
         this.grpSearchCycles.ResumeLayout(false);
         this.grpSearchCommunities.ResumeLayout(false);
         this.grpSearchBillGroup.ResumeLayout(false);
         this.grpLimitDetails.ResumeLayout(false);
         this.grpSearchLocationCustomer.ResumeLayout(false);
         this.grpCodeFilters.ResumeLayout(false);
         this.grpSearchRoutes.ResumeLayout(false);
         this.grpSearchCycles.ResumeLayout(false);
         this.grpSearchCommunities.ResumeLayout(false);
         this.grpSearchBillGroup.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      #endregion
   }
}
