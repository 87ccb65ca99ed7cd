using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.TextBox
{

    /// <summary>
    /// Button 위치 enumeration
    /// 버튼이 위치하는 곳
    /// </summary>
    public enum ButtonLocation
    {
        /// <summary>
        /// Left is the default placement value.
        /// </summary>
        Left, 
        Right
    }

}
