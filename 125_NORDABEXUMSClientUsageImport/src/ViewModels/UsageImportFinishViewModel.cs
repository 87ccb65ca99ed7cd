/*
 * Last wizard page, which writes the reviewed usage averages back to the server. Moving forward
 * onto it starts a background thread that merges the five record lists from the form model and
 * sends one UpdateUsageOverride call per record, updating Progress as it goes. IsProcessing is
 * true during the run, and Finish is the only action allowed, enabled once processing ends.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Common.UsageImport.Models;
using NORDABEX.UMS.Common.UsageImport;

namespace NORDABEX.UMS.Client.UsageImport.ViewModels
{
    public class UsageImportFinishViewModel : WizardPageViewModel
    {
        private bool isProcessing;
        public UsageImportFinishViewModel()
        {
            Name = "Save and Finish";
            Description = "Your changes are being saved then you have completed the wizard.";
        }

        public UsageImportViewModel FormModel
        {
            get { return base.FormModel as UsageImportViewModel; }
        }
        public bool IsNotProcessing { get { return !IsProcessing; } }

        /// <summary>
        /// An auto-property: only UpdateProgress raises its change notification.
        /// </summary>
        public double Progress { get; set; }

        public bool IsProcessing
        {
            get { return isProcessing; }
            set
            {
                // Notifies only on real changes, and each change re-evaluates whether Finish is
                // enabled.
                if (isProcessing != value)
                {
                    isProcessing = value;
                    OnPropertyChanged(() => IsProcessing);
                    OnPropertyChanged(() => IsNotProcessing);
                    RaiseCanFinishChanged();
                }
            }
        }

        /// <summary>
        /// Next, Back and Cancel are never offered from this page; Finish alone closes it.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return IsNotProcessing;
        }

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        protected override void OnActivated(MoveDirection direction)
        {
            if (direction == MoveDirection.Next)
            {
                Save();
            }
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
        }

        protected override bool ValidateMoveNextCore()
        {
            return !IsProcessing;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        void Save()
        {
            // Saving runs off the calling thread so the page can show progress; nothing waits for
            // or joins the thread.
            var thread = new Thread(new ThreadStart(this.SaveCore));
            thread.Name = "UsageImportFinishViewModel.saveThread";
            thread.Start();
        }
               
        
        void SaveCore()
        {
            try
            {
                IsProcessing = true;
                List<UsageAverageInfo> records = GetMasterList();
                int numRecords = records.Count;
                int processed = 0;
                foreach (UsageAverageInfo info in records)
                {
                    processed++;
                    UpdateProgress(processed, numRecords);

                    // One remote call per record, with company and user taken from AccessManager
                    // at call time; any exception thrown here ends the loop, so later records are
                    // not sent.
                    RemoteObjects.Invoke<IUsageImport>(u =>
                        {
                            u.UpdateUsageOverride(info.NewAverage, info.MeterNumber, AccessManager.CompanyID, AccessManager.UserIDNo);
                        });
                }
            }
            catch (Exception ex)
            {
                InvokeExpression(() =>
                {
                    return MessageBox.Show(ex.Message);
                });
            }
            finally
            {
                // Runs after success or failure, re-enabling Finish.
                IsProcessing = false;
            }

        }

        private void UpdateProgress(int currentRecord, int totalNumRecords)
        {
            // Progress is published only on every tenth record: with 25 records it becomes 0.4,
            // then 0.8, and is not set for the last five.
            if (currentRecord % 10 == 0)
            {
                Progress = (double)currentRecord / (double)totalNumRecords;
                OnPropertyChanged(() => Progress);
            }
        }

        private List<UsageAverageInfo> GetMasterList()
        {
            // Lists are concatenated in this order with no de-duplication, so a record present in
            // two lists is sent twice.
            List<UsageAverageInfo> records = new List<UsageAverageInfo>();
            records.AddRange(FormModel.NormalCalculationRecords);
            records.AddRange(FormModel.WarningCalculationRecords);
            records.AddRange(FormModel.ExceptionCalculationRecords);
            records.AddRange(FormModel.NotInFilesRecords);
            records.AddRange(FormModel.MetersWithNewCustomersRecords);
            return records;
        }

    }
}
