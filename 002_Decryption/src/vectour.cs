/*
 * Produces a byte stream by adding, modulo 256, an MD5 digest of a seed to a repeating four-byte
 * key. KeyStream starts from the digest of the seed; once all 16 digest bytes are used it rehashes
 * the seed followed by the decimal text of the digest's last eight bytes, so each block depends on
 * the one before. CyclicKey supplies one key byte per output byte and keeps its own position,
 * independent of the digest position. Md5Hasher does the UTF-8 encoding and hashing.
 */
using System;
using System.Text;
using System.Security.Cryptography;

internal sealed class CyclicKey
{
    int _position = 0;
    byte[] _key = new byte[4];

    public CyclicKey(string keyText)
    {
        // A null key or one not exactly four characters long is replaced by four random bytes in
        // 0..127, which keeps ToString able to return them as ASCII text.
        if (keyText == null || keyText.Length != 4)
        {
            for (int i = 0; i < 4; i++)
            {
                _key[i] = (byte)RandomNumberGenerator.GetInt32(128);
            }
        }
        else
        {
            _key = Encoding.ASCII.GetBytes(keyText);
        }
    }

    public byte NextByte()
    {
        byte value = _key[_position];
        _position += 1;
        if (_position >= 4)
        {
            _position = 0;
        }
        return value;
    }

    public override string ToString()
    {
        return Encoding.ASCII.GetString(_key);
    }

    public byte[] GetKeyBytes()
    {
        return _key;
    }
}

internal sealed class KeyStream
{
    string _seed;
    CyclicKey _cyclicKey;
    byte[] _hash;
    int _position = 0;
    Md5Hasher _hasher = new Md5Hasher();
    StringBuilder _builder = new StringBuilder();

    public KeyStream(string seed, string keyText)
    {
        _seed = seed;
        _cyclicKey = new CyclicKey(keyText);
        Rehash(seed);
    }

    public CyclicKey GetCyclicKey()
    {
        return _cyclicKey;
    }

    private void Rehash(string input)
    {
        _position = 0;
        _hash = _hasher.ComputeHashBytes(input);
    }

    public byte NextByte()
    {
        // The sum ranges over 0..510; on little-endian hosts byte 0 of its bytes is the sum mod
        // 256, e.g. 200 + 100 = 300 yields 44.
        int sum = (_hash[_position] + _cyclicKey.NextByte());
        _position += 1;
        if (_position >= 16)
        {
            Rehash(_seed + BuildSuffix());
        }
        return BitConverter.GetBytes(sum)[0];
    }

    private string BuildSuffix()
    {
        _builder.Clear();
        for (int i = 8; i < 16; i++)
        {
            _builder.Append(_hash[i].ToString());
        }
        return _builder.ToString();
    }
}

internal sealed class Md5Hasher
{
    private System.Text.UTF8Encoding _encoding = new System.Text.UTF8Encoding();
    MD5CryptoServiceProvider _md5 = new MD5CryptoServiceProvider();
    StringBuilder _builder = new StringBuilder();

    public byte[] ComputeHashBytes(string text)
    {
        if (text == null)
        {
            return null;
        }
        return _md5.ComputeHash(_encoding.GetBytes(text));
    }

    public string ComputeHashHex(string text)
    {
        if (text == null)
        {
            return null;
        }
        byte[] hash = _md5.ComputeHash(_encoding.GetBytes(text));
        return ToHex(hash);
    }

    private string ToHex(byte[] bytes)
    {
        if (bytes == null)
        {
            return null;
        }
        _builder.Clear();
        for (int i = 0; i < bytes.Length; i++)
        {
            _builder.Append(bytes[i].ToString("x2"));
        }
        return _builder.ToString();
    }
}
