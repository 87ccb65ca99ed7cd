/*
 * Runs the last page of the export wizard. On entry it asks the remote ownership service to start
 * an asynchronous export, then polls its status every 250 ms with a System.Timers.Timer until the
 * service reports it is no longer processing. On success the returned text is written to the path
 * chosen on the start page, and ProgressMessage reports the record count and the outcome. Closing
 * the wizard mid-export sets IsCanceling, which the next poll passes to the service. IsProcessing
 * and IsFinished drive the wizard's Cancel and Finish buttons through the Get...Core overrides.
 */
using System;
using System.Text;
using System.Timers;

using NORDABEX.UMS.Common.OwnershipUpdate;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.OwnershipUpdate.ViewModels
{
	/// <summary>
	/// Ownership Export Process page ViewModel
	/// </summary>
	public class OwnershipExportProcessViewModel : WizardPageViewModel
	{
		#region IsProcessing
		private bool _IsProcessing;
		/// <summary>
		/// This setter is also called from the timer callback, which runs on a thread pool thread;
		/// the can-cancel change is raised through Invoke.
		/// </summary>
		public bool IsProcessing
		{
			get { return this._IsProcessing; }
			private set
			{
				if (this._IsProcessing != value)
				{
					this._IsProcessing = value;
					this.OnPropertyChanged(() => this.IsProcessing);
					
					this.Invoke(this.RaiseCanCancelChanged);
				}
			}
		}
		
		#endregion
		
		#region IsFinished
		private bool _IsFinished;
		/// <summary>
		/// Once true, GetCanFinishCore enables Finish; it is set on success, on a server or write
		/// error, and when a status query fails.
		/// </summary>
		public bool IsFinished
		{
			get { return this._IsFinished; }
			private set
			{
				if (this._IsFinished != value)
				{
					this._IsFinished = value;
					this.OnPropertyChanged(() => this.IsFinished);
					
					this.Invoke(this.RaiseCanFinishChanged);
				}
			}
		}
		#endregion
		
		#region ProgressMessage
		private string _ProgressMessage;
		public string ProgressMessage
		{
			get { return this._ProgressMessage; }
			set
			{
				if (this._ProgressMessage != value)
				{
					this._ProgressMessage = value;
					this.OnPropertyChanged(() => this.ProgressMessage);
				}
			}
		}
		#endregion
		
		#region ActiveExportGUID
		/// <summary>
		/// Id of the running server-side export; Guid.Empty means none is active, and timer ticks
		/// then do nothing.
		/// </summary>
		private Guid ActiveExportGUID
		{
			get; set;
		}
		#endregion
		
		#region ProgressTimer
		private readonly System.Timers.Timer ProgressTimer;
		#endregion
		
		#region IsCanceling
		/// <summary>
		/// Set by CancelExport, cleared by StartExport, and sent along with each status query.
		/// </summary>
		private bool IsCanceling
		{
			get; set;
		}
		
		#endregion
		
		#region ExportFilePath
		private string ExportFilePath
		{
			get; set;
		}
		
		#endregion
		
		public OwnershipExportProcessViewModel()
		{
			this.Name = "Welcome to the Ownership Update Export Wizard";
			this.Description = "Processing data export...";

			// The interval is 250 ms. StartExport starts the timer, and each tick restarts it only
			// while the export is still running.
			this.ProgressTimer = new System.Timers.Timer(250.0);
			this.ProgressTimer.Elapsed += this.ProgressTimer_Elapsed;
			
			this.ActiveExportGUID = Guid.Empty;
		}
		
		private void ProgressTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// A tick that was already queued when the timer stopped finds Enabled false and
			// returns. Stopping at the start of each tick keeps only one status query in flight at
			// a time.
			if (this.ProgressTimer.Enabled == true)
			{
				this.ProgressTimer.Stop();
			
				if (this.ActiveExportGUID != Guid.Empty)
				{
					ProcessStatus TransactionStatus = null;
					
					try
					{
						TransactionStatus = RemoteObjects.Invoke<IOwnershipUpdate, ProcessStatus>(x => x.QueryStatusEx(this.ActiveExportGUID, this.IsCanceling));
					}
					catch (FacadeException fex)
					{
						Publisher.Publish(fex);
						
						this.ProgressMessage = fex.Message;
						this.IsProcessing = false;
						this.IsFinished = true;
					}
					catch (Exception ex)
					{
						Publisher.Publish(ex);
						
						this.ProgressMessage = CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unexpected);
						this.IsProcessing = false;
						this.IsFinished = true;
					}

					// When the query throws, TransactionStatus stays null, so the timer is not
					// restarted and polling ends with the error message showing.
					if (TransactionStatus != null)
					{
						this.IsProcessing = TransactionStatus.IsProcessing;

						// build progress message
						StringBuilder progressMessageText = new StringBuilder();
						// Example: a count of 1 while still running gives "Exported 1 record...";
						// a count of 5 on success gives "Exported 5 records.  File saved to "
						// followed by the path.
						progressMessageText.Append("Exported ");
						progressMessageText.Append(TransactionStatus.ProcessedRecordCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
						progressMessageText.Append(" record");
						if (TransactionStatus.ProcessedRecordCount != 1) progressMessageText.Append("s");
						if (TransactionStatus.IsProcessing == true)
						{
							progressMessageText.Append("...");
							
							// poll again
							this.ProgressTimer.Start();
						}
						else
						{
							// remove from queue
							try
							{
								// The finished process is freed on the server; any failure here is
								// ignored, so the result is still reported.
								RemoteObjects.Invoke<IOwnershipUpdate>(x => x.FreeProcessEx(this.ActiveExportGUID));
							}
							catch { }
							
							// delete reference to GUID
							this.ActiveExportGUID = Guid.Empty;
							
							if (this.IsCanceling == false)
							{
								// check for exception result
								if (TransactionStatus.Result is Exception)
								{
									// A Result that is an Exception means the server-side export
									// failed; its message is appended after the count.
									Exception ex = TransactionStatus.Result as Exception;

									progressMessageText.Append(".  An error occurred exporting from the database:");
									progressMessageText.AppendLine();
									progressMessageText.Append(ex.Message);

									// show as finished
									this.IsFinished = true;
								}
								else
								{
									// output results to disk
									string XmlData = Convert.ToString(TransactionStatus.Result);

									try
									{
										// The folder is created if it is missing, and a read-only
										// flag on an existing file is cleared, so WriteAllText can
										// create or overwrite the file.
										string directoryPath = System.IO.Path.GetDirectoryName(this.ExportFilePath);

										if (System.IO.Directory.Exists(directoryPath) == false)
										{
											// create directory for xml file
											System.IO.Directory.CreateDirectory(directoryPath);
										}

										if (System.IO.File.Exists(this.ExportFilePath) == true && (System.IO.File.GetAttributes(this.ExportFilePath) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
										{
											// set to normal
											System.IO.File.SetAttributes(this.ExportFilePath, System.IO.FileAttributes.Normal);
										}

										// save to disk
										System.IO.File.WriteAllText(this.ExportFilePath, XmlData);

										progressMessageText.Append(".  File saved to ");
										progressMessageText.Append(this.ExportFilePath);

										// show as finished
										this.IsFinished = true;
									}
									catch (Exception ex)
									{
										// A write failure still marks the wizard finished, and the
										// message shows both the path and the error text.
										progressMessageText.Append(".  An error occurred writing to ");
										progressMessageText.Append(this.ExportFilePath);
										progressMessageText.Append(": ");
										progressMessageText.AppendLine();
										progressMessageText.Append(ex.Message);

										// show as finished
										this.IsFinished = true;
									}
								}
							}
							else
							{
								// A canceled export writes no file and does not set IsFinished.
								progressMessageText.Append(".  Export canceled");
							}
						}

						// set progress message
						this.ProgressMessage = progressMessageText.ToString();					
					}
				}
			}
		}
		
		/// <summary>
		/// Called when the page is entered moving forward. The previous page must be the export
		/// start page, because its ExportFilePath is copied here.
		/// </summary>
		private void StartExport()
		{
			// initialize transaction flags
			this.IsCanceling = false;
			
			OwnershipExportStartViewModel ParentViewModel = this.PreviousViewModel as OwnershipExportStartViewModel;
			this.ExportFilePath = ParentViewModel.ExportFilePath;
			
			ExportParameters ExportParameters = new ExportParameters(CompanyID);
			
			try
			{
				// IsProcessing is set before the remote call so that Cancel becomes available; on
				// failure it is cleared and Finish is enabled instead.
				this.IsProcessing = true;
				
				this.ProgressMessage = "Exporting...";
				
				// ExportAsync returns the id that the timer later uses to query and to free the
				// server process.
				this.ActiveExportGUID = RemoteObjects.Invoke<IOwnershipUpdate, Guid>(x => x.ExportAsync(ExportParameters));
				
				this.ProgressTimer.Start();
			}
			catch (FacadeException fex)
			{
				Publisher.Publish(fex);
				
				this.ProgressMessage = fex.Message;
				this.IsProcessing = false;
				this.IsFinished = true;
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);
				
				this.ProgressMessage = CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Unexpected);
				this.IsProcessing = false;
				this.IsFinished = true;
			}
			finally
			{
				// Raised in every outcome, once the flags above have settled.
				RaiseCanCancelChanged();
			}
		}
		
		private void CancelExport()
		{
			// orderly shutdown
			this.IsCanceling = true;
			
			// Cancel is disabled at once because GetCanCancelCore now sees IsCanceling; the export
			// itself stops only when a later poll reports it is done.
			this.Invoke(this.RaiseCanCancelChanged);
		}
		
		#region WizardPageViewModel implementation
		
		#region GetCanMoveNextCore
		/// <summary>
		/// Next and Back are never offered on this page.
		/// </summary>
		protected override bool GetCanMoveNextCore()
		{
			return false;
		}
		#endregion
		
		#region GetCanMoveBackCore
		protected override bool GetCanMoveBackCore()
		{
			return false;
		}
		#endregion
		
		#region GetCanFinishCore		
		protected override bool GetCanFinishCore()
		{
			return this.IsFinished;
		}
		#endregion
		
		#region GetCanCancelCore
		protected override bool GetCanCancelCore()
		{
			// Cancel is offered only while the export is running and no cancel has been requested
			// yet.
			return this.IsCanceling == false && this.IsProcessing == true;
		}
		#endregion
		
		#region OnActivated		
		protected override void OnActivated(MoveDirection Direction)
		{
			if (Direction == MoveDirection.Next)
			{
				this.StartExport();
			}
		}
		#endregion
		
		#region OnDeactivated		
		protected override void OnDeactivated(MoveDirection Direction)
		{
			// Closing the wizard while an export id is still held requests cancellation; the poll
			// loop then sees the end, frees the server process and reports the export as canceled.
			if (Direction == MoveDirection.Close && this.ActiveExportGUID != Guid.Empty)
			{
				// we are currently inside of the wizard at the last page, and we have an active GUID
				this.CancelExport();
			}
		}
		#endregion
		
		#region ValidateMoveNextCore		
		protected override bool ValidateMoveNextCore()
		{
			return true;
		}
		#endregion
		
		#region ValidateMoveBackCore		
		protected override bool ValidateMoveBackCore()
		{
			return true;
		}
		#endregion
		
		#region GetShowBackButton
		protected override bool GetShowBackButton()
		{
			return false;
		}
		#endregion
		
		#endregion
	}
}
