/*
 * Click modes for selecting items: none, single click or double click.
 */
namespace NORDABEX.UMS.Client.Presentation.Controls.ListBox
{
    public enum CheckedListBoxExClickSelectMode
    {
        None,
        SingleClick,
        DoubleClick
    }
}
