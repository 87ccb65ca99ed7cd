using System;
using System.Collections;
using System.Xml;

namespace Nordabex.Ums.Licensing.LicenseManager.Internals
{
    /// <summary>
    /// Reads the metadata that the licence server wrote into an installed licence certificate
    /// (.dlsc, XML). Each child element of a ServerMetaData element becomes one entry, keyed by its
    /// Name attribute (or its element name) with its text as the value; these are the licence's
    /// features (see LicenseResult.Features).
    /// </summary>
    internal sealed class CertificateWrapper
    {
        private CertificateWrapper(IDictionary serverMetaData)
        {
            ServerMetaData = serverMetaData;
        }

        public IDictionary ServerMetaData { get; private set; }

        public static CertificateWrapper Parse(string certificateText)
        {
            var document = new XmlDocument();
            document.LoadXml(certificateText);

            var metaData = new Hashtable();
            foreach (XmlNode node in document.GetElementsByTagName("ServerMetaData"))
            {
                foreach (XmlNode entry in node.ChildNodes)
                {
                    if (entry.NodeType != XmlNodeType.Element)
                        continue;
                    var name = entry.Attributes?["Name"]?.Value ?? entry.LocalName;
                    metaData[name] = entry.InnerText;
                }
            }
            return new CertificateWrapper(metaData);
        }
    }
}
