/*
 * Runs a separate helper executable per instance and talks to it over a named-pipe WCF channel of
 * contract T. The constructor starts the process with a new GUID as its only argument, aims the
 * factory at a pipe address ending in that GUID, waits, and then creates Channel. Dispose sends
 * Exit over the channel, waits briefly for the process and kills it if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;

namespace NORDABEX.UMS.Interfaces.Interop32Bit
{
    /// <summary>
    /// SelfClosingChannelProcess does not maintain a WCF channel for the current thread instead it will create a channel when needed, 
    /// spawn a new process that hosts the WCF service and upon Dispose will remove all references to the process so it doesn't occupy
    /// memory once completed.
    /// </summary>
    /// <typeparam name="T">Channel type</typeparam>
    /// <remarks>WARNING: When spawning a process you need to be sure that you have the correct inteface being used for both the spawned 
    /// self hosted process and the containing process.</remarks>
    /// <remarks>If you do copy the existing services you need to ensure that all dependencies exist otherwise you will be wasting a
    /// lot of time trying to figure out the error that is occurring.</remarks>
    public class SelfClosingChannelProcess<T> : IDisposable where T : IExitable
    {
        /// <summary>
        /// Per-instance suffix shared by the pipe address and the spawned process's argument, so
        /// each instance gets its own address.
        /// </summary>
        private readonly string _guidString = Guid.NewGuid().ToString();
        private const string _processName = "NORDABEX.UMS.Server.Interop32Bit";

        public T Channel { get; private set; }
        public Process Process { get; private set; }
        /// <summary>
        /// Sizes are raised to int.MaxValue and send/receive timeouts to 30 minutes, so large
        /// payloads and long calls aren't cut off by binding defaults; the address given here is
        /// replaced in the constructor.
        /// </summary>
        private readonly ChannelFactory<T> _factory = new ChannelFactory<T>(
            new NetNamedPipeBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                SendTimeout = new TimeSpan(0, 30, 0),
                ReceiveTimeout = new TimeSpan(0, 30, 0)
            },
            new EndpointAddress($"net.pipe://localhost/{typeof(T).Name}")
        );

        public SelfClosingChannelProcess()
        {
            _factory.Endpoint.Address = new EndpointAddress($"net.pipe://localhost/{typeof(T).Name}{_guidString}");
            var processPath = System.IO.Path.Combine(Directory.GetParent(GetType().Assembly.Location).FullName, $"{_processName}.exe");
            Process = System.Diagnostics.Process.Start(processPath, _guidString);
            // Fixed two-second pause to give the new process time to start before the channel is
            // created; no readiness check is made.
            Thread.Sleep(2000);
            ExceptionManager.Publisher.Debug($"SelfClosingChannelProcess.cs: Started {_processName} process with ID: {Process.Id}");
            Channel = _factory.CreateChannel();
            ExceptionManager.Publisher.Debug($"SelfClosingChannelProcess.cs: Created channel with endpoint address: {_factory.Endpoint.Address.Uri.AbsoluteUri}");
        }

        /// <summary>
        /// Dispose will send the Exit command to the self hosted WCF service shutting it down and releasing it's resources.
        /// </summary>
        /// <remarks>
        /// WARNING:
        /// Due to the nature of Non Blocking WCF calls you need to make sure to wait for all channel calls to complete before 
        /// calling Dispose or the calls can be terminated before they complete.
        /// </remarks>
        public void Dispose()
        {
            try
            {
                try
                {
                    // A faulted channel can't be used again, so a fresh one is created to still
                    // deliver Exit.
                    if (Channel == null || (Channel as IServiceChannel)?.State == CommunicationState.Faulted)
                        Channel = _factory.CreateChannel();

                    Channel.Exit();
                }
                catch (Exception exc)
                {
                    // Failure to send Exit is only logged, so the wait and kill below still run.
                    ExceptionManager.Publisher.Publish(exc);
                }

                var processes = new[] { Process }.Where(p => p != null).ToArray();
                processes?.ToList().ForEach((process) =>
                {
                    // Waits up to three seconds for a clean exit before forcing termination.
                    process.WaitForExit(3000);
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                });
            }
            catch (Exception exc)
            {
                // Dispose never throws; errors while waiting on or killing the process are
                // published instead.
                ExceptionManager.Publisher.Publish(exc);
            }
        }
    }
}
