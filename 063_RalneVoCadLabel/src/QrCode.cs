namespace RalneVo.CadLabel
{
	internal enum EncodingMode : int
	{
		/// <summary>
		/// Values are implicit from zero, so this order matches the QR mode indicators; inserting
		/// or reordering members shifts every value after it.
		/// </summary>
		Terminator,		// Must be zero!
		Numeric,
		AlphaNumeric,
		Append,			// SEE: QR Code 2005, Section 8.4.7.2.
		Byte,
		FNC1First,		// GS1 or EAN-128 barcode
		Unknown6,
		ECI,
		Kanji,
		FNC1Second,
		Unknown10,
		Unknown11,
		Unknown12,
		Unknown13,
		Unknown14,
		Unknown15
	}

	internal enum ErrorCorrection : int
	{
		/// <summary>
		/// The order L, M, Q, H gives values 0 to 3, lowest to highest recovery; inserting a member
		/// shifts the values of the ones after it.
		/// </summary>
		L,
		M,
		Q,
		H
	}
}
