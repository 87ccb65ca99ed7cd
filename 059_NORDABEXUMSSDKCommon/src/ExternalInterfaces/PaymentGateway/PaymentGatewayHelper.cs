/*
 * Gateway utility methods: a bit-flag capability test, and a builder for the hosted payment page.
 * The builder loads an XML template from resources, fills in the form action, hides one div and
 * injects the hidden input fields, then returns the markup as text.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NORDABEX.UMS.SDK.Common.Properties;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.Shared.Models;
using RestSharp;
using NORDABEX.UMS.Shared.Models.Payments;
using RestSharp.Authenticators;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Extensions;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    public static class PaymentGatewayHelper
    {

        public static bool HasCapabilities(this GatewayProviderCapabilities available, GatewayProviderCapabilities requested)
        {
            // True only when every requested bit is set in available. With available A|B,
            // requesting A gives true, A|C gives false, and requesting no flags gives true.
            return (available & requested) == requested;
        }

        public static string CreateHostedPaymentForm(this HostedPaymentFormParameter parameter)
        {
            XDocument newFormDoc = null;
            if (parameter.CardPresentForm)
            {
                newFormDoc = XDocument.Parse(Resources.CardPresentFormNoAutoPost);
            }
            else
            {
                newFormDoc = XDocument.Parse(Resources.PaymentFormTemplate);
            }

            string divId = "waitDiv";
            // Auto-post submits the element with id subForm on page load, and it hides submitDiv
            // instead of waitDiv.
            if (parameter.AutoPost)
            {
                newFormDoc.Descendants("body")
                   .First()
                   .SetAttributeValue("onload", "javascript:document.getElementById('subForm').submit();");
                divId = "submitDiv";
            }

            // The template must contain a body and a form, or First throws.
            newFormDoc.Descendants("form")
                .First()
                .SetAttributeValue("action", parameter.Action);

            // Takes the first div whose id matches divId. If the template has none, waitDiv is
            // null and the next line throws.
            var waitDiv = newFormDoc.Descendants("div")
                .Where(d => d.Attribute("id") != null)
                .FirstOrDefault(d => divId.Equals(d.Attribute("id").Value));
            waitDiv.SetAttributeValue("style", "display:none;");

            XElement hidden = null;
            // HiddenFields must not be null. Each entry becomes an input of type hidden inside the
            // hidden div, in dictionary order. A null value removes the value attribute, because
            // SetAttributeValue drops attributes set to null.
            foreach (var item in parameter.HiddenFields)
            {
                hidden = new XElement("input");
                hidden.SetAttributeValue("type", "hidden");
                hidden.SetAttributeValue("name", item.Key);
                hidden.SetAttributeValue("value", item.Value);
                waitDiv.Add(hidden);
            }

            return newFormDoc.ToString();
        }
    }
}
