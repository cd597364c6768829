/*
 * Declares a set of named outcomes, with None first so it is the enum's default zero value.
 */
using System.Collections.Concurrent;
using System.Diagnostics.Tracing;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using Microsoft.Win32;

namespace Decryption.Version4;

public enum LicenseRejectReason
{
    /// <summary>
    /// Any field of this enum type starts out as None until something assigns it another member.
    /// </summary>
    None,
    KeyInvalid,
    ServerUnreachable,
    LicenseFileNotFound,
    LicenseFileInvalid,
    VerificationStale,
    Expired,
    Revoked
}
