/*
 * Looks up a domain's mail exchangers by building a DNS MX question by hand and sending it to the
 * machine's own configured resolvers. QueryAsync converts the name to ASCII and builds the packet
 * once with a random ID. It then asks at most two resolvers in turn, each bounded by a 3-second
 * timeout, and repeats a truncated UDP answer over TCP. ParseMxResponse checks the ID, the
 * response flag and the result code, then walks the question and answer sections. ReadDnsName
 * follows compression pointers to recover each exchange host.
 */
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace CysaVik;

/// <summary>
/// DNS MX record lookup via raw UDP (with TCP fallback).
/// </summary>
public static class DnsMxClient
{
    /// <summary>
    /// Queries MX records for the given domain. Tries up to two local DNS resolvers with a 3s
    /// timeout; falls back to TCP for truncated responses. Returns null on any failure
    /// (callers should retry later rather than treat null as "no MX").
    /// </summary>
    public static async Task<List<MxRecord>?> QueryAsync(string domain, CancellationToken ct)
    {
        // Blank input gives null, the same result as a failure, not an empty list.
        if (string.IsNullOrWhiteSpace(domain))
            return null;

        ushort queryId;
        byte[] query;
        try
        {
            var idn = new IdnMapping();
            // The trailing dot is removed so the name has no empty final label; IdnMapping throws
            // on invalid names, and the catch below turns that into null.
            string asciiDomain = idn.GetAscii(domain.Trim().TrimEnd('.'));
            // Random.Next excludes its upper bound, so the ID lies in 1..65534; the same ID is
            // sent to every server and checked by ParseMxResponse.
            queryId = (ushort)Random.Shared.Next(1, 65535);
            query = BuildQuery(asciiDomain, queryId);
        }
        catch
        {
            return null;
        }

        List<IPAddress> dnsServers = GetLocalDnsServers();

        // An empty resolver list skips the loop entirely and ends in null.
        foreach (IPAddress dns in dnsServers.Take(2))
        {
            ct.ThrowIfCancellationRequested();
            try
            {
                // Linking keeps the caller's cancellation while adding a 3000 ms limit per server,
                // shared by the UDP attempt and any TCP retry.
                using var timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
                timeoutCts.CancelAfter(3000);

                byte[]? response = await SendUdpAsync(dns, query, timeoutCts.Token);

                if (response is not null && IsTruncated(response))
                    response = await SendTcpAsync(dns, query, timeoutCts.Token);

                if (response is null)
                    continue;

                // Null from parsing (wrong ID, server error, malformed data) moves on to the next
                // server, while an empty list is returned as a definite answer.
                List<MxRecord>? mx = ParseMxResponse(response, queryId);

                if (mx is not null)
                    return mx;
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                // Only the caller's own cancellation is rethrown; a per-server timeout cancels
                // timeoutCts without setting ct, so it falls to the next catch and the next server
                // is tried.
                throw;
            }
            catch
            {
                // Try next DNS server.
            }
        }

        return null;
    }

    /// <summary>
    /// Returns DNS server IPs from operational, non-loopback interfaces, skipping IPv6 site-local and link-local addresses.
    /// </summary>
    private static List<IPAddress> GetLocalDnsServers()
    {
        var servers = new List<IPAddress>();
        try
        {
            // Only interfaces that are up and not loopback contribute servers, in the order they
            // are enumerated.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus != OperationalStatus.Up)
                    continue;
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;

                foreach (IPAddress dns in nic.GetIPProperties().DnsAddresses)
                {
                    if (dns.IsIPv6SiteLocal || dns.IsIPv6LinkLocal)
                        continue;
                    // Several interfaces often list the same resolver; dropping repeats means the
                    // two tries in QueryAsync go to different servers.
                    if (!servers.Contains(dns))
                        servers.Add(dns);
                }
            }
        }
        catch
        {
            // Fall back to empty list — caller will get null (retry later).
        }
        return servers;
    }

    private static async Task<byte[]?> SendUdpAsync(IPAddress dns, byte[] query, CancellationToken ct)
    {
        using var udp = new UdpClient(dns.AddressFamily);
        udp.Connect(dns, 53);
        await udp.SendAsync(query, ct);
        // Exactly one datagram is read, so the wait ends only with a reply or with cancellation.
        var result = await udp.ReceiveAsync(ct);
        return result.Buffer;
    }

    private static async Task<byte[]?> SendTcpAsync(IPAddress dns, byte[] query, CancellationToken ct)
    {
        using var tcp = new TcpClient(dns.AddressFamily);
        await tcp.ConnectAsync(dns, 53, ct);
        using NetworkStream stream = tcp.GetStream();

        // DNS over TCP prefixes each message with a big-endian two-byte length; a 34-byte query is
        // sent as 0x00 0x22 followed by the query.
        byte[] lenPrefix = new byte[query.Length + 2];
        lenPrefix[0] = (byte)(query.Length >> 8);
        lenPrefix[1] = (byte)query.Length;
        Buffer.BlockCopy(query, 0, lenPrefix, 2, query.Length);
        await stream.WriteAsync(lenPrefix, ct);

        byte[] lenBuf = new byte[2];
        await ReadExactAsync(stream, lenBuf, ct);
        // For example, length bytes 0x01 0x2C give 300.
        int responseLen = (lenBuf[0] << 8) | lenBuf[1];

        // A zero length returns null, which QueryAsync treats as no answer from that server.
        if (responseLen <= 0 || responseLen > 65535)
            return null;

        byte[] response = new byte[responseLen];
        await ReadExactAsync(stream, response, ct);
        return response;
    }

    private static async Task ReadExactAsync(NetworkStream stream, byte[] buffer, CancellationToken ct)
    {
        int offset = 0;
        // ReadAsync may return fewer bytes than requested, so it loops; a zero read means the peer
        // closed early and becomes an EndOfStreamException caught in QueryAsync.
        while (offset < buffer.Length)
        {
            int read = await stream.ReadAsync(buffer.AsMemory(offset), ct);
            if (read <= 0)
                throw new EndOfStreamException();
            offset += read;
        }
    }

    /// <summary>Builds a raw DNS query for MX records.</summary>
    public static byte[] BuildQuery(string asciiDomain, ushort queryId)
    {
        string[] labels = asciiDomain.Split('.', StringSplitOptions.RemoveEmptyEntries);
        // For "mail.example.com" the labels 4, 7 and 3 give 5+8+4+1 = 18 bytes, so the packet is
        // 12+18+4 = 34 bytes.
        int nameLen = labels.Sum(l => l.Length + 1) + 1; // +1 for null terminator
        byte[] packet = new byte[12 + nameLen + 4]; // 12 header + name + QTYPE(2) + QCLASS(2)

        // The header bytes that aren't set here stay zero from array initialisation.
        packet[0] = (byte)(queryId >> 8);
        packet[1] = (byte)(queryId);
        packet[2] = 0x01; // RD flag (recursion desired)
        packet[4] = 0x00; packet[5] = 0x01; // QDCOUNT = 1

        int offset = 12;
        foreach (string label in labels)
        {
            // A length byte above 63 would set the top bits that mark a compression pointer.
            if (label.Length > 63)
                throw new ArgumentException(Tx.T(58269381));
            packet[offset++] = (byte)label.Length;
            foreach (char c in label)
                packet[offset++] = (byte)c;
        }
        packet[offset++] = 0; // end of name

        // QTYPE = MX (15), QCLASS = IN (1)
        packet[offset++] = 0x00; packet[offset++] = 0x0F;
        packet[offset++] = 0x00; packet[offset++] = 0x01;

        return packet;
    }

    private static bool IsTruncated(byte[] data)
    {
        if (data.Length < 3)
            return false;
        // TC is bit 0x02 of the third header byte.
        return (data[2] & 0x02) != 0;
    }

    /// <summary>Parses MX records from a raw DNS response. Returns null on malformed/error responses.</summary>
    public static List<MxRecord>? ParseMxResponse(byte[] data, ushort expectedId)
    {
        try
        {
            if (data == null || data.Length < 12)
                return null;

            ushort responseId = (ushort)((data[0] << 8) | data[1]);
            if (responseId != expectedId)
                return null;

            // The QR bit 0x80 is set only in responses, so a reflected query is rejected.
            bool qr = (data[2] & 0x80) != 0;
            if (!qr)
                return null;

            // RCODE is the low four bits of the fourth byte; 3 (NXDOMAIN) yields an empty list and
            // any other nonzero code yields null.
            int rcode = data[3] & 0x0F;
            if (rcode == 3)
                return new List<MxRecord>(); // NXDOMAIN — confirmed no MX
            if (rcode != 0)
                return null;

            int qdCount = (data[4] << 8) | data[5];
            int anCount = (data[6] << 8) | data[7];
            int offset = 12;

            for (int i = 0; i < qdCount; i++)
            {
                SkipDnsName(data, ref offset);
                // Skips QTYPE and QCLASS, two bytes each.
                offset += 4;
            }

            var records = new List<MxRecord>();
            for (int i = 0; i < anCount; i++)
            {
                SkipDnsName(data, ref offset);

                // Each answer has 10 fixed bytes after its name: type 2, class 2, TTL 4, RDLENGTH
                // 2.
                if (offset + 10 > data.Length)
                    return null;

                ushort rType = (ushort)((data[offset] << 8) | data[offset + 1]);
                offset += 8; // type(2) + class(2) + ttl(4)
                int rdLength = (data[offset] << 8) | data[offset + 1];
                offset += 2;

                if (offset + rdLength > data.Length)
                    return null;

                // Only type 15 is read; at least 3 bytes covers the 2-byte preference plus one
                // name byte, and other record types are stepped over by rdLength.
                if (rType == 15 && rdLength >= 3)
                {
                    int preference = (data[offset] << 8) | data[offset + 1];
                    // A separate copy is passed, so the main offset advances by rdLength rather
                    // than by where the name ended.
                    int exchangeOffset = offset + 2;
                    string exchange = ReadDnsName(data, ref exchangeOffset);
                    if (!string.IsNullOrEmpty(exchange))
                        records.Add(new MxRecord { Preference = preference, Host = exchange });
                }

                offset += rdLength;
            }

            return records;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// A pointer is always the last part of a name, so it ends the name after two bytes.
    /// </summary>
    private static void SkipDnsName(byte[] data, ref int offset)
    {
        while (offset < data.Length)
        {
            byte labelLen = data[offset];
            if (labelLen == 0)
            {
                offset++;
                return;
            }
            if ((labelLen & 0xC0) == 0xC0)
            {
                offset += 2;
                return;
            }
            offset += labelLen + 1;
        }
    }

    /// <summary>
    /// The caller's offset is set to the byte after the name at its original position, while
    /// reading continues through any pointers; 0xC0 0x0C jumps to offset 12.
    /// </summary>
    private static string? ReadDnsName(byte[] data, ref int offset)
    {
        var labels = new List<string>();
        int pos = offset;
        int maxIterations = 0;
        bool jumped = false;

        while (pos < data.Length)
        {
            byte labelLen = data[pos];
            if (labelLen == 0)
            {
                // Offset is set only before the first jump, because later positions belong to the
                // pointed-to data.
                if (!jumped) offset = pos + 1;
                break;
            }
            if ((labelLen & 0xC0) == 0xC0)
            {
                // Capping jumps at 32 stops pointer loops from running forever.
                if (pos + 1 >= data.Length || ++maxIterations > 32)
                    return null;
                if (!jumped) offset = pos + 2;
                pos = ((labelLen & 0x3F) << 8) | data[pos + 1];
                jumped = true;
            }
            else
            {
                if (pos + 1 + labelLen > data.Length)
                    return null;
                labels.Add(Encoding.ASCII.GetString(data, pos + 1, labelLen));
                pos += labelLen + 1;
            }
        }

        // A name that is only the root has no labels, so String.Join returns an empty string,
        // which ParseMxResponse skips.
        return string.Join(Tx.T(58259462), labels);
    }
}
