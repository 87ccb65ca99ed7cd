/*
 * Converts an AttachmentModel into a System.Net.Mail Attachment.
 */
using System.IO;
using System.Net.Mail;

namespace NORDABEX.UMS.Shared.Models.Utils.Extensions
{
    public static class AttachmentModelEx
    {
        /// <summary>
        /// Converts an AttachmentModel to a MailAttachment
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static Attachment ToMailAttachment(this AttachmentModel model)
        {
            // A null FilePath gets a new temp file name, and Path.GetTempFileName also creates
            // that empty file. The attachment content comes from FileStream, not from this path,
            // and FileName is used both as the attachment name and as the content-disposition file
            // name.
            model.FilePath = model.FilePath ?? Path.GetTempFileName();
            return new Attachment(new MemoryStream(model.FileStream), model.FileName)
            {
                ContentDisposition =
                {
                    FileName = model.FileName
                }
            };
        }
    }
}
