using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace NORDABEX.UMS.SDK.Common.Utils
{
	/// <summary>
	/// Provides a method for performing a deep copy of an object.
	/// Binary Serialization is used to perform the copy.
	/// </summary>
	public static class Cloner
	{
		/// <summary>
		/// Makes a deep copy of a given object. The object
		/// must by Serializable.
		/// </summary>
		/// <typeparam name="T">Type of the source</typeparam>
		/// <param name="source">The source object.</param>
		/// <returns>A new instance of <typeparamref name="T"/> that is a deep copy of the original.</returns>
		public static T DeepClone<T>(T source)
		{
			// The check is on the static type T, so a serializable T whose runtime object holds
			// non-serializable members still fails later, inside Serialize.
			if (!typeof(T).IsSerializable)
			{
				throw new ArgumentException("The type must be serializable.", "source");
			}

			// Don't serialize a null object, simply return the default for that object
			if (Object.ReferenceEquals(source, null))
			{
				return default(T);
			}

			IFormatter formatter = new BinaryFormatter();
			using (Stream stream = new MemoryStream())
			{
				formatter.Serialize(stream, source);
				// The stream must be rewound, otherwise Deserialize would start reading at the end
				// of the written data.
				stream.Seek(0, SeekOrigin.Begin);
				return (T)formatter.Deserialize(stream);
			}
		}

		/// <summary>
		/// Extension Method for making a deep copy of a given object. The object
		/// must by Serializable.
		/// </summary>
		/// <typeparam name="T">Type of the source</typeparam>
		/// <param name="source">The source object.</param>
		/// <returns>A new instance of <typeparamref name="T"/> that is a deep copy of the original.</returns>
		public static T DeepCloneEx<T>(this T source)
		{
			// This forwards to DeepClone with the same null and serializability rules.
			return DeepClone<T>(source);
		}
	}
}
