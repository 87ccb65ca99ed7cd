/*
 * Builds readable text that names one document, account note or contact. GetItemDescription
 * switches on the given kind and checks that the object really is the matching model. It then
 * joins two of the model's fields with FormatItemDescription. For a note, it also lists the
 * attachments on indented lines using the private AppendWithIndent extension.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Customers;
using System;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts
{
    public static class MassAddDocumentsNotesContactsUtils
    {
        public static string GetItemDescription(Object item, MassAddDocumentsNotesContactsType itemType)
        {
            switch (itemType)
            {
                case MassAddDocumentsNotesContactsType.Documents:
                    if (item is Document document)
                    {
                        return FormatItemDescription(document.FileName, document.Description);
                    }
                    break;

                case MassAddDocumentsNotesContactsType.Notes:
                    if (item is AccountNote accountNote)
                    {
                        // A note in category "Billing" with subject "Late fee" gives "Billing -
                        // Late fee". A null category gives " - Late fee".
                        var note = FormatItemDescription(accountNote.NoteCategory?.Description, accountNote.NoteSubject);

                        // Append the attachments
                        if (accountNote.Attachments?.Any() == true)
                        {
                            var builder = new StringBuilder();
                            var count = 0;

                            builder.AppendLine(note);
                            builder.AppendWithIndent("• Attachments:");

                            foreach(var attachment in accountNote.Attachments)
                            {
                                count++;
                                builder.AppendLine();
                                // With two attachments the text becomes "Billing - Late fee", then
                                // "    • Attachments:", then "    1. a.pdf - Invoice" and "    2.
                                // b.pdf - Receipt", each on its own line. Each newline is written
                                // before an entry, so the text has no trailing newline.
                                builder.AppendWithIndent($"{count}. " + FormatItemDescription(attachment.FileName, attachment.Description));
                            }

                            note = builder.ToString();
                        }

                        return note;
                    }
                    break;

                case MassAddDocumentsNotesContactsType.Contacts:
                    if (item is Contact contact)
                    {
                        return FormatItemDescription(contact.ContactType?.Name, contact.Person?.Name);
                    }
                    break;

                default:
                    break;
            }

            // A null item, an undefined kind, or a kind that does not match the object (for
            // example a Contact passed as Notes) returns an empty string rather than throwing.
            return string.Empty;
        }

        /// <summary>
        /// Nulls become empty strings, so the " - " separator is always present. When both values
        /// are null the result is " - ".
        /// </summary>
        static string FormatItemDescription(string itemType, string itemDescription) => string.Join(" - ", (itemType ?? string.Empty), (itemDescription ?? string.Empty));

        /// <summary>
        /// Prefixes four spaces and returns the builder, so the caller's appends continue on the
        /// same instance.
        /// </summary>
        static StringBuilder AppendWithIndent(this StringBuilder builder, string text) => builder.Append("    " + text);
    }

}
