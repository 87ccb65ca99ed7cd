/*
 * Extends MailMessage so that every mail, whichever constructor builds it, is HTML with a UTF-8
 * subject and body. One constructor can move an HTML body into an alternate view that carries
 * linked resources for the body to reference. Send passes the finished message to an SmtpClient
 * supplied by the caller, which must already be configured.
 */
using System;
using System.Text;
using System.Net.Mail;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    public class Mail : MailMessage
    {
        #region Constructors
        /// <summary>
        /// Basic constructor of mail
        /// </summary>
        public Mail()
        {
            // Every constructor repeats these three settings; a new constructor must set them too,
            // or the mail keeps the MailMessage defaults.
            IsBodyHtml = true;
            BodyEncoding = Encoding.UTF8;
            SubjectEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Mail constructor
        /// </summary>
        /// <param name="from">From addres as MailAddres</param>
        /// <param name="to">To addres as MailAddres</param>
        public Mail(MailAddress from, MailAddress to)
            : base(from, to)
        {
            IsBodyHtml = true;
            BodyEncoding = Encoding.UTF8;
            SubjectEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Mail constructor
        /// </summary>
        /// <param name="from">From addres as string</param>
        /// <param name="to">To addres as string</param>
        public Mail(string from, string to)
            : base(from, to)
        {
            IsBodyHtml = true;
            BodyEncoding = Encoding.UTF8;
            SubjectEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Mail constructor
        /// </summary>
        /// <param name="from">From addres as string</param>
        /// <param name="to">To addres as string</param>
        /// <param name="subject">Subject of mail</param>
        /// <param name="body">Body of Mail</param>
        public Mail(string from, string to, string subject, string body)
            : base(from, to, subject, body)
        {
            IsBodyHtml = true;
            BodyEncoding = Encoding.UTF8;
            SubjectEncoding = Encoding.UTF8;
        }

        /// <summary>
        /// Mail constructor
        /// </summary>
        /// <param name="from">From addres as string</param>
        /// <param name="to">To addres as string</param>
        /// <param name="subject">Subject of mail</param>
        /// <param name="body">Body of Mail</param>
        /// <param name="linkedResources">Linked resources to attach</param>
        public Mail(string from, string to, string subject, string body, List<LinkedResource> linkedResources)
            : base(from, to, subject, body)
        {
            IsBodyHtml = true;
            BodyEncoding = Encoding.UTF8;
            SubjectEncoding = Encoding.UTF8;

            // The view is built only when the body exists, IsHtml reports true and at least one
            // resource is given; otherwise the resources are ignored and the plain HTML body
            // stays.
            if (Body?.IsHtml() == true &&
                linkedResources != null &&
                linkedResources.Any())
            {
                // The view copies the current body as text/html, so Body must still hold the HTML
                // at this point.
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(Body, null, "text/html");
                linkedResources.ForEach(resource => htmlView.LinkedResources.Add(resource));
                // ToList snapshots the views so that removing them does not change the collection
                // being iterated; after this the new view is the only one.
                AlternateViews.ToList().ForEach(existingView => AlternateViews.Remove(existingView));
                AlternateViews.Add(htmlView);
                // The body is emptied so that its content is carried only by the HTML view.
                Body = string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Send the mail
        /// </summary>
        /// <param name="SmtpClient">Client for send</param>
        public void Send(SmtpClient SmtpClient)
        {
            // Fails early with ArgumentNullException instead of a NullReferenceException on the
            // Send call.
            if (SmtpClient == null)
                throw new ArgumentNullException("SmtpClient", "SmtpClient cannot be null.");

            SmtpClient.Send(this);
        }
    }
}
