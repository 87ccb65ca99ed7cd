using System.Security;
using NORDABEX.UMS.Shared.Pagination;

namespace NORDABEX.UMS.Shared
{
	/// <summary>
	/// Members carry implicit values 0 to 3 in declaration order, so inserting or reordering them
	/// changes stored or serialized values.
	/// </summary>
	public enum Status
	{
		Success,
		Information,
		Warning,
		Error,
		SQLException,
		// Second names the payment view models give the states above.
		OK = Success,
		Failure = Error
	}
}
