/*
 * Converts objects to and from XML text (XmlSerializer or DataContractSerializer), .NET binary
 * bytes (BinaryFormatter) and JSON text (DataContractJsonSerializer). Each Serialize method is
 * read back by its matching Deserialize method with the same type, and for binary data with the
 * same assembly style. Most methods work from the static type T, but SerializeToDcsXml works from
 * the runtime type of the object. CopyEx runs a binary serialize and deserialize over one stream
 * to produce a deep copy.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    /// <summary>
    /// Contains methods to serialize and deserialize objects. 
    /// Allows you to store (serialize) an object to a file and restoring your object (deserialize) from a file.
    /// </summary>
    public static class ObjectSerializer
    {
        #region Serializing objects for XML
        /// <summary>
        /// This method allows to serialize an object to XML format.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="o">Instance of an object of this type.</param>
        /// <returns>Object serialized to a String representation.</returns>
        public static string SerializeToXml<T>(this T o) where T : class
        {
            // The writer fills this builder, which is read after the writer is disposed; disposing
            // does not clear it.
            StringBuilder builder = new StringBuilder();
            using (StringWriter sw = new StringWriter(builder))
            {
                // Built from the static type T rather than o.GetType(), so the XML follows T's
                // shape.
                var formatter = new XmlSerializer(typeof(T));
                formatter.Serialize(sw, o);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Deserializes an object from XML format.
        /// </summary>
        /// <typeparam name="T">Type of the object being deserialized.</typeparam>
        /// <param name="s">String representation of object.</param>
        /// <returns>Object of type T.</returns>
        public static T DeserializeFromXml<T>(string s) where T : class
        {
            using (StringReader sr = new StringReader(s))
            {
                var formatter = new XmlSerializer(typeof(T));
                // as T yields null instead of throwing when the result is not a T; malformed XML
                // still throws.
                return formatter.Deserialize(sr) as T;
            }
        }
        #endregion
        #region Serializing objects for standard binary format
        /// <summary>
        /// This method allows to serialize an object in .NET compatible binary format.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="o">Instance of an object being serialized.</param>
        /// <returns>Serialized object (byte array).</returns>
        public static byte[] SerializeToBinary<T>(this T o) where T : class
        {
            // Full style records complete assembly identities, so bytes made here should be read
            // with the matching Full overload of DeserializeFromBinary.
            return SerializeToBinary<T>(o, FormatterAssemblyStyle.Full);
        }

        /// <summary>
        /// This method allows to serialize an object in .NET compatible binary format.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="o">Instance of an object being serialized.</param>
        /// <param name="assemblyFormat">Reflection binary serialization/deserialization style.</param>
        /// <returns>Serialized object (byte array).</returns>
        public static byte[] SerializeToBinary<T>(this T o, FormatterAssemblyStyle assemblyFormat) where T : class
        {
            using (var ms = new MemoryStream())
            {
                // The type of o must be marked serializable, or BinaryFormatter throws.
                new BinaryFormatter { AssemblyFormat = assemblyFormat }.Serialize(ms, o);
                // ToArray returns all written bytes regardless of the stream position.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Deserializes objects serialized by <see cref="SerializeToBinary"/> method.
        /// </summary>
        /// <typeparam name="T">Type of the object being deserialized.</typeparam>
        /// <param name="buffer">Serialized object.</param>
        /// <returns>Deserialized object of type T.</returns>
        public static T DeserializeFromBinary<T>(byte[] buffer) where T : class
        {
            // Uses Full style, matching the one-argument SerializeToBinary.
            return DeserializeFromBinary<T>(buffer, FormatterAssemblyStyle.Full);
        }

        /// <summary>
        /// Deserializes objects serialized by <see cref="SerializeToBinary"/> method.
        /// </summary>
        /// <typeparam name="T">Type of the object being deserialized.</typeparam>
        /// <param name="buffer">Serialized object.</param>
        /// <param name="assemblyFormat">Reflection binary serialization/deserialization style.</param>
        /// <returns>Deserialized object of type T.</returns>
        public static T DeserializeFromBinary<T>(byte[] buffer, FormatterAssemblyStyle assemblyFormat) where T : class
        {
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                // The stream starts at position zero over the whole buffer; a result of another
                // type becomes null through as T.
                return new BinaryFormatter { AssemblyFormat = assemblyFormat }.Deserialize(ms) as T;
            }
        }

        /// <summary>
        /// Creates an absolute copy of instance of object.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="o">Instance of an object being serialized.</param>
        /// <returns>Copied instance of an object</returns>
        public static T CopyEx<T>(this T o) where T : class
        {
            using (MemoryStream ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Full };
                formatter.Serialize(ms, o);
                // Rewinding is required: after Serialize the position is at the end, so
                // Deserialize would find no data and throw.
                ms.Position = 0;

                // The result is a new object graph, so changing it leaves o untouched; a null o
                // fails in Serialize.
                return formatter.Deserialize(ms) as T;
            }
        }
        /// <summary>
        /// Serialize any type (eg. 'dynamic' kinds) to string base 'DataContractSerializer'.
        /// (note: Usually used to dump debug issue)
        /// </summary>
        /// <typeparam name="T">Any Type</typeparam>
        /// <param name="o">Instance of object.</param>
        /// <returns>Serialized string.</returns>
        public static string SerializeToDcsXml<T>(this T o)
        {
            // Uses o's runtime type, so o must not be null; unlike the other methods, T has no
            // constraint and may even be an interface.
            Type t = o.GetType();
            // Each interface-typed public property that currently holds a value adds that value's
            // concrete type as a known type, so DataContractSerializer can write it; properties
            // that are null add nothing.
            Type[] knownTypes = t.GetProperties().Where(p => p.PropertyType.IsInterface)
                .Select(p => p.GetValue(o, null)).Where(v => v != null).Select(v => v.GetType()).ToArray();
            DataContractSerializer dataContractSerializer = new DataContractSerializer(t, knownTypes);

            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
            // The XML goes to stringWriter through xmlTextWriter, which adds no indentation.
            dataContractSerializer.WriteObject(xmlTextWriter, o);

            return stringWriter.ToString();
        }

        /// <summary>
        /// Deserialize any type 'DataContractSerializer' kind to Type(eg. Xml2Cls, Xml2Array) from xml text.
        /// (note: Usually used to reformat xmltext ove eg. one line per element)
        /// </summary>
        /// <typeparam name="T">any Type</typeparam>
        /// <param name="s">Serialization text.</param>
        /// <returns>de-serialized Type object.</returns>
        public static T DeserializeFromDcsXml<T>(string s)
            where T : class
        {
            // Both readers are disposed when the method returns, even if ReadObject throws.
            using (StringReader stringReader = new StringReader(s))
            using (XmlTextReader xmlTextReader = new XmlTextReader(stringReader))
            {
                // Only typeof(T) is given, with no known types, so the XML must match T's data
                // contract without needing extra types.
                DataContractSerializer deSerializer = new DataContractSerializer(typeof(T));
                return deSerializer.ReadObject(xmlTextReader) as T;
            }
        }
        #endregion

        #region Serializing objects for JSON format
        /// <summary>
        /// Serializes an object to JSON format
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="obj">instance of object.</param>
        /// <returns>JSON string.</returns>
        public static string SerializeToJson<T>(this T obj)
        {
            using (var ms = new MemoryStream())
            {
                // The contract comes from T, not from obj's runtime type.
                new DataContractJsonSerializer(typeof(T)).WriteObject(ms, obj);
                // DataContractJsonSerializer writes UTF-8 by default, so the bytes are decoded
                // with the same encoding.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Deserializes an JSON string
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="jsonString">String in JSON format with </param>
        /// <returns>Return object of type T</returns>
        public static T DeserializeFromJson<T>(this string jsonString)
        {
            // The string is encoded as UTF-8 to give the serializer a byte stream; a null string
            // throws here.
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                // This is a direct cast, unlike the other Deserialize methods, so a result of the
                // wrong type throws InvalidCastException instead of giving null.
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(ms);
            }
        }
        #endregion
    }
}
