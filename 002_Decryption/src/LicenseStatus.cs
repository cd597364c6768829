/*
 * Holds a license record in seven mutable fields, each exposed through a property that stores and
 * returns values unchecked.
 */
using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Newtonsoft.Json;


internal sealed class LicenseStatus
{
	private string licenseKeyHash = string.Empty;

	/// <summary>
	/// Starts at -1, and both date fields at DateTime.MinValue, until a caller assigns them.
	/// </summary>
	private int productId = -1;

	private DateTime expirationDate = DateTime.MinValue;

	/// <summary>
	/// Defaults to true, so a new instance reports Valid before anything is set.
	/// </summary>
	private bool valid = true;

	private int verificationLevel = 2;

	private DateTime lastVerificationDate = DateTime.MinValue;

	private string signedContent = string.Empty;

	public string LicenseKeyHash
	{
		get
		{
			return licenseKeyHash;
		}
		set
		{
			licenseKeyHash = value;
		}
	}

	public int ProductId
	{
		get
		{
			return productId;
		}
		set
		{
			productId = value;
		}
	}

	public DateTime ExpirationDate
	{
		get
		{
			return expirationDate;
		}
		set
		{
			expirationDate = value;
		}
	}

	public bool Valid
	{
		get
		{
			return valid;
		}
		set
		{
			valid = value;
		}
	}

	public int VerificationLevel
	{
		get
		{
			return verificationLevel;
		}
		set
		{
			verificationLevel = value;
		}
	}

	public DateTime LastVerificationDate
	{
		get
		{
			return lastVerificationDate;
		}
		set
		{
			lastVerificationDate = value;
		}
	}

	/// <summary>
	/// Starts empty, though the setter also stores null unchecked.
	/// </summary>
	public string SignedContent
	{
		get
		{
			return signedContent;
		}
		set
		{
			signedContent = value;
		}
	}
}
