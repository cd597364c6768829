/*
 * Yields bytes by adding each key-block byte to a generator value. After 16 outputs, the key block
 * is re-derived from the seed plus the old block's bytes 8 to 15, so each block depends on the one
 * before.
 */
using System;
using System.Text;

internal sealed class KeyedByteStream {
    private string seed;
    private ByteGenerator generator;
    private byte[] keyBlock;
    private int position;
    private KeyDeriver keyDeriver = new KeyDeriver();
    private StringBuilder suffixBuilder = new StringBuilder(String.Empty);

    public KeyedByteStream(string seed, string generatorSeed) {
        this.seed = seed;
        generator = new ByteGenerator(generatorSeed);
        Rekey(seed);
    }

    public ByteGenerator GetByteGenerator() {
        return generator;
    }

    private void Rekey(string keySource) {
        position = 0;
        keyBlock = keyDeriver.DeriveKey(keySource);
    }

    public byte NextByte() {
        int value = keyBlock[position++] + generator.NextByte();
        if (position >= 16) {
            // The suffix is read from the old block before Rekey replaces it and resets position.
            Rekey(seed + BuildKeySuffix());
        }

        // Keeps the low byte on little-endian systems, e.g. 200 + 100 = 300 gives 44.
        return BitConverter.GetBytes(value)[0];
    }

    private string BuildKeySuffix() {
        suffixBuilder.Clear();
        for (int i = 8; i < 16; i++) {
            suffixBuilder.Append(keyBlock[i].ToString());
        }

        return suffixBuilder.ToString();
    }
}
