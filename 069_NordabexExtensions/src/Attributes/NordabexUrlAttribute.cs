using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nordabex.Extensions.Attributes
{
	/// <summary>
	/// Provides URL validation based on a collection of URI scheme names.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class NordabexUrlAttribute : DataTypeAttribute
	{
		/// <summary>
		/// Gets or sets URI scheme names to be considered valid.
		/// </summary>
		public string[] ValidSchemes { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="NordabexUrlAttribute" /> class.
		/// </summary>
		public NordabexUrlAttribute( params string[] schemes )
			: base( DataType.Url )
		{
			// A call with no arguments yields an empty array, which, like an explicit null array,
			// accepts any scheme.
			ValidSchemes = schemes;
		}

		/// <summary>
		/// Return validation result if the value is valid or not.
		/// </summary>
		public override bool IsValid( object value )
		{
			//Everything is valid if value is null
			if( value == null )
			{
				return true;
			}

			// A non-string value becomes null through the cast, which TryCreate rejects, so it is
			// invalid.
			if( Uri.TryCreate( value as string, UriKind.Absolute, out var uri ) )
			{
				// Null or an empty array means any scheme is accepted; scheme names compare
				// case-insensitively.
				if( ValidSchemes == null || ( ValidSchemes.Length == 0 || ValidSchemes
					.Any( s => s.Equals( uri.Scheme, StringComparison.InvariantCultureIgnoreCase ) ) ) )
				{
					return true;
				}
			}

			return false;
		}
	}
}
