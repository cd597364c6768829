/// <summary>
/// Returns strings by integer id, reading them on demand from a manifest resource of the executing
/// assembly, unscrambling each record and caching the result. GetString serves cache hits without
/// locking and sends misses to Decrypt. On its first run, Decrypt opens the resource through
/// ResourceReader under a lock, reads key settings and computes a mask that later runs reuse. Each
/// record's position comes from its id and the mask; a record may redirect to another id. Otherwise
/// it is unscrambled, optionally expanded by Decompress, and turned into characters.
/// </summary>
internal static class StringDecryptor
{
	/// <summary>
	/// Stored in options; the static constructor sets Initialized, and the first decode tests a bit
	/// of options to pick a value for state.
	/// </summary>
	[System.Flags]
	private enum DecoderOptions
	{
		None = 0,
		Initialized = 16
	}

	/// <summary>
	/// Small little-endian reader over the resource stream; integer reads reuse one 4-byte buffer.
	/// </summary>
	private sealed class ResourceReader
	{
		private System.IO.Stream stream;

		private byte[] buffer;

		public ResourceReader(System.IO.Stream source)
		{
			this.stream = source;
			this.buffer = new byte[4];
		}

		public System.IO.Stream BaseStream()
		{
			return this.stream;
		}

		public short ReadInt16()
		{
			this.FillBuffer(2);
			// Bytes combine low first, so 0x34 then 0x12 gives 0x1234.
			return (short)(this.buffer[0] | this.buffer[1] << 8);
		}

		public int ReadInt32()
		{
			this.FillBuffer(4);
			return this.buffer[0] | this.buffer[1] << 8 | this.buffer[2] << 16 | this.buffer[3] << 24;
		}

		private static void ThrowEndOfStream()
		{
			throw new System.IO.EndOfStreamException();
		}

		/// <summary>
		/// Loops because Stream.Read may return fewer bytes than asked, and throws
		/// EndOfStreamException if it returns 0 first; count must not exceed the 4-byte buffer.
		/// </summary>
		private void FillBuffer(int count)
		{
			int offset = 0;
			if (count == 1)
			{
				int value = this.stream.ReadByte();
				if (value == -1)
				{
					StringDecryptor.ResourceReader.ThrowEndOfStream();
				}
				this.buffer[0] = (byte)value;
				return;
			}
			do
			{
				int read = this.stream.Read(this.buffer, offset, count - offset);
				if (read == 0)
				{
					StringDecryptor.ResourceReader.ThrowEndOfStream();
				}
				offset += read;
			}
			while (offset < count);
		}

		/// <summary>
		/// Clears the field before closing, so a second Close does nothing; reads after Close fail
		/// on the null fields.
		/// </summary>
		public void Close()
		{
			System.IO.Stream stream = this.stream;
			this.stream = null;
			if (stream != null)
			{
				stream.Close();
			}
			this.buffer = null;
		}

		/// <summary>
		/// Unlike FillBuffer, this stops quietly at end of stream and returns a shorter array:
		/// asking for 10 bytes with 6 left yields 6.
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			if (count < 0)
			{
				throw new System.ArgumentOutOfRangeException();
			}
			byte[] array = new byte[count];
			int offset = 0;
			do
			{
				// count shrinks as bytes arrive, so it is always the number still wanted.
				int read = this.stream.Read(array, offset, count);
				if (read == 0)
				{
					break;
				}
				offset += read;
				count -= read;
			}
			while (count > 0);
			if (offset != array.Length)
			{
				byte[] trimmed = new byte[offset];
				System.Buffer.BlockCopy(array, 0, trimmed, 0, offset);
				array = trimmed;
			}
			return array;
		}
	}

	/// <summary>
	/// Used when the resource header gives key length 0; the value -1 means each record stores its
	/// own key length.
	/// </summary>
	private static short fixedKeyLength;

	private static StringDecryptor.DecoderOptions options;

	private static StringDecryptor.ResourceReader reader;

	/// <summary>
	/// Compared with computed constants to choose between normal decoding, a fixed short result and
	/// a formatted fallback.
	/// </summary>
	private static int state;

	private static System.Collections.Concurrent.ConcurrentDictionary<int, string> cache;

	/// <summary>
	/// Mask computed on the first decode and reused while the reader is open.
	/// </summary>
	private static int cachedMask;

	/// <summary>
	/// Set by the static constructor, read once by the first decode, then zeroed.
	/// </summary>
	private static int seedAdjust;

	/// <summary>
	/// When set, one key serves every record and no per-record key is read.
	/// </summary>
	private static byte[] sharedKey;

	private static byte[] publicKeyToken;

	/// <summary>
	/// Falls back to parsing FullName when GetName throws.
	/// </summary>
	private static System.Reflection.AssemblyName GetAssemblyName(System.Reflection.Assembly assembly)
	{
		System.Reflection.AssemblyName name;
		try
		{
			name = assembly.GetName();
		}
		catch
		{
			name = new System.Reflection.AssemblyName(assembly.FullName);
		}
		return name;
	}

	/// <summary>
	/// An empty token becomes null, so callers only test for null.
	/// </summary>
	private static byte[] GetPublicKeyToken(System.Reflection.AssemblyName assemblyName)
	{
		byte[] publicKeyToken = assemblyName.GetPublicKeyToken();
		if (publicKeyToken != null && publicKeyToken.Length == 0)
		{
			publicKeyToken = null;
		}
		return publicKeyToken;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static StringDecryptor()
	{
		// Creates the cache before any lookup can run, sets the Initialized flag and adds a
		// computed value to seedAdjust.
		int seed = 764897348;
		int mix = -1182144652 ^ seed;
		StringDecryptor.cache = new System.Collections.Concurrent.ConcurrentDictionary<int, string>();
		StringDecryptor.options = StringDecryptor.DecoderOptions.Initialized | StringDecryptor.options;
		StringDecryptor.seedAdjust += ~-(-~~-~-~(-135163638 - seed ^ mix));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static string GetString(int id)
	{
		string result;
		if (StringDecryptor.cache.TryGetValue(id, out result))
		{
			return result;
		}
		return StringDecryptor.Decrypt(id, true);
	}

	/// <summary>
	/// Takes the lock for all stream access, then unscrambles and decodes outside it on local
	/// copies. The loop repeats only when a record redirects to another id; the repeat first checks
	/// the cache for the new id.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static string Decrypt(int id, bool cacheResult)
	{
		int seed = -1821129448;
		int salt = -1522082742 - seed;
		string text = null;
		bool lookUp = false;
		while (true)
		{
			if (lookUp && StringDecryptor.cache.TryGetValue(id, out text))
			{
				return text;
			}
			lookUp = true;
			int mask;
			byte[] keyBytes;
			int expectedState;
			int currentState;
			int check;
			int flags;
			int length;
			byte[] data;
			byte[] token;
			// The reader shares one stream position, so the seek and every read for a record must
			// happen under this lock.
			lock (StringDecryptor.cache)
			{
				if (StringDecryptor.reader == null)
				{
					System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
					System.Reflection.Assembly assembly;
					try
					{
						// GetCallingAssembly can throw PlatformNotSupportedException; the
						// executing assembly is used in that case.
						assembly = System.Reflection.Assembly.GetCallingAssembly();
					}
					catch (System.PlatformNotSupportedException)
					{
						assembly = executingAssembly;
					}
					StringDecryptor.state |= (seed ^ 2100739656) + salt;
					// The resource name is built one character at a time from bytes of computed
					// integers.
					System.Text.StringBuilder name = new System.Text.StringBuilder();
					int chunk = 305132634 - seed ^ salt;
					name.Append((char)(byte)(chunk >> 8)).Append((char)(byte)(chunk >> 24)).Append((char)(byte)chunk).Append((char)(byte)(chunk >> 16));
					chunk = (-1561397976 ^ seed) + salt;
					name.Append((char)(byte)chunk).Append((char)(byte)(chunk >> 24)).Append((char)(byte)(chunk >> 8)).Append((char)(byte)(chunk >> 16));
					chunk = seed + -464809658 ^ salt;
					name.Append((char)(byte)(chunk >> 24)).Append((char)(byte)(chunk >> 16)).Append((char)(byte)(chunk >> 8)).Append((char)(byte)chunk);
					chunk = -2120162986 - seed + salt;
					name.Append((char)(byte)(chunk >> 8)).Append((char)(byte)chunk);
					System.IO.Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(name.ToString());
					StringDecryptor.reader = new StringDecryptor.ResourceReader(manifestResourceStream);
					// A decoded value of zero means records carry their own keys, so a fixed key
					// length follows; otherwise this many bytes form the shared key.
					short keyLength = (short)(StringDecryptor.reader.ReadInt16() ^ (short)(-~-~~-(-~-~~(seed + 1522067590 ^ salt))));
					if (keyLength == 0)
					{
						StringDecryptor.fixedKeyLength = (short)(StringDecryptor.reader.ReadInt16() ^ (short)~-(-~~-~-~((seed ^ -2103354081) - salt)));
					}
					else
					{
						StringDecryptor.sharedKey = StringDecryptor.reader.ReadBytes(keyLength);
					}
					assembly = executingAssembly;
					System.Reflection.AssemblyName assemblyName = StringDecryptor.GetAssemblyName(assembly);
					StringDecryptor.publicKeyToken = StringDecryptor.GetPublicKeyToken(assemblyName);
					mask = StringDecryptor.seedAdjust;
					StringDecryptor.seedAdjust = 0;
					mask ^= seed + -1544288629 ^ salt;
					long checksum = dje_zBE4QRT3CNVC94C2BVNWDALRHFXQYLVXKQ2_ejd.dje_z6X4NLQG8_ejd();
					mask ^= (int)checksum;
					mask ^= -171613143 - seed - salt;
					int hash = 1588676899 ^ seed ^ salt ^ mask;
					int start = hash;
					int step = 1522082859 + seed + salt;
					// Folds a sequence of integers into hash: each value minus step is XORed in,
					// then step drops by (3 + hash) >> 8, since shift binds looser than addition.
					dje_z6LE7U2BM7MBZNZZ96BWYHQ5V35KA8JFDGZA9JNNW_ejd<int> enumerator = ((dje_zG3DXYQ6KSYAFTUQF8EAAK5QKR855R7P2SFBG2JEW_ejd<int>)new dje_zWR3NLCYGE82HUS7CCMFNUXMB4UB4EESBSG4GW3BV_ejd.dje_zGN73FD6Q_ejd(seed ^ 2103389652 | salt) { dje_z9GMSW5JL_ejd = start }).GetEnumerator();
					try
					{
						while (enumerator.dje_zPMMHKGVUKTZZDXX5NQ3D25YXY4LNB7QDSFWRQ6RU47UBNK25G5M6KCKZFQPN69HG9YMSGDYWYHY6XP4PUXE2R_ejd())
						{
							int value = enumerator.dje_z7Q6HEHB5FBH64YGL4KMPGVNZ73P7APVKCCUAWJNL2DLXBXC8TSQ9GMWP2D7NQZAEPSPU56FD9PC6V82E64K7P3V8J2TA_ejd();
							hash ^= value - step;
							step -= 3 + hash >> 8;
						}
					}
					finally
					{
						if (enumerator != null)
						{
							enumerator.dje_zPET82C8CL5ZQ5ZEBSWPTK32VUYSVRRLJGNKD8NBW82CWBYVLVVQXMUUC9ME35RKP346LX4H8XEJTRXNEZEWBZPX9GW9A_ejd();
						}
					}
					mask ^= -2119461096 - seed + salt + ~-(-~~-~-~((seed ^ -2103389979) - salt));
					int offset = (seed + 1522088035 + salt) * hash % (seed ^ -2096652345 ^ salt);
					mask ^= -~-~-~~-~(seed + -1139345410 + salt);
					mask = offset + mask;
					// Stored so later calls skip this setup.
					StringDecryptor.cachedMask = mask;
					StringDecryptor.state = StringDecryptor.state & (-1314869928 - seed ^ salt) ^ (seed ^ 2103363146) + salt;
					if (((int)StringDecryptor.options & -~-~~-(-~~-~(-2120176166 - seed ^ salt))) == 0)
					{
						StringDecryptor.state = (seed ^ 2103333264) + salt;
					}
				}
				else
				{
					mask = StringDecryptor.cachedMask;
				}
				if (StringDecryptor.state == 2120220116 + seed - salt)
				{
					text = new string(new char[]
					{
						(char)(-1522082686 - seed ^ salt),
						'0',
						(char)((2103389246 ^ seed) + salt)
					});
					return text;
				}
				// The mask and constants map the id to a byte offset in the resource, where the
				// record starts.
				int position = id ^ -1796984556 + seed - salt ^ mask;
				position ^= seed ^ -1768353035 ^ salt;
				StringDecryptor.reader.BaseStream().Position = position;
				if (StringDecryptor.sharedKey != null)
				{
					keyBytes = StringDecryptor.sharedKey;
				}
				else
				{
					short keyLength;
					if (StringDecryptor.fixedKeyLength == -1)
					{
						keyLength = (short)(StringDecryptor.reader.ReadInt16() ^ 2120164061 + seed - salt ^ position);
					}
					else
					{
						keyLength = StringDecryptor.fixedKeyLength;
					}
					if (keyLength == 0)
					{
						keyBytes = null;
					}
					else
					{
						keyBytes = StringDecryptor.reader.ReadBytes(keyLength);
						for (int j = 0; j != keyBytes.Length; j++)
						{
							// Key bytes cycle through the mask's bytes: j = 0 uses bits 0–7, j = 1
							// bits 8–15, j = 4 bits 0–7 again.
							keyBytes[j] ^= (byte)(StringDecryptor.cachedMask >> ((3 & j) << 3));
						}
					}
				}
				// One decoded header value marks a redirect; otherwise its low bits give the data
				// length and other bits are flags.
				int header = StringDecryptor.reader.ReadInt32() ^ position ^ ~-(-~-~~-(-~~(700851120 ^ seed ^ salt))) ^ mask;
				if (header == (1522082740 + seed | salt))
				{
					byte[] redirect = StringDecryptor.reader.ReadBytes(4);
					id = -658645396 - seed ^ salt ^ mask;
					// The four bytes are assembled as bytes 1, 3, 0, 2 from high to low, then
					// combined with the negated value to give the next id.
					id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
					continue;
				}
				expectedState = (2100737100 ^ seed) + salt;
				currentState = StringDecryptor.state;
				check = currentState - 12;
				flags = header;
				length = header & (seed + -1967578187 ^ salt);
				data = StringDecryptor.reader.ReadBytes(length);
				token = StringDecryptor.publicKeyToken;
			}
			bool ansi = (flags & -1583305242 - seed + salt) != 0;
			bool compressed = (flags & (seed ^ -1029647830 ^ salt)) != 0;
			bool noCache = (flags & 625400906 - seed - salt) != 0;
			// Needs at least three key bytes.
			byte tweak = keyBytes[1];
			int count = data.Length;
			byte previous = (byte)(11 + count ^ 7 + tweak);
			uint generator = (keyBytes[0] | (uint)keyBytes[2] << 8) + ((uint)previous << 3);
			ushort random = 0;
			// A linear congruential generator steps on every even index; its high 16 bits give two
			// mask bytes, low byte first. Each output also mixes in the previous scrambled byte,
			// so bytes must be handled in order.
			for (int x = 0; x < count; x++)
			{
				if ((1 & x) == 0)
				{
					generator = generator * (uint)(seed + 1522296755 + salt) + (uint)((seed ^ -2104856339) - salt);
					random = (ushort)(generator >> 16);
				}
				byte low = (byte)random;
				random >>= 8;
				byte current = data[x];
				data[x] = (byte)(tweak ^ current ^ 3 + previous ^ low);
				previous = current;
			}
			// Each byte is XORed with a token byte rotated left by 3, so 0x81 becomes 0x0C; the
			// index wraps over the token's first eight bytes.
			if ((token != null) != (expectedState != currentState))
			{
				for (int k = 0; k < length; k++)
				{
					byte value2 = token[7 & k];
					value2 = (byte)(value2 << 3 | value2 >> 5);
					data[k] = (byte)(data[k] ^ value2);
				}
			}
			int size;
			byte[] plain;
			if (!compressed)
			{
				size = length;
				plain = data;
			}
			else
			{
				// Compressed data begins with the expanded size, stored as bytes 1, 0, 3, 2 from
				// high to low; the payload starts at index 4.
				size = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
				plain = new byte[size];
				StringDecryptor.Decompress(data, 4, plain);
			}
			// One-byte text widens each byte to a char; otherwise pairs form little-endian UTF-16
			// units, giving size / 2 chars.
			if (ansi && check == expectedState - 12)
			{
				char[] array4 = new char[size];
				for (int l = 0; l < size; l++)
				{
					array4[l] = (char)plain[l];
				}
				text = new string(array4);
			}
			else
			{
				char[] array5 = new char[size / 2];
				int num23 = 0;
				int num24 = 0;
				while (num23 < size)
				{
					array5[num24++] = (char)(plain[num23] | plain[1 + num23] << 8);
					num23 += 2;
				}
				text = new string(array5);
			}
			// When state did not hold the expected value, check ends up different and the result
			// becomes a number formatted with a one-character format string.
			check += (2120176181 + seed ^ salt) + (3 & check) << 5;
			if (check != expectedState - 12 + ((seed ^ -2103389527) - salt + (expectedState - 12 & 3) << 5))
			{
				int fallback = length + id ^ (2120849458 + seed ^ salt) ^ check & (-2103387865 ^ seed) - salt;
				System.Text.StringBuilder format = new System.Text.StringBuilder();
				int formatChar = seed + 1522082830 + salt;
				format.Append((char)(byte)formatChar);
				text = fallback.ToString(format.ToString());
			}
			// Interning makes equal strings share one instance; a record flag or cacheResult false
			// skips caching.
			if (!noCache && cacheResult)
			{
				text = string.Intern(text);
				StringDecryptor.cache[id] = text;
				// Testing for exactly 25 means the release runs once, when the count reaches 25;
				// the lock keeps it from closing the stream during another thread's reads.
				if (StringDecryptor.cache.Count == 25)
				{
					lock (StringDecryptor.cache)
					{
						if (StringDecryptor.reader != null)
						{
							StringDecryptor.reader.Close();
							StringDecryptor.reader = null;
							StringDecryptor.sharedKey = null;
							StringDecryptor.publicKeyToken = null;
						}
					}
				}
			}
			return text;
		}
	}

	/// <summary>
	/// Expands LZ-style data. A flag byte is read before every eight items, and its bits are tested
	/// low to high. A set bit means a back-reference: bytes 0x04, 0x05 give length (0x04 &gt;&gt;
	/// 2) + 3 = 4 and distance 5. A clear bit copies one literal byte. Copying is byte by byte, so
	/// a distance shorter than the length repeats recent output. The method stops early if a
	/// distance points before the start.
	/// </summary>
	private static void Decompress(byte[] source, int sourceIndex, byte[] destination)
	{
		int num = 0;
		int num2 = 0;
		int num3 = 128;
		int num4 = destination.Length;
		while (num < num4)
		{
			if ((num3 <<= 1) == 256)
			{
				num3 = 1;
				num2 = source[sourceIndex++];
			}
			if ((num2 & num3) != 0)
			{
				int num5 = (source[sourceIndex] >> 2) + 3;
				int num7 = (source[sourceIndex] << 8 | source[sourceIndex + 1]) & 1023;
				sourceIndex += 2;
				int num8 = num - num7;
				if (num8 < 0)
				{
					return;
				}
				while (--num5 >= 0 && num < num4)
				{
					destination[num++] = destination[num8++];
				}
			}
			else
			{
				destination[num++] = source[sourceIndex++];
			}
		}
	}
}
