/*
 * Controller base that adds FormsView, the current view seen as an IUmsFormsView.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI.Views;

namespace NORDABEX.UMS.Client.Controllers
{
	public abstract class UmsFormControllerBase<T> : UmsControllerBase<T> where T : class, IUmsViewModel
	{
		#region Constructors

		public UmsFormControllerBase () : base () { }

		public UmsFormControllerBase (IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) :
			base (uView, uMsgSvc, uErrSvc)
		{ }

		#endregion

		#region Properties

		/// <summary>
		/// Null when there is no view or the view does not implement IUmsFormsView.
		/// </summary>
		public virtual IUmsFormsView FormsView
		{
			get
			{ return View as IUmsFormsView; }
		}

		#endregion

	}
}
