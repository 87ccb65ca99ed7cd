/*
 * Provides the Online Utility Exchange credit-review provider on the client side, exported for the
 * credit-review provider interface under the key "OnlineUtilityExchange". Configuration is
 * gathered through a modal form and kept in an instance field. Review, save, request and
 * capability calls are forwarded to the remote credit-review service through WcfFactoryController.
 * ProcessRequest makes two service calls in order: the first submits the request and its XML
 * answer yields a report number, then a QueryReport request fetches the report that DisplayReport
 * shows. HasErrors checks each response and turns error or file-frozen markers into message boxes
 * before anything else happens.
 */
using Infrastructure = Nordabex.Ums.Wcf.Infrastructure.Shared;
using Common = NORDABEX.UMS.SDK.Common;
using InterfaceCommon = NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using InterfaceClient = NORDABEX.UMS.SDK.Client.ExternalInterfaces;
using CreditReview = NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using CreditReviewClient = NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using System.Windows.Forms;
using Utils = NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using System.Xml;

namespace NORDABEX.UMS.OUE.Client
{
    [NORDABEX.UMS.SDK.Common.ExternalInterfaces.ExternalInterfaceProviderExport(typeof(CreditReviewClient.ICreditReviewClientProvider), new string[] { "OnlineUtilityExchange" })]
    public class OUEInterface : CreditReviewClient.ICreditReviewClientProvider, InterfaceCommon.IExternalInterfaceProvider
    {
        #region Instance Variables

        // Holds the last configuration accepted in the dialog and outlives each
        // ConfigureApplication call, so a cancelled dialog returns whatever an earlier call
        // stored, or null if none did.
        private object objConfiguration = null;

        #endregion Instance Variables

        #region Implementation of ICreditReviewClientProvider

        /// <summary>
        /// Configure Credit Review application configuration screen
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="intCreditAppID"></param>
        /// <param name="intCompanyID"></param>
        /// <returns></returns>
        public object ConfigureApplication(IWin32Window owner, int intCreditAppID, int? intCompanyID)
        {

            // The form is disposed when the block ends, so its Configuration has to be read inside
            // the block, as the OK branch does.
            using (Forms.OUEConfiguration frmConfigurations = new OUE.Client.Forms.OUEConfiguration())
            {
                frmConfigurations.CompanyID = intCompanyID;
                frmConfigurations.CreditAppID = intCreditAppID;

                //Evaluate result
                if (frmConfigurations.ShowDialog(owner) == DialogResult.OK)
                {
                    objConfiguration = frmConfigurations.Configuration;
                }
            }

            //Return
            return objConfiguration;
        }

        /// <summary>
        /// Review Credit Status
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="intCompanyID"></param>
        ///<param name="inObj"></param>
        public void ReviewCreditStatus(IWin32Window owner, int intCompanyID, object inObj)
        {
            // Neither ReviewCreditStatus overload uses owner; both only forward to the service and
            // drop its result.
            Infrastructure.WcfFactoryController.Invoke<CreditReview.ICreditReviewService, object>(wc =>
            {
                return wc.ReviewCreditStatus2(intCompanyID, inObj);
            });
        }

        /// <summary>
        /// Review credit status
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="intCustomerID"></param>
        public void ReviewCreditStatus(IWin32Window owner, int intCustomerID)
        {
            Infrastructure.WcfFactoryController.Invoke<CreditReview.ICreditReviewService, object>(wc =>
            {
                return wc.ReviewCreditStatus(intCustomerID);
            });
        }

        /// <summary>
        /// Save application settings
        /// </summary>
        /// <param name="intCreditAppID"></param>
        /// <param name="inObj"></param>
        /// <param name="intCompanyID"></param>
        public void SaveSettings(int intCreditAppID, object inObj, int? intCompanyID)
        {
            // Uses the Invoke overload without a result type, because the service returns nothing
            // here.
            Infrastructure.WcfFactoryController.Invoke<CreditReview.ICreditReviewService>(wc =>
            {
                wc.SaveSettings(intCreditAppID, inObj, intCompanyID);
            });
        }

        /// <summary>
        /// Process the request
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="intCompanyID"></param>
        /// <param name="inObj"></param>
        /// <returns></returns>
        public object ProcessRequest(IWin32Window owner, int intCompanyID, object inObj)
        {
            // Only SDKException is caught below. Any other exception, such as the one LoadXml
            // throws on a response that is not XML, passes to the caller.
            try
            {
                //Do request
                object objResult = Infrastructure.WcfFactoryController.Invoke<CreditReview.ICreditReviewService, object>(wc =>
                {
                    // The first call submits inObj for the given company, and its result is
                    // expected to be an XML string.
                    return wc.ProcessRequest(intCompanyID, inObj);
                });

                //Evaluate
                if (objResult == null) return null;

                //Check for errors
                string strResult = objResult as string;
                // A result that is not a string becomes null here, which HasErrors counts as an
                // error without showing anything, so the method returns null.
                if (HasErrors(owner, strResult))
                {
                    return null;
                }

                //Try to get a new report
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strResult);

                //Get report number
                XmlNode nd = doc.SelectSingleNode("/root/client/requests/request/number");
                // Without a report number in the response no report is fetched, and null is
                // returned even though the first request went through.
                if (nd == null)
                {
                    return null;
                }

                // Text such as "42" becomes the ReportNo of the follow-up request. Non-numeric
                // text skips the report, but the first response is still returned.
                if (int.TryParse(nd.InnerText, out int intReportNo))
                {
                    //Build new request to get report
                    XmlDocument docReportRequest = new XmlDocument();
                    // For report 42 the request built below is
                    // <OUE><RequestType>QueryReport</RequestType><ReportNo>42</ReportNo></OUE>.
                    docReportRequest.LoadXml("<OUE></OUE>");

                    //Set type
                    nd = docReportRequest.CreateElement("RequestType");
                    nd.InnerText = "QueryReport";
                    docReportRequest.DocumentElement.AppendChild(nd);

                    //Set report#
                    nd = docReportRequest.CreateElement("ReportNo");
                    nd.InnerText = intReportNo.ToString();
                    docReportRequest.DocumentElement.AppendChild(nd);

                    //Get markup
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    using (System.IO.StringWriter sw = new System.IO.StringWriter(sb))
                    {
                        // Saving into the StringWriter turns the document into the text sent as
                        // the second request's payload.
                        docReportRequest.Save(sw);
                    }

                    //Get response
                    string strValue = Infrastructure.WcfFactoryController.Invoke<CreditReview.ICreditReviewService, object>(wc =>
                    {
                        return wc.ProcessRequest(intCompanyID, sb.ToString());
                    }) as string;

                    // The viewer opens only when the second response passes HasErrors. Either way
                    // the caller receives the first response, not the report.
                    if (!HasErrors(owner, strValue))
                    {
                        DisplayReport(owner, strValue);
                    }
                }

                //Return response
                return strResult;
            }
            catch (NORDABEX.UMS.SDK.Common.Exceptions.SDKException ex)
            {
                // The title is the owner's text when owner is a Control, otherwise "OUE Error";
                // the method then falls through to return null.
                MessageBox.Show(owner, ex.Message, owner is Control ? ((Control)owner).Text : "OUE Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //Failed
            return null;
        }

        /// <summary>
        /// Load Customer Credit Review user control
        /// </summary>
        /// <param name="intCompanyID"></param>
        /// <param name="intCustomerID"></param>
        /// <returns></returns>
        public Control LoadCustomerCreditReviewDetails(int? intCompanyID, int intCustomerID)
        {
            // A new control is created on each call, and the caller takes ownership of placing and
            // disposing it.
            return new UserControls.CustomerCreditReviewDetails()
            {
                CompanyID = intCompanyID,
                CustomerID = intCustomerID
            };
        }

        #endregion Implementation of ICreditReviewClientProvider

        #region Internal Methods

        /// <summary>
        /// Display the response to the user
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="inXml"></param>
        /// <returns></returns>
        internal static bool HasErrors(IWin32Window owner, string inXml)
        {
            // Null, which also covers a missing or non-string service result, counts as an error
            // and shows no message.
            if (inXml == null) return true;

            //Check for file frozen message
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(inXml);
            }
            catch
            {
                // Text that is not XML is treated as free of errors, so HasErrors returns false
                // for it.
                return false;
            }
            
            XmlNode nd = doc.SelectSingleNode("//errors/error");
            bool bolHasErrors = false;
            // fileFrozen counts only when its text parses as true; any other text leaves
            // bolHasErrors false.
            if (doc.SelectSingleNode("//fileFrozen") != null)
            {
                bool.TryParse(doc.SelectSingleNode("//fileFrozen").InnerText, out bolHasErrors);
            }
            
            //See if it has it
            if ((nd == null) && (!bolHasErrors))
            {
                // For parsed XML, this is the only path that returns false: no error node and no
                // frozen file.
                return false;
            }

            // Reaching here with bolHasErrors false means an error node exists, so nd is non-null.
            // A frozen file without an error node skips this block.
            if (bolHasErrors == false || (nd != null && nd.InnerText != null))
            {
                //Show error
                string strMessage = nd.InnerText;

                //Show descriptions
                XmlNodeList lst = doc.SelectNodes("//errors//desc");
                foreach (XmlNode descNode in lst)
                {
                    // Each desc under errors is added on its own line. For example, error
                    // "Rejected" with descs "A" and "B" shows "Rejected\nA\nB".
                    strMessage += "\n" + descNode.InnerText;
                }

                //Show
                MessageBox.Show(owner, strMessage, owner is Control ? ((Control)owner).Text : "Exchange Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //Show file frozen message
            if (bolHasErrors == true)
            {
                // A frozen file shows a separate localized message, after the error dialog when an
                // error node is also present, and both cases return true.
                MessageBox.Show(owner, Globalization.GetMessage(ClientExceptionName.FileFrozen), owner is Control ? ((Control)owner).Text : "Exchange Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        /// <summary>
        /// Display the credit response
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="inDoc"></param>
        internal static void DisplayReport(IWin32Window owner, string inDoc)
        {
            // The response text goes to the viewer unchanged. The dialog is modal, so this method
            // returns only after the user closes it, and the form is then disposed.
            using (Forms.OUEReportViewer frmView = new Forms.OUEReportViewer())
            {
                frmView.DisplayHtml = inDoc;
                frmView.ShowDialog(owner);
            }
        }
        #endregion Internal Methods

        #region Credit ReviewProvider Capabilities
        /// <summary>
        /// Get capabilities
        /// </summary>
        /// <returns></returns>
        public CreditReview.CreditReviewProviderCapabilities GetProviderCapabilities()
        {
            //Get remote
            return Infrastructure.WcfFactoryController.Invoke<CreditReview.ICreditReviewService, CreditReview.CreditReviewProviderCapabilities>(wc =>
            {
                // The capabilities are always requested for the Online Utility Exchange provider, whatever
                // exchange the export key names.
                return wc.GetProviderCapabilities(CreditReview.CreditReviewProvider.OnlineUtilityExchange);
            });
        }
        #endregion
    }
}
