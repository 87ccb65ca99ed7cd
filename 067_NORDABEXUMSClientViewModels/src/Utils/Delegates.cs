namespace NORDABEX.UMS.SDK.Common.Utils.Delegates
{
    /// <summary>
    /// A method with five arguments that returns a value, as ViewModelBase.Invoke takes it.
    /// </summary>
    public delegate TResult Func<T1, T2, T3, T4, T5, TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5);

    /// <summary>
    /// A method with six arguments that returns a value, as ViewModelBase.Invoke takes it.
    /// </summary>
    public delegate TResult Func<T1, T2, T3, T4, T5, T6, TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6);
}
