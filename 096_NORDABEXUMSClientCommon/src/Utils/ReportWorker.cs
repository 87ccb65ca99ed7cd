/*
 * Runs a report once its data task finishes. Start attaches a continuation to the data task, wraps
 * the result as the "Data" source and generates the report on the UI thread through
 * ThreadingHelper.SyncInvoke. GenerateReport is the only way to build a worker, and it starts the
 * worker at once. IsBusy stays true from the start until the continuation ends. The completion
 * callback runs after every outcome, and the error callback follows it on failure.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.Common.Utils
{
	public class ReportWorker<T>
	{
		public bool IsBusy { get; private set; }

		public ReportList Report { get; private set; }

		public ReportAction Action { get; private set; }
		
		public ReportView View { get; private set; }

		public bool IsModal { get; private set; }

		public IWin32Window Owner { get; private set; }
		
		private Task<IEnumerable<ReportParameter>> ParameterTask { get; set; }

		private Task<T> DataTask { get; set; }

		private Action<bool> CompletionCallback { get; set; }

		private Action<Exception> ErrorCallback { get; set; }

		public string BaseLimitsXml { get; set; }
		

		private ReportWorker(ReportList report, ReportAction action, ReportView view, Task<IEnumerable<ReportParameter>> parameterTask, Task<T> dataTask, bool isModal, IWin32Window owner, Action<bool> callback, Action<Exception> errorCallback, string limitsXml = null)
		{
			Report = report;
			Action = action;
			ParameterTask = parameterTask;
			DataTask = dataTask;
			IsModal = isModal;
			Owner = owner;
			CompletionCallback = callback;
			ErrorCallback = errorCallback;
			BaseLimitsXml = limitsXml;
			View = view;
		}

		private void Start()
		{
			IsBusy = true;
			DataTask.ContinueWith(dataTask =>
			{
				// The data task's exception takes precedence, and the parameter task's exception
				// is seen here only if that task has already faulted.
				Exception ex = dataTask.Exception ?? ParameterTask.Exception;
				bool success = ex == null;
				if (success)
				{
					var sources = new ReportDataSource[]
					{
						new ReportDataSource("Data", dataTask.Result)
					};
					ThreadingHelper.SyncInvoke(() =>
					{
						try
						{
							// Any exception from generation, including one rethrown by
							// ParameterTask.Result, is caught on the UI thread and carried back in
							// ex.
							ReportingUtils.GenerateReportNoQuery(Report, View, sources, ParameterTask.Result, Owner, IsModal, Action, BaseLimitsXml);
						}
						catch (Exception sync_ex)
						{
							ex = sync_ex;
						}
					});
				}
				// Adds in a failure raised during generation, which the earlier success value did
				// not include.
				success &= ex == null;
				IsBusy = false;
				CompletionCallback?.Invoke(success);
				if (!success)
				{
					ErrorCallback?.Invoke(ex);
				}
			});
		}

		public static ReportWorker<T> GenerateReport(ReportList report, ReportAction action, ReportView view, Task<IEnumerable<ReportParameter>> parameterTask, Task<T> dataTask, string limitsXml = null, bool isModal = false, IWin32Window owner = null, Action<bool> completionCallback = null, Action<Exception> errorCallback = null)
		{
			ReportWorker<T> result = new ReportWorker<T>(report, action, view, parameterTask, dataTask, isModal, owner, completionCallback, errorCallback, limitsXml);
			result.Start();
			return result;
		}
	}
}
