/*
 * Declares the public class Arrays in the client's Common namespace; it has no members.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Commands.ToolStrips;
using NORDABEX.UMS.Addin.Client;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common
{
    public class Arrays { }
}
