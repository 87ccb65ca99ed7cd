/*
 * Holds the immutable settings that StartWcfServices reads. These are start addressing, binding
 * type, message encoding and timeouts; WCF throttling and socket limits; and the certificate
 * lookup for HTTPS hosts. ServiceParameters bundles the three groups and is what
 * ServicesController takes in its constructor.
 */
using System;
using System.ServiceModel;
using NORDABEX.UMS.Common.WcfServices;
using System.Security.Cryptography.X509Certificates;

namespace NORDABEX.UMS.Server.Services.Common.Parameters
{
    /// <summary>
    /// Describes where to find one X.509 certificate; a null or empty FindValue means the
    /// controller configures no certificate.
    /// </summary>
    public class CertificateParameters
    {
        public StoreLocation StoreLocation { get; private set; }
        public StoreName StoreName { get; private set; }
        public X509FindType X509FindType { get; private set; }
        public string FindValue { get; private set; }

        public CertificateParameters(StoreLocation StoreLocation, StoreName StoreName, X509FindType X509FindType, string FindValue)
        {
            this.StoreLocation = StoreLocation;
            this.StoreName = StoreName;
            this.X509FindType = X509FindType;
            this.FindValue = FindValue;
        }
    }

    /// <summary>
    /// Address, binding and timeout settings shared by every host the controller starts, unless an
    /// export overrides address, port or binding type.
    /// </summary>
    public class StartParameters
    {
        /// <summary>
        /// Upper bound, in seconds, applied to every timeout below.
        /// </summary>
        private const int MAXIMUMBINDINGTIMEOUT = 2073600;

        public string BaseAddress { get; private set; }
        public ServiceBindingType ServiceBindingType { get; private set; }
        public WSMessageEncoding MessageEncoding { get; private set; }
        public int OpenTimeoutSeconds { get; private set; }
        public int CloseTimeoutSeconds { get; private set; }
        public int SendTimeoutSeconds { get; private set; }
        public int ReceiveTimeoutSeconds { get; private set; }

        /// <summary>
        /// BaseAddress and the enum values are stored unchecked; the controller validates the
        /// address when starting.
        /// </summary>
        public StartParameters(string BaseAddress, ServiceBindingType ServiceBindingType, WSMessageEncoding MessageEncoding,
            int OpenTimeoutSeconds, int CloseTimeoutSeconds, int SendTimeoutSeconds, int ReceiveTimeoutSeconds)
        {
            this.BaseAddress = BaseAddress;
            this.ServiceBindingType = ServiceBindingType;
            this.MessageEncoding = MessageEncoding;
            // Values at or above the bound become the bound, and smaller ones, 0 and negatives
            // included, are kept. For example, 3000000 becomes 2073600 while 30 stays 30, and the
            // controller ignores values not above 0.
            this.OpenTimeoutSeconds = OpenTimeoutSeconds < MAXIMUMBINDINGTIMEOUT ? OpenTimeoutSeconds : MAXIMUMBINDINGTIMEOUT;
            this.CloseTimeoutSeconds = CloseTimeoutSeconds < MAXIMUMBINDINGTIMEOUT ? CloseTimeoutSeconds : MAXIMUMBINDINGTIMEOUT;
            this.SendTimeoutSeconds = SendTimeoutSeconds < MAXIMUMBINDINGTIMEOUT ? SendTimeoutSeconds : MAXIMUMBINDINGTIMEOUT;
            this.ReceiveTimeoutSeconds = ReceiveTimeoutSeconds < MAXIMUMBINDINGTIMEOUT ? ReceiveTimeoutSeconds : MAXIMUMBINDINGTIMEOUT;
        }
    }

    /// <summary>
    /// Values are stored as given. The controller copies the first three into the service
    /// throttling behavior and the two socket values into both the NetTcpBinding and the tcp
    /// metadata exchange binding.
    /// </summary>
    public class ThrottleParameters
    {
        public int MaxConcurrentCalls{get; private set;}
        public int MaxConcurrentSessions { get; private set; }
        public int MaxConcurrentInstances { get; private set; }

        public int SocketListenBacklog { get; private set; }
        public int SocketMaxConnections { get; private set; }

        public ThrottleParameters(int maxConcurrentCalls, int maxConcurrentSessions, int maxConcurrentInstances, int socketListenBacklog, int socketMaxConnections)
        {
            this.MaxConcurrentCalls = maxConcurrentCalls;
            this.MaxConcurrentSessions = maxConcurrentSessions;
            this.MaxConcurrentInstances = maxConcurrentInstances;

            this.SocketListenBacklog = socketListenBacklog;
            this.SocketMaxConnections = socketMaxConnections;
        }
    }

    public class ServiceParameters
    {
        public StartParameters StartParameters { get; private set; }
        public ThrottleParameters ThrottleParameters { get; private set; }
        public CertificateParameters CertificateParameters { get; private set; }

        /// <summary>
        /// All three groups are required, so the controller can read them without null checks.
        /// </summary>
        public ServiceParameters(StartParameters startParameters, ThrottleParameters throttleParameters, CertificateParameters certificateParameters)
        {
            if(startParameters == null)
                throw new ArgumentNullException("startParameters");
            if(throttleParameters == null)
                throw new ArgumentNullException("throttleParameters");
            if(certificateParameters == null)
                throw new ArgumentNullException("certificateParameters");

            this.StartParameters = startParameters;
            this.ThrottleParameters = throttleParameters;
            this.CertificateParameters = certificateParameters;
        }
    }
}
