/*
 * Opens a mail composition window, filled in with subject, body, recipients and attachments,
 * through the Windows Simple MAPI call MAPISendMail. CreateClientEmail copies each managed string
 * into unmanaged ANSI memory and packs the recipient and attachment descriptors into contiguous
 * unmanaged arrays. It then points a MapiMessage at those arrays and makes the call. Its finally
 * block walks the same arrays again to release the strings and the buffers. The interop classes
 * copy the native record layouts field for field, so their field order must not change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Common.Utils
{
	public static class MAPIUtils
	{
		/// <summary>
		/// Sequential layout makes the fields line up with the native message record. Because it is
		/// a class, it is marshaled to MAPISendMail as a pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal class MapiMessage
		{
			public uint reserved;
			public IntPtr subject;
			public IntPtr noteText;
			public IntPtr messageType; //String
			public IntPtr dateReceived; //String
			public IntPtr conversationID;
			public uint flags;
			public IntPtr originator; // MapiRecipDesc
			public uint recipCount;
			public IntPtr recips;
			public uint fileCount;
			public IntPtr files;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal class MapiFileDesc
		{
			public uint reserved;
			public uint flags;
			public uint position;
			public IntPtr path;
			public IntPtr name;
			public IntPtr type;
		}

		/// <summary>
		/// Logon and dialog flags. The call in CreateClientEmail passes the same bits as the
		/// literal 0x1 | 0x8.
		/// </summary>
		internal const int MAPI_LOGON_UI = 0x00000001;
		internal const int MAPI_DIALOG = 0x00000008;

		[DllImport("MAPI32.DLL", CharSet=CharSet.Ansi)]
		internal static extern MAPIReturnCode MAPISendMail(IntPtr sess, IntPtr hwnd, MapiMessage message, int flg, int rsv);

		internal enum MAPIRecipClass : uint
		{
			MAPI_ORIG = 0,
			MAPI_TO = 1,
			MAPI_CC = 2,
			MAPI_BCC = 3,
		}

		[StructLayout(LayoutKind.Sequential)]
		internal class MapiRecipDesc
		{
			public uint reserved;
			public MAPIRecipClass recipClass;
			public IntPtr name;
			public IntPtr address;
			public uint eIDSize;
			public IntPtr entryID;
		}

		/// <summary>
		/// Null or empty addresses and attachment paths are skipped, and a null subject or body
		/// becomes an empty string. An exception propagates to the caller after the finally block
		/// runs.
		/// </summary>
		public static MAPIReturnCode CreateClientEmail(CreateClientEmailParameters parameters)
		{
			MAPIReturnCode rc = MAPIReturnCode.Success;
			List<MapiRecipDesc> recips = new List<MapiRecipDesc>();
			List<MapiFileDesc> fileDescList = new List<MapiFileDesc>();

			int sizeOfMapiRecipDesc = Marshal.SizeOf(typeof(MapiRecipDesc));
			int sizeOfMapiFileDesc = Marshal.SizeOf(typeof(MapiFileDesc));

			IntPtr recipsPtr = IntPtr.Zero;
			IntPtr attachFilesPtr = IntPtr.Zero;
			IntPtr subjectPtr = IntPtr.Zero;
			IntPtr bodyPtr = IntPtr.Zero;

			try
			{
				subjectPtr = Marshal.StringToHGlobalAnsi(parameters.Subject ?? string.Empty);
				bodyPtr = Marshal.StringToHGlobalAnsi(parameters.Body ?? string.Empty);

				// The To, Cc and Bcc lists are flattened into one recipient list in that order.
				// Each entry is tagged with its class, and only its name field is filled.
				if (parameters.ToAddresses != null)
				{
					foreach (string address in parameters.ToAddresses)
					{
						if (!string.IsNullOrEmpty(address))
						{
							recips.Add(new MapiRecipDesc()
							{
								recipClass = MAPIRecipClass.MAPI_TO,
								name = Marshal.StringToHGlobalAnsi(address),
							});
						}
					}
				}
				if (parameters.CcAddresses != null)
				{
					foreach (string address in parameters.CcAddresses)
					{
						if (!string.IsNullOrEmpty(address))
						{
							recips.Add(new MapiRecipDesc()
							{
								recipClass = MAPIRecipClass.MAPI_CC,
								name = Marshal.StringToHGlobalAnsi(address),
							});
						}
					}
				}
				if (parameters.BccAddresses != null)
				{
					foreach (string address in parameters.BccAddresses)
					{
						if (!string.IsNullOrEmpty(address))
						{
							recips.Add(new MapiRecipDesc()
							{
								recipClass = MAPIRecipClass.MAPI_BCC,
								name = Marshal.StringToHGlobalAnsi(address),
							});
						}
					}
				}

				if (recips.Count > 0)
				{
					// Allocates one block of consecutive descriptors. With two recipients it is 2
					// * sizeOfMapiRecipDesc bytes, and ptr moves forward by that size for each
					// entry.
					recipsPtr = Marshal.AllocHGlobal(sizeOfMapiRecipDesc * recips.Count);
					IntPtr ptr = recipsPtr;
					foreach (MapiRecipDesc recipient in recips)
					{
						// Passes false because the target memory is freshly allocated and holds no
						// earlier structure to release.
						Marshal.StructureToPtr(recipient, ptr, false);
						ptr = (IntPtr)(ptr.ToInt64() + sizeOfMapiRecipDesc);
					}
				}

				if (parameters.AttachmentFileInfos != null)
				{
					foreach (var attachmentPath in parameters.AttachmentFileInfos)
					{
						if (!string.IsNullOrEmpty(attachmentPath.Path))
						{
							fileDescList.Add(new MapiFileDesc()
							{
								path = Marshal.StringToHGlobalAnsi(attachmentPath.Path),
								name = !string.IsNullOrEmpty(attachmentPath.DisplayName) ? Marshal.StringToHGlobalAnsi(attachmentPath.DisplayName) : IntPtr.Zero,
								position = uint.MaxValue,
							});
						}
					}
				}

				if (fileDescList.Count > 0)
				{
					attachFilesPtr = Marshal.AllocHGlobal(sizeOfMapiFileDesc * fileDescList.Count);
					IntPtr ptr = attachFilesPtr;
					foreach (var filePath in fileDescList)
					{
						Marshal.StructureToPtr(filePath, ptr, false);
						ptr = (IntPtr)(ptr.ToInt64() + sizeOfMapiFileDesc);
					}
				}

				// The counts come from the same lists that filled the arrays, so they match the
				// number of records written. With no recipients or no files, the matching pointer
				// stays zero.
				var message = new MapiMessage
				{
					recipCount = (uint)recips.Count,
					recips = recipsPtr,
					subject = subjectPtr,
					noteText = bodyPtr,
					fileCount = (uint)fileDescList.Count,
					files = attachFilesPtr,
				};

				// Passes a zero session handle. OwnerHandle is the parent window for the dialog.
				rc = MAPISendMail(IntPtr.Zero, parameters.OwnerHandle, message, 0x1 | 0x8, 0);
			}
			finally
			{
				// The record pointer moves in step with the managed list, so each DestroyStructure
				// lands on its own record. The string buffers are freed through the IntPtr fields
				// of the managed copies.
				if (recips.Count > 0 && recipsPtr != IntPtr.Zero)
				{
					IntPtr ptr = recipsPtr;
					foreach (MapiRecipDesc mapiDesc in recips)
					{
						Marshal.DestroyStructure(ptr, typeof(MapiRecipDesc));
						ptr = (IntPtr)(ptr.ToInt64() + sizeOfMapiRecipDesc);
						if (mapiDesc.name != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(mapiDesc.name);
						}
					}
				}
				// The array block is freed only after the per-record walk above, because that walk
				// still reads it.
				if (recipsPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(recipsPtr);
				}
				if (fileDescList.Count > 0 && attachFilesPtr != IntPtr.Zero)
				{
					IntPtr ptr = attachFilesPtr;
					foreach (MapiFileDesc mapiFileDesc in fileDescList)
					{
						Marshal.DestroyStructure(ptr, typeof(MapiFileDesc));
						ptr = (IntPtr)(ptr.ToInt64() + sizeOfMapiFileDesc);
						if (mapiFileDesc.path != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(mapiFileDesc.path);
						}
						if (mapiFileDesc.name != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(mapiFileDesc.name);
						}
					}
				}
				if (attachFilesPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(attachFilesPtr);
				}
				if (subjectPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(subjectPtr);
				}
				if (bodyPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(bodyPtr);
				}
			}
			return rc;
		}
	}
}
