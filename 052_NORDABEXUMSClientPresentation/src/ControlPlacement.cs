/*
 * Five placement values: Overlay or one of four sides.
 */
namespace NORDABEX.UMS.Client.Presentation
{
    public enum ControlPlacement
    {
        Overlay,
        Bottom,
        Left,
        Right,
        Top
    }
}
