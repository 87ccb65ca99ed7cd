/*
 * Line-level calculation response that inherits the lazily created tax document result of
 * CalculationResponse and changes only its root element name.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [XmlType("calculateLineResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [Serializable]
    [XmlRoot(ElementName = "calculateLineResponse", Namespace = "http://ws.taxwareenterprise.com")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "calculateLineResponse", Namespace = "http://ws.taxwareenterprise.com")]
    public class CalculateLineResponse : CalculationResponse
    {
    }
}
