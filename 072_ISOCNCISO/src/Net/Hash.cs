namespace ISOCNC.ISO.Net
{
	/// <summary>
	/// Generates string comparaison fingerprints
	/// </summary>
	internal static class Hash
	{
		/// <summary>
		/// We are using the FNV-1a hash algorithm because it is small, simple and
		/// fast. A null string gives 0.
		/// </summary>
		internal static uint ComputeStringHash(string s)
		{
			if(s == null)
			{
				return 0;
			}
			
			// 32 bit FNV_prime = 2^24 + 2^8 + 0x93 = 16777619
			// 32 bit FNV_offset_basis = 2166136261
			const uint FNV1_PRIME32 = 16777619U;
			const uint FNV1_OFFSET_BASE32 = 2166136261U;
			uint hash = FNV1_OFFSET_BASE32;

			for(int i = 0; i < s.Length; i++)
			{
				// XOR before multiply is what makes this FNV-1a; the multiply wraps modulo 2^32 in
				// an unchecked context. An empty string returns the offset basis itself.
				hash = ((ushort)s[i] ^ hash) * FNV1_PRIME32;
			}
			return hash;
		}
	}
}
