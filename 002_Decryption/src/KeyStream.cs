/*
 * Produces key bytes by adding each byte of a hashed block to the next RotatingKey byte, and
 * rehashes once 16 block bytes have been used.
 */
using System;
using System.Text;

internal sealed class KeyStream
{
    private string _seed;
    private RotatingKey _rotatingKey;
    private byte[] _block;
    private int _position;
    private HashProvider _hashProvider =
        new HashProvider();

    private StringBuilder _builder = new StringBuilder(String.Empty);

    public KeyStream(string seed,
        string keySeed)
    {
        _seed = seed;
        _rotatingKey = new RotatingKey(keySeed);

        Rehash(seed);
    }

    public RotatingKey GetRandomSource()
    {
        return _rotatingKey;
    }

    private void Rehash(string input)
    {
        _position = 0;
        _block = _hashProvider.ComputeHash(input);
    }

    public byte NextByte()
    {
        // The sum can reach 510. Only the first byte of its little-endian bytes is returned, so
        // 200 + 100 = 300 yields 44.
        var d = _block[_position] + _rotatingKey.NextByte();
        _position++;

        // Assumes the hash is at least 16 bytes long. The next block hashes the seed followed by
        // bytes 8 to 15 of this block, written as decimal text.
        if (_position >= 16)
        {
            Rehash(_seed + GetBlockTail());
        }

        return BitConverter.GetBytes(d)[0];
    }

    private string GetBlockTail()
    {
        _builder.Clear();

        for (var d = 8; d < 16; d++)
        {
            _builder.Append(_block[d].ToString());
        }

        return _builder.ToString();
    }
}
