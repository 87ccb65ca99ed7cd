/*
 * Exports the general ledger to MIP by opening the MIPImport dialog on the export file, seeded
 * with a definition file path from GLAppConfig.xml in the application's base directory. When the
 * dialog ends with OK, the chosen definition file is written back into that configuration file.
 * IsApplicationInstalled performs the same ProgID check as the dialog so callers can test for the
 * component before exporting.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;

using NORDABEX.UMS.FWK;
using NORDABEX.UMS.Client.ExternalInterfaces.Accounting;

namespace NORDABEX.UMS.Sage.MIPInterface
{
    public class SageMIPExport : IGeneralLedgerExport
    {
        public bool ExportGeneralLedger(string filename)
        {
            // Passes a null owner, so the dialog opens without a parent window.
            return this.ExportGeneralLedger(filename, null);
        }

        public bool ExportGeneralLedger(string filename, IWin32Window owner)
        {
            string definitionFile = string.Empty;
            FileInfo finfo = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GLAppConfig.xml"));
            if (!finfo.Exists)
            {
                // Without the configuration file the export reports success and no dialog is
                // shown.
                return true;
            }
            XmlDocument xmlConfiguration = new XmlDocument();
            xmlConfiguration.Load(finfo.FullName);
            XmlNode definitionFileNode = xmlConfiguration.SelectSingleNode("/GeneralLedger/Export/MIP/DefinitionFile");
            if (definitionFileNode != null)
            {
                definitionFile = definitionFileNode.InnerText;
            }
            using (MIPImport mipImport = new MIPImport(filename, definitionFile))
            {
                // Any result other than OK disposes the dialog and returns false.
                if (mipImport.ShowDialog(owner) == DialogResult.OK)
                {
                    if (definitionFileNode == null)
                    {
                        definitionFileNode = xmlConfiguration.SelectSingleNode("/GeneralLedger/Export/MIP");
                        // When the MIP parent element is missing too, the method reports success
                        // without saving the chosen path.
                        if (definitionFileNode == null)
                        {
                            return true;
                        }
                        definitionFileNode = definitionFileNode.AppendChild(xmlConfiguration.CreateElement("DefinitionFile"));
                    }
                    definitionFileNode.InnerText = mipImport.DefinitionFile;
                    // Overwrites the configuration file in place.
                    xmlConfiguration.Save(finfo.FullName);
                    return true;
                }
            }
            return false;
        }

        public bool IsApplicationInstalled(bool displayMessage, IWin32Window owner)
        {
            // Check if the software is installed
            Type eType = Type.GetTypeFromProgID("MIPInterface.MIPImport", false);
            if (eType == null)
            {
                if (displayMessage)
                {
                    // The title is the owner's text when the owner is a Control, including a null
                    // owner, which falls back to "MIP Import".
                    MessageBox.Show(owner, "Sage MIP Fund Accounting Workstation component is not installed. You may import the file manually.", owner is Control ? ((Control)owner).Text : "MIP Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }
            return true;
        }
    }
}
