using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NORDABEX.UMS.FWK.UI.Views;

namespace Program.Tests.Modules
{
    /// <summary>
    /// Runs a module's own (non-public) step the way its command runs it, and stands where the module's WPF
    /// view stands for a controller's Initialize.
    /// </summary>
    internal static class ModuleRule
    {
        public static object Run(object target, string method, params object[] args) => Run(target.GetType(), target, method, args);

        public static object Run(Type type, object target, string method, params object[] args)
        {
            var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>
        /// A view model whose constructor asks the server, made without it: only its base class's constructor runs.
        /// </summary>
        public static T Without<T>(Type baseType)
        {
            var target = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(T));
            baseType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(target, null);
            return (T)target;
        }

        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        public static object Get(object target, string field) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>Sets the company's number lengths as the company load sets them.</summary>
        public static void Company(string option, int value) =>
            typeof(NORDABEX.UMS.FWK.UI.CompanyOptions).GetProperty(option).SetValue(NORDABEX.UMS.FWK.UI.CompanyOptions.Instance, value);

        /// <summary>Keeps what a controller tells the user.</summary>
        public sealed class Messages : NORDABEX.UMS.Client.Services.IUmsMessageService
        {
            public readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();
            public void ShowInformation(string information) => Shown.Add(information);
            public void ShowInformation(string information, string title) => Shown.Add(information);
            public void ShowWarning(string warning) => Shown.Add(warning);
            public void ShowWarning(string warning, string title) => Shown.Add(warning);
            public void ShowError(string error) => Shown.Add(error);
            public void ShowError(string error, string title) => Shown.Add(error);
            public bool AskYesNoQuestion(string question) => throw new NotSupportedException();
            public bool AskYesNoQuestion(string question, string title) => throw new NotSupportedException();
            public bool AskYesNoCancelQuestion(string question, out bool cancel) => throw new NotSupportedException();
            public bool AskYesNoCancelQuestion(string question, string title, out bool cancel) => throw new NotSupportedException();
        }

        public sealed class View : IUmsView
        {
            public object DataContext { get; set; }
            public IUmsViewPresenter Presenter { get; set; }
        }
    }
}
