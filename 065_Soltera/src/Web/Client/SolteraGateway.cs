/*
 * Hands out one lazily created gateway per API (transaction, scheduling and reporting) through
 * static properties. All three getters share a single lock object.
 */
using System;

using Soltera.Utilities.Configuration;

namespace Soltera.Web.Client
{
	/// <summary>
	///  Main entry point class which handles creation and access to various API's
	/// </summary>
	public static class SolteraGateway
	{
        private static Object _theLock = new Object();

		#region Quick Swipe API
		/// <summary>
		/// Access the Quick Swipe API
		/// </summary>
        public static QuickSwipeGateway Transaction
		{
			get
			{
                // A gateway is constructed only while the field is null; after the first
                // assignment, every call returns the stored instance.
                if (_theOnlyQSAPI == null)
				{
                    lock (_theLock)
                    {
                        _theOnlyQSAPI = new QuickSwipeGateway();
                    }
				}
                return _theOnlyQSAPI;
			}
		}
		private static QuickSwipeGateway _theOnlyQSAPI = null;
		#endregion
		#region Scheduling Layer API
		/// <summary>
		/// Access the Scheduling Layer API
		/// </summary>
		public static SchedulingLayerGateway Schedule
		{
			get
			{
				// Follows the same lazy pattern as Transaction, using the same shared lock.
				if(_theOnlySLAPI==null)
				{
                    lock (_theLock)
                    {
                        _theOnlySLAPI = new SchedulingLayerGateway();
                    }
				}
				return _theOnlySLAPI;
			}
		}
        private static SchedulingLayerGateway _theOnlySLAPI = null;
		#endregion
		#region Reporting Service API
		/// <summary>
		/// Access the Reporting Service API
		/// </summary>
		public static ReportingServiceGateway Report
		{
			get
			{
				// Follows the same lazy pattern again; all three gateways read their settings from
				// one shared static configuration in Gateway.
				if(_theOnlyRSAPI==null)
				{
                    lock (_theLock)
                    {
                        _theOnlyRSAPI = new ReportingServiceGateway();
                    }
				}
				return _theOnlyRSAPI;
			}
		}
        private static ReportingServiceGateway _theOnlyRSAPI = null;
		#endregion
    }
}
