using System;
using Soltera.Data;

namespace Soltera.Web.Client {
	/// <summary>
	/// Enumerated type representing the recurring payment schedule status.
	/// </summary>
	public class ScheduleStatus : SolteraEnumeration {

		/// <summary>
		/// Recurring Payment is enabled.
		/// </summary>
		public static readonly ScheduleStatus ENABLED = new ScheduleStatus("ENABLED");

		/// <summary>
		/// Recurring Payment is disabled.
		/// </summary>
		public static readonly ScheduleStatus DISABLED = new ScheduleStatus("DISABLED");

		/// <summary>
		/// The particular recurring payment transaction was cancelled.
		/// </summary>
		public static readonly ScheduleStatus CANCELLED = new ScheduleStatus("CANCELLED");

		/// <summary>
		/// Recurring Payment is being retried (valid only in response).
		/// </summary>
		public static readonly ScheduleStatus RETRYING = new ScheduleStatus("RETRYING");

		/// <summary>
		/// The particular recurring payment transaction has been failed.
		/// </summary>
		public static readonly ScheduleStatus FAILED = new ScheduleStatus("FAILED");

		/// <summary>
		/// The particular recurring payment transaction is completed.
		/// </summary>
		public static readonly ScheduleStatus FINISHED = new ScheduleStatus("FINISHED");		

		/// <summary>
		/// Returns an instance of ScheduleStatus given the value.
		/// </summary>
		/// <param name="value">value for the ScheduleStatus</param>
		/// <returns></returns>
		public static ScheduleStatus Lookup(string value){
			ScheduleStatus scheduleStatus = null;
			if(!string.IsNullOrEmpty(value)) {
				// Exact, case-sensitive matches only; RETRYING is listed although its summary says
				// it appears only in responses, and an unknown value returns null.
				if (ENABLED.Value.Equals(value)) {
                    scheduleStatus = ENABLED;
                } else if (DISABLED.Value.Equals(value)) {
                    scheduleStatus = DISABLED;
                } else if (CANCELLED.Value.Equals(value)) {
                    scheduleStatus = CANCELLED;
                } else if (RETRYING.Value.Equals(value)) {
                    scheduleStatus = RETRYING;
                } else if (FAILED.Value.Equals(value)) {
                    scheduleStatus = FAILED;
                } else if (FINISHED.Value.Equals(value)) {
                    scheduleStatus = FINISHED;
                }
            }
			return scheduleStatus;
		}

		/// <summary>
		/// Private so the six constants are the only instances and reference comparison against
		/// them holds.
		/// </summary>
		private ScheduleStatus(String value) : base(value) {}

		/// <summary>
		/// Returns key for the schedule status.
		/// </summary>
		protected override string Key {
			get {
				return Request.STATUS;
			}
		}
	}
}
