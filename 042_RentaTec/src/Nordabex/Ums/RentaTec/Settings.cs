namespace Nordabex.Ums.RentaTec
{
    using System;
    using System.ServiceModel;

    public static class Settings
    {
        /// <summary>
        /// Named pipes are machine-local, so only processes on this computer can connect.
        /// </summary>
        public static string PipeBase => "net.pipe://localhost";

        /// <summary>
        /// Name of the pipe, the base class is "net.pipe://localhost"
        /// </summary>
        public static string PipeName => "NordabexUpdater";

        /// <summary>
        /// Name of the pipe, the base class is "net.pipe://localhost"
        /// </summary>
        public static string CommunicatorPipeName => PipeName + "Communicator";

        /// <summary>
        /// Unique application ID for the manifest used to create MPN on the updater
        /// </summary>
        public static string ManifestApplicationId => "{215E1AD7-9ABA-432f-A952-24BABA556850}";

        /// <summary>
        /// The process name of the UmsClient in each sub folder
        /// </summary>
        public static string UmsClientProcessName => "NORDABEX.UMS.Client.Presentation";

        /// <summary>
        /// Interval in milliseconds, used as a sleep between communicator polls.
        /// </summary>
        public static int CommunicatorSleepTimer => 100;

        public static NetNamedPipeBinding NetNamedPipeBinding => _NetNamedPipeBinding;

        /// <summary>
        /// One shared binding instance; client and service must use matching settings or messages
        /// are rejected.
        /// </summary>
        private static readonly NetNamedPipeBinding _NetNamedPipeBinding = new NetNamedPipeBinding
        {
            // the default is 65536 bytes, but we have to submit the hexed PME file
            MaxReceivedMessageSize = int.MaxValue,
            MaxBufferPoolSize = int.MaxValue,
            MaxBufferSize = int.MaxValue,

            // required for debugging
            SendTimeout = TimeSpan.FromMinutes(10),
            ReceiveTimeout = TimeSpan.FromMinutes(10)
        };
    }
}
