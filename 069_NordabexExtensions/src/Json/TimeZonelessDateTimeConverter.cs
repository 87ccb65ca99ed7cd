/*
 * Forces DateTime values to DateTimeKind.Unspecified on both read and write. Written dates
 * therefore carry no Z or offset, and read values carry no UTC or local tag; RestApiHttpClient
 * registers this converter in its serializer options.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Nordabex.Extensions.Json
{
    public class TimeZonelessDateTimeConverter : JsonConverter<DateTime>
    {
        public override DateTime Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options) => DateTime.SpecifyKind(reader.GetDateTime(), DateTimeKind.Unspecified);
        public override void Write(
            Utf8JsonWriter writer,
            DateTime value,
            JsonSerializerOptions options)
        {
            // With an Unspecified kind, Utf8JsonWriter writes the round-trip form without an
            // offset suffix, even for UTC or Local inputs. The clock value itself is not
            // converted.
            value = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
            writer.WriteStringValue(value);
        }
    }
}
