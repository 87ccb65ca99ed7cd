using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// <see cref="Square"/> 속성에서 사용한다.
    /// </summary>
    public enum SquareMode
    {
        /// <summary>
        /// None leaves both dimensions independent.
        /// </summary>
        None,
        WidthMatchesActualHeight,
        HeightMatchesActualWidth
    }
}
