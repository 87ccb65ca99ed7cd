using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordabex.Extensions.FileHelper
{
	/// <summary>
	/// Contains multiple helper methods for file mime types and file validations.
	/// </summary>
	public static class FileTypeHelper
	{
		/// <summary>
		/// The PNG image format MIME type.
		/// </summary>
		public const string PNG = "image/png";
		/// <summary>
		/// The JPG image format MIME type.
		/// </summary>
		public const string JPG = "image/jpg";
		/// <summary>
		/// The JPEG image format MIME type.
		/// </summary>
		public const string JPEG = "image/jpeg";
		/// <summary>
		/// The BMP bitmap image MIME type.
		/// </summary>
		public const string BMP = "image/bmp";
		/// <summary>
		/// The GIF image MIME format type.
		/// </summary>
		public const string GIF = "image/gif";
		/// <summary>
		/// The XBMP Windows OS bitmap image MIME type.
		/// </summary>
		public const string XBMP = "image/x-windows-bmp";
		/// <summary>
		/// The CSS MIME type.
		/// </summary>
		public const string CSS = "text/css";
		/// <summary>
		/// The PDF document format MIME type.
		/// </summary>
		public const string PDF = "application/pdf";
		/// <summary>
		/// The PDF document format MIME type.
		/// </summary>
		public const string XPDF = "application/x-pdf";
		/// <summary>
		/// The binary MIME type that represents any binary document.
		/// </summary>
		public const string BINARY = "application/octet-stream";
		/// <summary>
		/// The HTML document MIME format type.
		/// </summary>
		public const string HTML = "text/html";
		/// <summary>
		/// The XML document MIME format type.
		/// </summary>
		public const string XML = "text/xml";
		/// <summary>
		/// The plain text (.txt) document MIME format type.
		/// </summary>
		public const string TEXT = "text/plain";
		/// <summary>
		/// The RTF document MIME format type.
		/// </summary>
		public const string RTF = "application/rtf";
		/// <summary>
		/// The Microsoft Word Open XML document MIME format type.
		/// </summary>
		public const string MSWORDOOXML = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
		/// <summary>
		/// The legacy Microsoft Word document MIME format type.
		/// </summary>
		public const string MSWORD = "application/msword";
		/// <summary>
		/// The Microsoft Excel Open XML document MIME format type.
		/// </summary>
		public const string EXCELOOXML = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
		/// <summary>
		/// The Microsoft Excel document MIME format type.
		/// </summary>
		public const string EXCEL = "application/vnd.ms-excel";

		/// <summary>
		/// The allowed and image lists are shared instances; callers may cast them back to List and
		/// change them for every user of this class.
		/// </summary>
		private static IEnumerable<string> allowedFileTypes = new List<string>
		{
			PNG, PDF, XPDF, JPG, JPEG, BMP, XBMP
		};
		private static IEnumerable<string> imageFileTypes = new List<string>
		{
			PNG, JPEG, JPG, BMP, XBMP
		};
		private static IEnumerable<string> imageExtensions = new List<string>
		{
			".png", ".jpg", ".jpeg", ".bmp"
		};

		/// <summary>
		/// Gets the file types that can be displayed or handled by mobile apps (PDF and images).
		/// </summary>
		public static IEnumerable<string> AllowedFileTypes { get => allowedFileTypes; }

		/// <summary>
		/// Gets all supported file types that can be used for profile images.
		/// </summary>
		public static IEnumerable<string> ImageFileTypes { get => imageFileTypes; }


		/// <summary>
		/// Gets all supported file extensions that can be used for profile images.
		/// </summary>
		public static IEnumerable<string> ImageExtensions { get => imageExtensions; }

		/// <summary>
		/// Gets the file types that can be attached to notes.
		/// </summary>
		public static IEnumerable<string> NoteAttachmentFileTypes
		{
			get
			{
				// A new list is built on each read, so callers cannot change the attachment types
				// that others see.
				return new List<string>
				{
					PNG,
					PDF,
					XPDF,
					JPG,
					JPEG,
					BMP,
					XBMP,
					MSWORD,
					MSWORDOOXML,
					EXCEL,
					EXCELOOXML,
					RTF
				};
			}
		}

		/// <summary>
		/// Gets the file extension corresponding to the MIME type.
		/// </summary>
		/// <param name="mimeTypeString">The MIME type</param>
		/// <returns>The file extension</returns>
		public static string GetMimeTypeFileExtension( string mimeTypeString )
		{
			if( !string.IsNullOrEmpty( mimeTypeString ) )
			{
				// Matching ignores case because the input is lower-cased first; the constants are
				// all lower case.
				switch( mimeTypeString.ToLower() )
				{
					case PNG:
						return ".png";
					case JPG:
					case JPEG:
						// Both JPEG spellings map to ".jpg", so the extension does not round-trip
						// to the original MIME type.
						return ".jpg";
					case BMP:
					case XBMP:
						return ".bmp";
					case GIF:
						return ".gif";
					case CSS:
						return ".css";
					case PDF:
					case XPDF:
						return ".pdf";
					case HTML:
						return ".html";
					case TEXT:
						return ".txt";
					case RTF:
						return ".rtf";
					case MSWORD:
						return ".doc";
					case MSWORDOOXML:
						return ".docx";
					case EXCEL:
						return ".xls";
					case EXCELOOXML:
						return ".xlsx";
				}
			}

			// Unknown, null or empty MIME types give null, not an empty string.
			return null;
		}

		/// <summary>
		/// Determines whether the MIME type is an image format.
		/// </summary>
		/// <param name="mimeTypeString">The MIME type.</param>
		/// <returns><c>true</c> if the MIME type represents an image format; otherwise, <c>false</c>.</returns>
		public static bool IsImage( string mimeTypeString ) => mimeTypeString?.StartsWith( "image/", StringComparison.InvariantCultureIgnoreCase ) ?? false;

		/// <summary>
		/// Determines whether the MIME type is binary or not.
		/// </summary>
		/// <param name="mimeTypeString">The MIME type.</param>
		/// <returns><c>true</c> if the MIME type represents a binary type; otherwise, <c>false</c>.</returns>
		public static bool IsBinary( string mimeTypeString ) => mimeTypeString == BINARY;

		/// <summary>
		/// Determines whether the MIME type is the PDF (Portable Document Format) format.
		/// </summary>
		/// <param name="mimeTypeString">The MIME type.</param>
		/// <returns><c>true</c> if the MIME type represents the PDF format; otherwise, <c>false</c>.</returns>
		public static bool IsPdf( string mimeTypeString ) => mimeTypeString == PDF || mimeTypeString == XPDF;

		/// <summary>
		/// Determines whether the MIME type is plain text or not.
		/// </summary>
		/// <param name="mimeTypeString">The MIME type.</param>
		/// <returns><c>true</c> if the MIME type represents a plain text type; otherwise, <c>false</c>.</returns>
		public static bool IsPlainText( string mimeTypeString ) => mimeTypeString?.StartsWith( "text/", StringComparison.InvariantCultureIgnoreCase ) ?? false;

		/// <summary>
		/// Gets the MIME file type from a stream of bytes (uses byte actual content and not the file name or extension).
		/// </summary>
		/// <param name="fileBytes">The bytes to evaluate (Microsoft Excel files will never be recognized as such, only as zip archive because that's what's actually inside).</param>
		/// <returns>The MIME type if any of the supported file formats was detected; otherwise, an empty string.</returns>
		/// <remarks>All supported formats are listed as constants <c>Signature.*</c> of this class.</remarks>
		public static string GetFileType( byte[] fileBytes )
		{
			var res = string.Empty;
			// The bytes become a string like "25-50-44-46-2D-...", so each signature is matched as
			// a prefix of that text; a null array throws here before any check.
			var hexString = BitConverter.ToString( fileBytes );

			// The order of checks matters only where signatures overlap, and the first match wins.
			// Files shorter than a signature never match it.
			if( hexString?.StartsWith( Signature.PDF, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				res = PDF;
			}
			else if( hexString?.StartsWith( Signature.JPEGEXIF, StringComparison.CurrentCultureIgnoreCase ) == true ||
				   hexString?.StartsWith( Signature.JPEGJFIF, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				res = JPEG;
			}
			else if( hexString?.StartsWith( Signature.PNG, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				res = PNG;
			}
			else if( hexString?.StartsWith( Signature.GIF89A, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				res = GIF;
			}
			else if( hexString?.StartsWith( Signature.BMP, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				res = BMP;
			}
			else if( hexString?.StartsWith( Signature.ARCHIVEOOXML, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				// May be detection XLSX, but we can't see that's actually deeper in that zip archive.
				// We just use the only archive type that we want to support too.
				res = MSWORDOOXML;
			}
			else if( hexString?.StartsWith( Signature.MSOFFICE, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				// May be detection XLS/DOC(X), but we can't see that's actually deeper in that office document.
				// We just use the only archive type that we want to support too.
				res = MSWORD;
			}
			else if( hexString?.StartsWith( Signature.RTF, StringComparison.CurrentCultureIgnoreCase ) == true )
			{
				res = RTF;
			}

			// An unrecognised type gives an empty string, which is in no allowed list, so
			// validation rejects it.
			return res;
		}

		/// <summary>
		/// Determines whether the file MIME type is acceptable based on the allowed types specified.
		/// </summary>
		public static bool IsFileAllowed( string fileType, List<string> fileTypes = null )
		{
			// Only the default list lower-cases the input; a caller's list is matched exactly, so
			// its case must agree with the detected type.
			if( fileTypes == null || fileTypes.Count == 0 )
			{
				return allowedFileTypes.Contains( fileType?.ToLower() );
			}

			return fileTypes.Contains( fileType );
		}

		/// <summary>
		/// Validates a file and throws.
		/// </summary>
		/// <param name="fileBytes">The bytes to evaluate.</param>
		/// <param name="maxLength">The maximum expected file length in bytes.</param>
		/// <param name="fileTypes">The list of accepted file types.</param>
		/// <exception cref="ArgumentException">The file is not in one of the allowed types or it exceeds the maximum file size.</exception>
		public static void ValidateFile( byte[] fileBytes, int maxLength = 524288, List<string> fileTypes = null )
		{
			// The type check runs before the size check, so an oversized file of an unknown type
			// reports the wrong type, not the size.
			string fileType = GetFileType( fileBytes );
			if( !IsFileAllowed( fileType, fileTypes ) )
			{
				throw new ArgumentException( Resources.Errors.InvalidFileType );
			}

			// The limit is inclusive; the default of 524288 bytes is 512 KB.
			if( fileBytes.Length > maxLength )
			{
				throw new ArgumentException( Resources.Errors.FileTooLarge );
			}
		}

		/// <summary>
		/// Validates a file and throws.
		/// </summary>
		/// <param name="base64String">The file content in base64 encoding.</param>
		/// <param name="maxLength">The maximum expected file length in bytes.</param>
		/// <param name="fileTypes">The list of accepted file types.</param>
		/// <exception cref="ArgumentException">The file is not in one of the allowed types or it exceeds the maximum file size.</exception>
		public static void ValidateFile( string base64String, int maxLength = 524288, List<string> fileTypes = null )
		{
			// The string must be a full data URI with a base64 marker; plain base64 text fails to
			// parse and is rejected as an invalid format.
			if( Base64String.TryParse( base64String, out Base64String base64 ) )
			{
				ValidateFile( base64.Binary, maxLength, fileTypes );
			}
			else
			{
				throw new ArgumentException( Resources.Errors.InvalidFileFormat );
			}
		}

		/// <summary>
		/// Contains single bytes as string representations of predefined formats for preventing file spoofing.
		/// </summary>
		public static class Signature
		{
			/// <summary>
			/// The JPEG EXIF format signature.
			/// </summary>
			public const string JPEGEXIF = "FF-D8-FF-E1";

			/// <summary>
			/// The JPEG JFIF format signature.
			/// </summary>
			public const string JPEGJFIF = "FF-D8-FF-E0";

			/// <summary>
			/// The JPEG RAW format signature.
			/// </summary>
			public const string JPEGRAW = "FF-D8-FF-EE";

			/// <summary>
			/// The PNG format signature.
			/// </summary>
			public const string PNG = "89-50-4E-47-0D-0A-1A-0A";

			/// <summary>
			/// The GIF 87a format signature.
			/// </summary>
			public const string GIF87A = "47-49-46-38-37-61";

			/// <summary>
			/// The GIF 89a format signature.
			/// </summary>
			public const string GIF89A = "47-49-46-38-39-61";

			/// <summary>
			/// The ICO (icons) format signature.
			/// </summary>
			public const string ICO = "00-00-01-00";

			/// <summary>
			/// The BMP (BitMaP) format signature.
			/// </summary>
			public const string BMP = "42-4D";

			/// <summary>
			/// The PDF format signature.
			/// </summary>
			public const string PDF = "25-50-44-46-2D";

			/// <summary>
			/// The zip archive (used by Microsoft Open XML office formats) format signature.
			/// </summary>
			public const string ARCHIVEOOXML = "50-4B-03-04";

			/// <summary>
			/// The MS-Office legacy format signature.
			/// </summary>
			public const string MSOFFICE = "D0-CF-11-E0-A1-B1-1A-E1";

			/// <summary>
			/// The rich text format signature.
			/// </summary>
			public const string RTF = "7B-5C-72-74-66-31";
		}
	}
}
