using System;
using System.Text;
using Nordabex.Ums.Security.Utils;
using System.Windows.Forms;
using System.Management;
using System.IO;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Builds the Client Info String
    /// </summary>
    public sealed class ClientInfo
    {
        /// <summary>
        /// Static fields are set in textual order the first time the class is used, so a WMI
        /// failure in GetMACAddress surfaces as a TypeInitializationException.
        /// </summary>
        private static readonly byte[] bytMachineName = GetHash256(Environment.MachineName);
        private static readonly byte[] bytNicMac = GetHash256(GetMACAddress());
        private static readonly byte[] bytUserName = GetHash256(Environment.UserName);
        private static readonly byte[] bytRootVolumeID = GetHash256(GetVolumeSerial(Directory.GetDirectoryRoot(Environment.SystemDirectory).Substring(0, 1)));

        /// <summary>
        /// An explicit static constructor delays field setup until first access, so the WMI query
        /// does not run earlier.
        /// </summary>
        static ClientInfo()
        {
        }

        /// <summary>
        /// All members are static, so no instance is ever created.
        /// </summary>
        private ClientInfo()
        {
        }

        public static string GetVolumeSerial(string strDriveLetter)
        {

            // A null or empty letter falls back to drive C.
            if (strDriveLetter == "" || strDriveLetter == null)
                strDriveLetter = "C";

            // Expects a bare letter; the colon is added here, so "D" gives deviceid="D:".
            var disk = new ManagementObject(
                "win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");

            // Loads the instance so its properties can be read.
            disk.Get();

            return disk["VolumeSerialNumber"].ToString();
        }

        /// <summary>
        /// Gets the Mac Address and returns it
        /// </summary>
        /// <returns>Mac Address</returns>
        public static string GetMACAddress()
        {
            //create out management class object using the 
            //Win32_NetworkAdapterConfiguration class to get the attributes 
            //of the network adapter
            var mgmt = new ManagementClass("Win32_NetworkAdapterConfiguration");
            //create our ManagementObjectCollection to get the attributes with
            var objCol = mgmt.GetInstances();
            // Stays empty when no adapter is IP-enabled, and the empty string is then returned.
            string strMacAddress = string.Empty;
            //loop through all the objects we find
            foreach (ManagementObject obj in objCol)
            {
                // Only the first IP-enabled adapter is kept, but every object is still disposed.
                if (strMacAddress == string.Empty)
                {
                    // make sure it's enabled. 
                    if ((bool)obj["IPEnabled"])
                    {
                        strMacAddress = obj["MacAddress"].ToString();
                    }
                }
                //dispose of our object
                obj.Dispose();
            }
            //remove the ":" separators
            strMacAddress = strMacAddress.Replace(":", "");
            //return the mac address
            return strMacAddress;
        }

        /// <summary>
        /// Gets the Processor ID and returns it
        /// </summary>
        /// <returns>Processor ID</returns>
        public static string GetCPUId()
        {
            var cpuId = string.Empty;

            var mc = new ManagementClass("Win32_Processor");
            foreach (ManagementObject item in mc.GetInstances())
            {
                // With several processors, only the first one's ID is kept.
                if (cpuId == string.Empty)
                {
                    cpuId = item.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuId;
        }

        /// <summary>
        /// This method builds a Sha256 hahs for a string
        /// that is passed in
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        private static byte[] GetHash256(string inStr)
        {
            // Hashes UTF-16 little-endian bytes, so the result differs from a hash of the same
            // text in UTF-8.
            return HashHelper.ComputeSha256Hash(new UnicodeEncoding().GetBytes(inStr));
        }

        /// <summary>
        /// Returns the seralized (string) format of 
        /// machine hash
        /// </summary>
        private static string MachineName
        {
            get
            {
                return new UnicodeEncoding().GetString(bytMachineName);
            }
        }

        /// <summary>
        /// Returns the seralized (string) format of 
        /// User Name hash
        /// </summary>
        private static string UserName
        {
            get
            {
                return new UnicodeEncoding().GetString(bytUserName);
            }
        }

        /// <summary>
        /// Returns the seralized (string) format of 
        /// system root volume hash
        /// </summary>
        private static string RootVolumeID
        {
            get
            {
                return new UnicodeEncoding().GetString(bytRootVolumeID);
            }
        }

        private static string NicMac
        {
            get
            {
                return new UnicodeEncoding().GetString(bytNicMac);
            }
        }
    }
}
