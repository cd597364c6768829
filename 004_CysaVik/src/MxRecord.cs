/*
 * Pairs a mail exchanger host name with its numeric preference.
 */
namespace CysaVik;

public sealed class MxRecord
{
    public int Preference { get; set; }
    public string Host { get; set; } = string.Empty;
}
