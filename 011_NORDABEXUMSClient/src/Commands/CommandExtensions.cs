using System.Windows.Input;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// The parameterless form of <see cref="ICommand.CanExecute"/> that the menus, tool strips and
    /// quick launch entries call; like the parameterless Execute, it passes no parameter.
    /// </summary>
    public static class CommandExtensions
    {
        public static bool CanExecute(this ICommand command)
        {
            return command.CanExecute(null);
        }
    }
}
