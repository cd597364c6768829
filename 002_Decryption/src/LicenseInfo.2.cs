/*
 * Holds one license record (key hash, product id, expiry, validity flag and signed content) as
 * settable properties with no checks, so the code that fills an instance decides what the values
 * mean.
 */
using System;

internal sealed class LicenseInfo
{
    private string licenseKeyHash = string.Empty;
    /// <summary>
    /// Stays -1, and the expiry stays DateTime.MinValue, until a caller sets them.
    /// </summary>
    private int productId = -1;
    private DateTime expirationDate = DateTime.MinValue;
    /// <summary>
    /// A new instance reports Valid as true before any other value has been set.
    /// </summary>
    private bool valid = true;
    private string signedContent = string.Empty;

    public LicenseInfo()
    {
    }

    public string LicenseKeyHash
    {
        set
        {
            licenseKeyHash = value;
        }
        get
        {
            return licenseKeyHash;
        }
    }
    public int ProductId
    {
        set
        {
            productId = value;
        }
        get
        {
            return productId;
        }
    }
    public DateTime ExpirationDate
    {
        set
        {
            expirationDate = value;
        }
        get
        {
            return expirationDate;
        }
    }
    public bool Valid
    {
        set
        {
            valid = value;
        }
        get
        {
            return valid;
        }
    }
    public string SignedContent
    {
        set
        {
            signedContent = value;
        }
        get
        {
            return signedContent;
        }
    }
}
