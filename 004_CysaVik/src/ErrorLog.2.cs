/*
 * Records one application error for JSON storage with Newtonsoft.Json. The constructor takes the
 * message and stack trace from the exception, or from its direct inner exception, and passes them
 * through LogRedactor. The item also carries occurrence times and a count.
 * ErrorLogTimeLocalConverter writes those times as local text with no offset and reads them back
 * as UTC.
 */
using System;
using System.Globalization;

using Newtonsoft.Json;

#nullable enable
namespace CysaVik
{
    /// <summary>A single logged application error.</summary>
    public class ErrorLogItem
    {
        private string? _throttleSignature;

        /// <summary>UTC time of the first occurrence (when freshly created).</summary>
        [JsonConverter(typeof(ErrorLogTimeLocalConverter))]
        public DateTime OccurrenceTime { get; set; } = DateTime.UtcNow;

        public string ExceptionMessage { get; set; } = string.Empty;
        public string StackTrace { get; set; } = string.Empty;

        /// <summary>
        /// Ignore compares against int's default of 0, not against the initializer, so a count of 1
        /// is still written and only 0 is omitted; when the property is absent on read, the
        /// initializer value 1 stays.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int OccurrenceCount { get; set; } = 1;

        /// <summary>Time of the most recent occurrence (<see cref="DateTime.MinValue"/> when only seen once).</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        [JsonConverter(typeof(ErrorLogTimeLocalConverter))]
        public DateTime LastOccurrenceTime { get; set; } = DateTime.MinValue;

        public ErrorLogItem()
        {
        }

        public ErrorLogItem(Exception exception, string additionalInfo = "")
        {
            if (exception == null) { return; }

            // A non-empty additionalInfo is appended in parentheses, e.g. message "Disk full" with
            // info "backup" becomes "Disk full (backup)" before redaction.
            if (!string.IsNullOrEmpty(additionalInfo)) { additionalInfo = " (" + additionalInfo + ")"; }

            var innerException = exception.InnerException;
            // Only one level is unwrapped: when an inner exception exists, its message and stack
            // trace replace the outer ones entirely.
            if (innerException != null)
            {
                ExceptionMessage = LogRedactor.Redact(innerException.Message + additionalInfo);
                StackTrace = LogRedactor.Redact(innerException.StackTrace);
                return;
            }
            ExceptionMessage = LogRedactor.Redact(exception.Message + additionalInfo);
            StackTrace = LogRedactor.Redact(exception.StackTrace);
        }

        public ErrorLog.ApplicationNames ApplicationName { get; set; }

        /// <summary>
        /// Computed on first read from the current ExceptionMessage and StackTrace and then reused,
        /// so later changes to either property do not alter it.
        /// </summary>
        [JsonIgnore]
        public string ThrottleSignature => _throttleSignature ?? (_throttleSignature = ErrorLog.BuildThrottleSignature(ExceptionMessage, StackTrace));
    }

    /// <summary>
    /// Serializes <see cref="DateTime"/> as local ISO 8601 (round-trip) without UTC offset, never "Z" or "+00:00".
    /// Deserializes values to UTC.
    /// </summary>
    public class ErrorLogTimeLocalConverter : JsonConverter<DateTime>
    {
        /// <summary>
        /// The F digits drop trailing zeros, and the dot when the fraction is zero, e.g.
        /// 12:30:00.5000000 writes as 12:30:00.5; with no offset specifier, the zone is not
        /// recorded.
        /// </summary>
        private const string LocalTimeFormat = "yyyy-MM-ddTHH:mm:ss.FFFFFFF";

        public override void WriteJson(JsonWriter writer, DateTime value, JsonSerializer serializer)
        {
            // Utc values shift to machine-local time, Unspecified values keep their clock reading
            // as if already local, and Local values pass through.
            var localValue = value.Kind switch
            {
                DateTimeKind.Utc => value.ToLocalTime(),
                DateTimeKind.Unspecified => DateTime.SpecifyKind(value, DateTimeKind.Local),
                _ => value
            };
            writer.WriteValue(localValue.ToString(LocalTimeFormat, CultureInfo.InvariantCulture));
        }

        public override DateTime ReadJson(JsonReader reader, Type objectType, DateTime existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) { return DateTime.UtcNow; }

            if (reader.Value is DateTime dateValue)
            {
                return dateValue.Kind == DateTimeKind.Utc ? dateValue : dateValue.ToUniversalTime();
            }

            if (reader.Value is string textValue)
            {
                // RoundtripKind leaves offset-free text Unspecified, so ToUniversalTime below
                // treats it as local time, which mirrors WriteJson; text ending in Z stays UTC,
                // and unparsable text makes Parse throw.
                var parsedValue = DateTime.Parse(textValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                return parsedValue.Kind == DateTimeKind.Utc ? parsedValue : parsedValue.ToUniversalTime();
            }

            // A JSON null (handled above) or any other token type, such as a number, yields the
            // current UTC time rather than MinValue.
            return DateTime.UtcNow;
        }
    }
}
