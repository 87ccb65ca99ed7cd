/*
 * Lets a tool strip item expose the ToolStripSeparator that goes with it.
 */
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public interface IToolStripSeparable
    {
        ToolStripSeparator Separator { get; }
    }
}
