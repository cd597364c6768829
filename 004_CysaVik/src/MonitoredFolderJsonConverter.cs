/*
 * Reads and writes MonitoredFolder as JSON, accepting either a bare path string or an object with
 * Path and IncludingSubFolders, and always writing the object form.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CysaVik;

public sealed class MonitoredFolderJsonConverter : JsonConverter<MonitoredFolder>
{
  public override MonitoredFolder? ReadJson(
    JsonReader reader,
    Type objectType,
    MonitoredFolder? existingValue,
    bool hasExistingValue,
    JsonSerializer serializer)
  {
    // A JSON null yields a null folder instead of an empty one.
    if (reader.TokenType == JsonToken.Null)
    {
      return null;
    }

    // A plain string is read as a path with subfolders off, e.g. "Inbox" becomes Path "Inbox" and
    // IncludingSubFolders false.
    if (reader.TokenType == JsonToken.String)
    {
      return new MonitoredFolder((string?)reader.Value ?? string.Empty);
    }

    // Missing properties fall back to an empty path and false; the JObject lookup matches property
    // names case-sensitively.
    var item = JObject.Load(reader);
    return new MonitoredFolder
    {
      Path = item[nameof(MonitoredFolder.Path)]?.Value<string>() ?? string.Empty,
      IncludingSubFolders = item[nameof(MonitoredFolder.IncludingSubFolders)]?.Value<bool>() ?? false
    };
  }

  public override void WriteJson(JsonWriter writer, MonitoredFolder? value, JsonSerializer serializer)
  {
    if (value is null)
    {
      writer.WriteNull();
      return;
    }

    // Writes both properties every time, so the output reads back through the object branch above.
    writer.WriteStartObject();
    writer.WritePropertyName(nameof(MonitoredFolder.Path));
    writer.WriteValue(value.Path ?? string.Empty);
    writer.WritePropertyName(nameof(MonitoredFolder.IncludingSubFolders));
    writer.WriteValue(value.IncludingSubFolders);
    writer.WriteEndObject();
  }
}
