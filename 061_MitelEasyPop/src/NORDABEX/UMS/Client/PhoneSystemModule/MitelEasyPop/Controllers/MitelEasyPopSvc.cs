/*
 * Hosts a local WCF REST endpoint that turns each incoming launch request into call events on
 * MitelController. Start adds a WebHttp endpoint to the shared static host and opens it, and Stop
 * closes the host. Each Get builds CallDetails and raises offered, then connected.
 */
using NORDABEX.UMS.Shared.Models.VOIP;
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace NORDABEX.UMS.Client.PhoneSystemModule.MitelEasyPop.Controllers
{
    public class MitelEasyPopSvc : IMitelEasyPopSvc
    {
        static Uri baseAddress = new Uri("http://localhost/ums/easypop");
        /// <summary>
        /// One host per process, created on first use of this type. Every Start call adds another
        /// endpoint to it.
        /// </summary>
        static ServiceHost svcHost = new ServiceHost(typeof(MitelEasyPopSvc));
        internal static void Start()
        {
            var endpoint = svcHost.AddServiceEndpoint(typeof(IMitelEasyPopSvc), new WebHttpBinding(), baseAddress);
            endpoint.Behaviors.Add(new WebHttpBehavior());
            try
            {
                svcHost.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Mitel EasyPop", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        internal static void Stop()
        {
            if (svcHost.State == CommunicationState.Opened)
                svcHost.Close();

        }

        public void Get(string phonenumber, string name)
        {
            // CallID is the string hash of the phone number, so repeated calls from one number get
            // the same ID within a process.
            var callinfo = new CallDetails
            {
                PhoneNumber = phonenumber,
                CallID = phonenumber.GetHashCode()
            };

            MitelController.Instance.RaiseCallOffered(callinfo);
            MitelController.Instance.RaiseCallConnected(callinfo.CallID);

        }
    }
}
