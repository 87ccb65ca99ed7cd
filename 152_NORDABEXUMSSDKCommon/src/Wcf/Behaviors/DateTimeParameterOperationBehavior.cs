/*
 * Operation behavior that adds a DateTimeParameterInspector on both the client proxy and the
 * service dispatcher. Either side then resets DateTime arguments to Unspecified kind before the
 * call goes out or is invoked.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using NORDABEX.UMS.SDK.Common.Wcf.Inspectors;

namespace NORDABEX.UMS.SDK.Common.Wcf.Behaviors
{
    public class DateTimeParameterOperationBehavior : IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters){
        }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
            // A new inspector is created per operation; it keeps no state, so nothing is shared.
            clientOperation.ParameterInspectors.Add(new NORDABEX.UMS.SDK.Common.Wcf.Inspectors.DateTimeParameterInspector());
        }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.ParameterInspectors.Add(new NORDABEX.UMS.SDK.Common.Wcf.Inspectors.DateTimeParameterInspector());
        }

        public void Validate(OperationDescription operationDescription)
        {
        }
    }
}
