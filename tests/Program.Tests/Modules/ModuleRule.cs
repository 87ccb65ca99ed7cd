/*
 * Reflection helpers and test doubles that let tests reach a module's non-public members and run
 * controllers with no UI or server behind them. Run looks a method up by name and rethrows the
 * inner exception of a failed call with its original stack, while Set, Get and Company write or
 * read private fields and the shared company options. Server puts itself into the static instance
 * slot of WcfFactoryController for its lifetime; each of its Invoke calls builds a RealProxy
 * channel for the requested contract that records the call and returns the answer the test
 * registered. A Server must be disposed, normally through using, so that the saved instance goes
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI.Views;

namespace Program.Tests.Modules
{
    /// <summary>
    /// Runs a module's own (non-public) step the way its command runs it, and stands where the module's WPF
    /// view stands for a controller's Initialize.
    /// </summary>
    internal static class ModuleRule
    {
        /// <summary>
        /// Takes the type from the target itself, so it cannot serve a static method called with a
        /// null target; the Type overload below covers that case.
        /// </summary>
        public static object Run(object target, string method, params object[] args) => Run(target.GetType(), target, method, args);

        public static object Run(Type type, object target, string method, params object[] args)
        {
            // Public and non-public, instance and static methods are all searched. A name with no
            // match leaves info null, so Invoke fails with NullReferenceException, and an
            // overloaded name makes GetMethod throw AmbiguousMatchException.
            var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            // Reflection wraps whatever the method throws in TargetInvocationException; the catch
            // rethrows the inner exception with its own stack so Assert.Throws and test output see
            // the module's real exception. Throw never returns, so the bare throw after it never
            // runs.
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>
        /// A view model whose constructor asks the server, made without it: only its base class's constructor runs.
        /// </summary>
        public static T Without<T>(Type baseType)
        {
            // Allocates the instance with every field at its default and no constructor run, so a
            // derived constructor that would call the server never executes.
            var target = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(T));
            // Runs only the parameterless constructor of baseType on the already allocated object,
            // so base-class state such as collections is set up; GetConstructor returns null when
            // baseType has none.
            baseType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(target, null);
            return (T)target;
        }

        /// <summary>
        /// Looks only at non-public instance fields of the runtime type; a private field declared
        /// on a base class is not found this way.
        /// </summary>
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
            /// <summary>
            /// Every message in the order shown; titles are dropped so assertions compare the text
            /// alone.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();
            public void ShowInformation(string information) => Shown.Add(information);
            public void ShowInformation(string information, string title) => Shown.Add(information);
            public void ShowWarning(string warning) => Shown.Add(warning);
            public void ShowWarning(string warning, string title) => Shown.Add(warning);
            public void ShowError(string error) => Shown.Add(error);
            public void ShowError(string error, string title) => Shown.Add(error);
            /// <summary>
            /// Questions are not answered: a controller that asks the user anything makes the test
            /// fail with NotSupportedException.
            /// </summary>
            public bool AskYesNoQuestion(string question) => throw new NotSupportedException();
            public bool AskYesNoQuestion(string question, string title) => throw new NotSupportedException();
            public bool AskYesNoCancelQuestion(string question, out bool cancel) => throw new NotSupportedException();
            public bool AskYesNoCancelQuestion(string question, string title, out bool cancel) => throw new NotSupportedException();
        }

        /// <summary>
        /// Plain holder for what a controller sets or reads on its view.
        /// </summary>
        public sealed class View : IUmsView
        {
            public object DataContext { get; set; }
            public IUmsViewPresenter Presenter { get; set; }
        }

        /// <summary>
        /// Stands where the client's WCF channels stand (RemoteObjects and WcfFactoryController hand each call
        /// to WcfFactoryController.Instance): notes each call on a contract and answers it as the test says;
        /// a call it has no answer for fails as with no server.
        /// </summary>
        public sealed class Server : IWcfFactoryController, IDisposable
        {
            /// <summary>
            /// The private static field behind WcfFactoryController.Instance, which every client
            /// call goes through.
            /// </summary>
            private static readonly FieldInfo Instance = typeof(WcfFactoryController).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            /// <summary>
            /// Field initializers run before the constructor body, so this captures the previous
            /// instance before the constructor overwrites the slot.
            /// </summary>
            private readonly object saved = Instance.GetValue(null);
            /// <summary>
            /// One answer per method name, whatever the contract or arguments; the same object is
            /// handed back on every call, so a test that changes it changes later answers too.
            /// </summary>
            private readonly Dictionary<string, object> answers;
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Kept in step with Calls: index n of both lists belongs to the n-th call.
            /// </summary>
            public readonly List<object[]> Arguments = new List<object[]>();

            public Server(params (string method, object answer)[] answers)
            {
                // ToDictionary throws ArgumentException if two answers name the same method.
                this.answers = answers.ToDictionary(a => a.method, a => a.answer);
                Instance.SetValue(null, this);
            }

            /// <summary>
            /// A fresh transparent proxy per call; every method the action calls on it lands in
            /// Channel.Invoke.
            /// </summary>
            public void Invoke<T>(Action<T> action) => action((T)new Channel(typeof(T), this).GetTransparentProxy());

            public TResult Invoke<T, TResult>(Func<T, TResult> func) => func((T)new Channel(typeof(T), this).GetTransparentProxy());

            /// <summary>
            /// Puts back the instance saved at construction; without it later tests would keep
            /// talking to this server.
            /// </summary>
            public void Dispose() => Instance.SetValue(null, saved);

            private sealed class Channel : RealProxy
            {
                private readonly Server server;

                public Channel(Type contract, Server server) : base(contract) => this.server = server;

                /// <summary>
                /// Logs each call as Contract.Method(arg, arg) plus its raw arguments, then answers
                /// it: a void method returns nothing and needs no answer.
                /// </summary>
                public override IMessage Invoke(IMessage message)
                {
                    var call = (IMethodCallMessage)message;
                    server.Arguments.Add(call.Args);
                    server.Calls.Add(call.MethodBase.DeclaringType.Name + "." + call.MethodName + "(" + string.Join(", ", call.Args) + ")");
                    if (((MethodInfo)call.MethodBase).ReturnType == typeof(void))
                        return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
                    // A registered answer is returned as is and must fit the method's return type;
                    // a method with none makes the proxy throw NotSupportedException naming the
                    // method.
                    return server.answers.TryGetValue(call.MethodName, out var answer)
                        ? new ReturnMessage(answer, null, 0, call.LogicalCallContext, call)
                        : new ReturnMessage(new NotSupportedException(call.MethodName), call);
                }
            }
        }
    }
}
