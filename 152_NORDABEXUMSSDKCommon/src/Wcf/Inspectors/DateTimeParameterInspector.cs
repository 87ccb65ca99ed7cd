/*
 * Parameter inspector that relabels every DateTime argument as Unspecified kind before an
 * operation call.
 */
using System;
using System.ServiceModel.Dispatcher;

namespace NORDABEX.UMS.SDK.Common.Wcf.Inspectors {
    public class DateTimeParameterInspector : IParameterInspector
    {
        public void AfterCall(string operationName, object[] outputs, object returnValue, object correlationState) {
        }

        public object BeforeCall(string operationName, object[] inputs) {
            for (int i = 0; i < inputs.Length; i++) {
                var curInput = inputs[i];
                if (curInput !=null && curInput.GetType().IsAssignableFrom(typeof(DateTime))) {
                    // Replaces the element in the inputs array in place; SpecifyKind keeps the
                    // ticks, so a UTC 10:00 stays 10:00 and only its kind changes.
                    inputs[i] = DateTime.SpecifyKind((DateTime)curInput, DateTimeKind.Unspecified);
                }
            }
            // There is no correlation state to pass, and AfterCall ignores it.
            return null;
        }
    }
}
