/*
 * Holds license data as a mutable record of key hash, product id, expiration, validity flag and
 * signed content, each read and written through a plain property with no checks or conversion.
 */
using System;

internal sealed class SignedLicenseInfo
{
    private string _LicenseKeyHash = string.Empty;
    private int _ProductId = -1;
    private DateTime _Expiration = DateTime.MinValue;
    /// <summary>
    /// Unlike the other fields, which start at unset markers (-1, DateTime.MinValue, empty
    /// strings), a new record counts as valid until something sets this false.
    /// </summary>
    private bool _Valid = true;
    private string _SignedContent = string.Empty;

    public SignedLicenseInfo() {}

    public string LicenseKeyHash
    {
        get { return _LicenseKeyHash; }
        set { _LicenseKeyHash = value; }
    }

    public int ProductId
    {
        get { return _ProductId; }
        set { _ProductId = value; }
    }

    public DateTime ExpirationDate
    {
        get { return _Expiration; }
        set { _Expiration = value; }
    }

    public bool Valid
    {
        get { return _Valid; }
        set { _Valid = value; }
    }

    public string SignedContent
    {
        get { return _SignedContent; }
        set { _SignedContent = value; }
    }
}
