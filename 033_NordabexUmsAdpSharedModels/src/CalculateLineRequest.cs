/*
 * Line-level calculation request that reuses the document and audit fields of CalculationRequest
 * unchanged and differs only in its root element name.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [XmlType("calculateLineRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [DebuggerStepThrough]
    [XmlRoot(ElementName = "calculateLineRequest", Namespace = "http://ws.taxwareenterprise.com")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "calculateLineRequest", Namespace = "http://ws.taxwareenterprise.com")]
    public class CalculateLineRequest : CalculationRequest
    {
    }
}
