using Soltera.Data;
using System;
using System.Collections.Generic;

namespace Soltera.Web.Client {
	/// <summary>
	/// This class is a base class for all report responses.
	/// Report responses contains two set of data file_name and collection of details of the report.
	/// </summary>	
	public abstract class ReportResponse<T> : Response {
		/// <summary>
		/// The file name is read from the raw reply under this literal key rather than a Request
		/// constant.
		/// </summary>
		private const string FILE_NAME = "file_name";
        protected List<T> details;

        internal ReportResponse(String queryString) : base(queryString) {}
        internal ReportResponse(int errorCode, string errorMessage) : base(errorCode, errorMessage) {}

		/// <summary>
		/// Returns the name of the file that contains the report.
		/// </summary>
		public string FileName {
			get { return this[FILE_NAME]; }
		}

		/// <summary>
		/// Returns list of report details.
		/// </summary>
		public List<T> Details {
			// Nothing here fills the list, so it stays null unless a subclass assigns it.
			get { return details; }
		}
	}
}
