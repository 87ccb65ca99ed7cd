using System;
using System.Linq;

namespace Nordabex.Extensions.FileHelper
{
	/// <summary>
	/// Convenience class to easily handle inline data typically sent and received as base64 encoded string.
	/// </summary>
	public class Base64String
	{
		/// <summary>
		/// Get the file extension parsed from mime type.
		/// </summary>
		public string FileExtension { get; private set; }

		/// <summary>
		/// Get the mime type parsed from encoded string.
		/// </summary>
		public string MimeType { get; private set; }

		/// <summary>
		/// Get actual base64 encoded content.
		/// </summary>
		public string Content { get; private set; }

		/// <summary>
		/// Get the binary (decoded) content of the file/image.
		/// </summary>
		public byte[] Binary { get; private set; }

		/// <summary>
		/// Tries to parse the provided string.
		/// </summary>
		/// <param name="value">The value to parse.</param>
		/// <param name="result">The resulting object instance.</param>
		/// <returns><c>true</c> if the string could be parsed; otherwise, <c>false</c>.</returns>
		public static bool TryParse( string value, out Base64String result )
		{
			// The instance is always returned, even on failure; check the returned flag before
			// reading its properties, which may be null.
			result = new Base64String( value, false, out var success );

			return success;
		}

		/// <summary>
		/// Parses the provided string representation.
		/// </summary>
		/// <param name="value">The value to parse.</param>
		/// <returns>The parsed instance.</returns>
		/// <exception cref="FormatException">The content could not be decoded.</exception>
		public static Base64String Parse( string value )
		{
			return new Base64String( value, true, out var _ );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Base64String"/> with the provided binary data.
		/// </summary>
		public Base64String( byte[] binary, string mimeType = FileTypeHelper.BINARY )
		{
			this.Binary = binary;
			// A null array makes ToBase64String throw, so binary must not be null.
			Content = Convert.ToBase64String( binary );
			MimeType = mimeType;
			this.FileExtension = FileTypeHelper.GetMimeTypeFileExtension( mimeType );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Base64String"/> with the provided string representation.
		/// </summary>
		private Base64String( string value, bool rethrowExceptions, out bool success )
		{
			success = false;
			// Input without the data prefix or the word base64 leaves success false without
			// throwing, even when rethrowing is requested.
			if( !string.IsNullOrEmpty( value ) && value.StartsWith( "data:" ) && value.Contains( "base64" ) )
			{
				try
				{
					// Splitting on both separators turns "data:image/png;base64,iVBO" into
					// "image/png", "base64", "iVBO"; the first part is the MIME type and the last
					// is the payload.
					var parts = value.Remove( 0, 5 ).Split( new[] { ',', ';' } );
					MimeType = parts.FirstOrDefault();
					FileExtension = FileTypeHelper.GetMimeTypeFileExtension( MimeType );
					// Content is taken as the last part, so the payload must not contain a comma
					// or semicolon.
					Content = parts.LastOrDefault();
					
					// An empty payload leaves Binary null and success false.
					if( !String.IsNullOrEmpty( Content ) )
					{
						this.Binary = Convert.FromBase64String( Content );

						// Success is set only after decoding succeeds, so a malformed payload
						// never reports true.
						success = true;
					}
				}
				catch( Exception )
				{
					// Parse rethrows the FormatException from decoding, while TryParse swallows it
					// and reports false.
					if( rethrowExceptions )
					{
						throw;
					}
					else
					{
						return;
					}
				}
			}
		}
	}
}
