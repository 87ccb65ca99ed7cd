using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using NORDABEX.UMS.Client.Presentation.Behaviors;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Presentation.Controls.DataGrid
{
    /// <summary>
    /// Default is the enum default, so columns commit on Enter, RowEditEnding or CurrentCellChanged
    /// unless they are set otherwise.
    /// </summary>
    public enum AutoCommitMode
    {
        Default, // Enter, RowEditEnding, CurrentCellChanged 시점에 처리한다.,
        SelectionChange // SelectionChanged 시점에 처리한다.
    }

    /// <summary>
    /// <see cref="DataGrid"/> 에서 Digit Key의 입력으로 Content 를 넘겨준다.
    /// </summary>
    public interface ICustomTextDownColumn
    {
        /// <summary>
        /// Called by IsCustomTextDownHandledWeakEventListener for PreviewKeyDown, KeyDown and
        /// TextInput, so implementations should expect either KeyEventArgs or
        /// TextCompositionEventArgs.
        /// </summary>
        void OnInput(InputEventArgs e);
    }
}
