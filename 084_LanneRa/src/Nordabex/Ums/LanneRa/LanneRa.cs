/*
 * Runs the updater as a Windows service. The constructor reads the pipe base address and name from
 * Settings, registers and binds a custom event log, takes the version from the assembly's file
 * version attribute, and builds a WCF ServiceHost that serves NordabexUpdater on a named pipe
 * endpoint. OnStart opens that host and OnStop closes it, each first writing a line to the event
 * log. The host sits in a static field shared by every instance, and the constructor must build it
 * before OnStart uses it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using Nordabex.Ums.RentaTec;

namespace Nordabex.Ums.LanneRa
{
    public class LanneRa : ServiceBase
    {
        internal static ServiceHost _ServiceHost;
        private readonly string _NordabexUpdaterSource = "NordabexUpdaterSource";
        private readonly string _NordabexUpdaterLog = "NordabexUpdaterLog";
        private readonly string _pipeBaseAddress;
        private readonly string _pipeName;
        /// <summary>
        /// The constructor overwrites this with the file version string; "B" remains only when the
        /// assembly carries no file version attribute.
        /// </summary>
        private readonly string _version = "B";
        private IContainer components;
        private EventLog eventLog1;

        public LanneRa()
        {
            try
            {
                // UriKind.Absolute makes a relative or malformed PipeBase throw, which skips the
                // rest of the setup and lands in the catch below.
                _pipeBaseAddress = new Uri(Settings.PipeBase, UriKind.Absolute).ToString();
                _pipeName = Settings.PipeName;

                InitializeComponent();

                // With AutoLog off, the base class writes no start and stop entries of its own,
                // and the entries go only to the custom log.
                AutoLog = false;

                eventLog1 = new EventLog();

                // The source is registered only on the first run, and it must exist before
                // WriteEntry can use it under the custom log name.
                if (!EventLog.SourceExists(_NordabexUpdaterSource))
                    EventLog.CreateEventSource(_NordabexUpdaterSource, _NordabexUpdaterLog);

                eventLog1.Source = _NordabexUpdaterSource;
                eventLog1.Log = _NordabexUpdaterLog;

                // Get the (local) version.

                var assembly = Assembly.GetExecutingAssembly();
                var customAttributes = assembly.GetCustomAttributes<AssemblyFileVersionAttribute>();
                var localVersion = customAttributes.FirstOrDefault()?.Version;

                if (localVersion != null)
                    _version = localVersion.ToString();

                // The host is given a service type rather than an object, so WCF creates
                // NordabexUpdater instances itself; the endpoint address is the pipe name resolved
                // against the base address.
                _ServiceHost = new ServiceHost(typeof(NordabexUpdater), new Uri(_pipeBaseAddress));
                _ServiceHost.AddServiceEndpoint(typeof(INordabexUpdater), Settings.NetNamedPipeBinding, _pipeName);
            }
            catch (Exception e)
            {
                // Errors here are logged rather than thrown, so the service object is still
                // returned; any host that was left unbuilt fails later in OnStart.
                eventLog1.WriteEntry(e.Message);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                var message = "Starting update service: " + _version;
                eventLog1.WriteEntry(message);

                // Rethrowing after logging lets the service control manager see the start as
                // failed.
                _ServiceHost.Open();
            }
            catch (Exception e)
            {
                eventLog1.WriteEntry(e.Message);
                throw;
            }
        }

        protected override void OnStop()
        {
            try
            {
                var message = "Stopping update service: " + _version;
                eventLog1.WriteEntry(message);

                _ServiceHost.Close();
            }
            catch (Exception e)
            {
                // Stop errors are logged but not rethrown, so the stop still completes.
                eventLog1.WriteEntry(e.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup that names the service; the constructor then replaces eventLog1
        /// with a fresh instance and sets its source and log.
        /// </summary>
        private void InitializeComponent()
        {
            eventLog1 = new EventLog();
            ((ISupportInitialize)eventLog1).BeginInit();
            eventLog1.Log = "NordabexUpdaterLog";
            ServiceName = "LanneRa";
            ((ISupportInitialize)eventLog1).EndInit();
        }
    }
}
