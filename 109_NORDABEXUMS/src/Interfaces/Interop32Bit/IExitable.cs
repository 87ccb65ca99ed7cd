/*
 * Declares a single WCF Exit operation; it is not one-way, so callers wait for its reply.
 */
using System.ServiceModel;

namespace NORDABEX.UMS.Interfaces.Interop32Bit
{
  [ServiceContract]
	public interface IExitable
	{
    [OperationContract]
    void Exit();
	}
}
