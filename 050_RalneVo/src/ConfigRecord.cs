/*
 * Turns one row of a two-dimensional object table into a record of integer, double and string
 * fields, choosing the column layout from the kind code in column 0, and offers copy and
 * comparison helpers on the result. Load fills the fields for one row and reports failure by
 * returning false instead of throwing. Clone then gives an independent copy of every field, and
 * MatchesExceptId tests whether two records hold the same data under different Ids. IsSpecialKind
 * reads only Kind. Fields are plain and mutable, and one instance can be loaded more than once.
 */
using System;
using System.Runtime.CompilerServices;

internal class ConfigRecord
{
	/// <summary>
	/// Leaves every field at its default, zero for numbers and null for Label, and these are what
	/// fields outside a row's layout hold after Load on a fresh instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal ConfigRecord()
	{
	}

	/// <summary>
	/// Reads column 0 as the kind code and fills only the fields that kind's layout names, so
	/// fields outside that layout keep whatever they held before. A conversion or index error stops
	/// the load at that point and returns false, and fields assigned before the error keep their
	/// new values, so a false result can leave a half-filled record.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal bool Load(object[,] table, int row)
	{
		bool flag = true;
		try
		{
			// Convert.ToInt16 throws an OverflowException for codes outside -32768..32767, so such
			// a row fails even though Kind is an int. A null cell converts to 0 and falls into the
			// default layout.
			this.Kind = Convert.ToInt16(table[row, 0]);
			switch (this.Kind)
			{
				// Layout 2501 skips columns 3 and 6 to 8 and reads doubles from 9 to 27. The same
				// field can sit in different columns per layout: Value8 comes from column 9 here
				// and in 2502, but from column 25 in the default layout.
				case 2501:
					this.IntValue1 = Convert.ToInt32(table[row, 1]);
					this.Id = Convert.ToInt32(table[row, 2]);
					this.IntValue2 = Convert.ToInt32(table[row, 4]);
					this.IntValue3 = Convert.ToInt32(table[row, 5]);
					this.Value8 = Convert.ToDouble(table[row, 9]);
					this.Value9 = Convert.ToDouble(table[row, 10]);
					this.Value10 = Convert.ToDouble(table[row, 11]);
					this.Value11 = Convert.ToDouble(table[row, 12]);
					this.Value12 = Convert.ToDouble(table[row, 13]);
					this.Value13 = Convert.ToDouble(table[row, 14]);
					this.Value14 = Convert.ToDouble(table[row, 15]);
					this.Value15 = Convert.ToDouble(table[row, 16]);
					this.Value16 = Convert.ToDouble(table[row, 17]);
					this.Value17 = Convert.ToDouble(table[row, 18]);
					this.Value18 = Convert.ToDouble(table[row, 19]);
					this.Value19 = Convert.ToDouble(table[row, 20]);
					this.Value20 = Convert.ToDouble(table[row, 21]);
					this.Value21 = Convert.ToDouble(table[row, 22]);
					this.Value22 = Convert.ToDouble(table[row, 23]);
					this.Value23 = Convert.ToDouble(table[row, 24]);
					this.Value24 = Convert.ToDouble(table[row, 25]);
					this.Value25 = Convert.ToDouble(table[row, 26]);
					this.Value27 = Convert.ToDouble(table[row, 27]);
					this.IntValue7 = Convert.ToInt32(table[row, 28]);
					break;
				// Layout 2502 reads integers from columns 1 to 8 and doubles from 9 to 17, then
				// jumps to 27 to 29 and 33 to 34. A row narrower than 35 columns makes the indexer
				// throw, and Load returns false.
				case 2502:
					this.IntValue1 = Convert.ToInt32(table[row, 1]);
					this.Id = Convert.ToInt32(table[row, 2]);
					this.IntValue2 = Convert.ToInt32(table[row, 3]);
					this.IntValue3 = Convert.ToInt32(table[row, 4]);
					this.IntValue6 = Convert.ToInt32(table[row, 5]);
					this.IntValue7 = Convert.ToInt32(table[row, 6]);
					this.IntValue8 = Convert.ToInt32(table[row, 7]);
					this.IntValue10 = Convert.ToInt32(table[row, 8]);
					this.Value8 = Convert.ToDouble(table[row, 9]);
					this.Value9 = Convert.ToDouble(table[row, 10]);
					this.Value10 = Convert.ToDouble(table[row, 11]);
					this.Value11 = Convert.ToDouble(table[row, 12]);
					this.Value12 = Convert.ToDouble(table[row, 13]);
					this.Value13 = Convert.ToDouble(table[row, 14]);
					this.Value14 = Convert.ToDouble(table[row, 15]);
					this.Value15 = Convert.ToDouble(table[row, 16]);
					this.Value16 = Convert.ToDouble(table[row, 17]);
					this.Value19 = Convert.ToDouble(table[row, 27]);
					this.Value20 = Convert.ToDouble(table[row, 28]);
					this.Value23 = Convert.ToDouble(table[row, 29]);
					this.Value17 = Convert.ToDouble(table[row, 33]);
					this.Value18 = Convert.ToDouble(table[row, 34]);
					break;
				// These kinds carry nothing beyond column 0, so only Kind changes and Load returns
				// true.
				case 2507:
				case 2508:
				case 2509:
				case 32000:
					break;
				// Listing 2503 to 2506 beside default changes nothing, because they share the wide
				// layout with every unlisted kind. That layout reads up to index 57, so it needs
				// at least 58 columns.
				case 2503:
				case 2504:
				case 2505:
				case 2506:
				default:
					this.IntValue1 = Convert.ToInt32(table[row, 1]);
					this.Id = Convert.ToInt32(table[row, 2]);
					this.IntValue2 = Convert.ToInt32(table[row, 3]);
					this.IntValue3 = Convert.ToInt32(table[row, 4]);
					this.Value1 = Convert.ToDouble(table[row, 5]);
					this.Value2 = Convert.ToDouble(table[row, 6]);
					this.Value3 = Convert.ToDouble(table[row, 7]);
					this.Value4 = Convert.ToDouble(table[row, 8]);
					this.IntValue9 = Convert.ToInt32(table[row, 9]);
					this.IntValue4 = Convert.ToInt32(table[row, 10]);
					this.IntValue5 = Convert.ToInt32(table[row, 11]);
					this.IntValue6 = Convert.ToInt32(table[row, 12]);
					this.IntValue7 = Convert.ToInt32(table[row, 13]);
					this.IntValue8 = Convert.ToInt32(table[row, 14]);
					this.Value5 = Convert.ToDouble(table[row, 15]);
					this.IntValue10 = Convert.ToInt32(table[row, 16]);
					this.Value6 = Convert.ToDouble(table[row, 17]);
					this.Value7 = Convert.ToDouble(table[row, 18]);
					this.Value11 = Convert.ToDouble(table[row, 19]);
					this.Value14 = Convert.ToDouble(table[row, 20]);
					this.Value12 = Convert.ToDouble(table[row, 21]);
					this.Value15 = Convert.ToDouble(table[row, 22]);
					this.Value13 = Convert.ToDouble(table[row, 23]);
					this.Value16 = Convert.ToDouble(table[row, 24]);
					this.Value8 = Convert.ToDouble(table[row, 25]);
					this.Value9 = Convert.ToDouble(table[row, 26]);
					this.Value10 = Convert.ToDouble(table[row, 27]);
					this.Value17 = Convert.ToDouble(table[row, 28]);
					this.Value18 = Convert.ToDouble(table[row, 29]);
					this.IntValue11 = Convert.ToInt32(table[row, 30]);
					this.Value19 = Convert.ToDouble(table[row, 33]);
					this.Value20 = Convert.ToDouble(table[row, 34]);
					this.Value21 = Convert.ToDouble(table[row, 35]);
					this.Value22 = Convert.ToDouble(table[row, 36]);
					this.Value23 = Convert.ToDouble(table[row, 37]);
					this.Value24 = Convert.ToDouble(table[row, 38]);
					this.Value37 = Convert.ToDouble(table[row, 39]);
					this.Value37 = Convert.ToDouble(table[row, 40]);
					this.Value38 = Convert.ToDouble(table[row, 41]);
					this.Value25 = Convert.ToDouble(table[row, 42]);
					this.Value26 = Convert.ToDouble(table[row, 43]);
					this.Value27 = Convert.ToDouble(table[row, 44]);
					this.Value28 = Convert.ToDouble(table[row, 45]);
					this.Value29 = Convert.ToDouble(table[row, 46]);
					this.Value30 = Convert.ToDouble(table[row, 47]);
					this.Value31 = Convert.ToDouble(table[row, 48]);
					this.Value32 = Convert.ToDouble(table[row, 49]);
					this.Value33 = Convert.ToDouble(table[row, 50]);
					this.Value34 = Convert.ToDouble(table[row, 51]);
					// Label is the only string field, and only this layout sets it.
					this.Label = Convert.ToString(table[row, 52]);
					this.Value35 = Convert.ToDouble(table[row, 53]);
					this.Value36 = Convert.ToDouble(table[row, 54]);
					this.Value39 = Convert.ToDouble(table[row, 55]);
					this.Value40 = Convert.ToDouble(table[row, 56]);
					this.Value41 = Convert.ToDouble(table[row, 57]);
					break;
			}
		}
		catch
		{
			// Every exception type lands here, including format, overflow and index errors.
			flag = false;
		}
		return flag;
	}

	/// <summary>
	/// True when Kind is one of five fixed codes. None of them has its own branch in Load, so rows
	/// with these kinds are read through the wide default layout.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal bool IsSpecialKind()
	{
		return this.Kind == 81 || this.Kind == 50 || this.Kind == 89 || this.Kind == 91 || this.Kind == 95;
	}

	/// <summary>
	/// Copies each field into a new instance, so changing the copy's numbers leaves the source
	/// alone. Label points to the same string object, which cannot be changed in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal ConfigRecord Clone()
	{
		return new ConfigRecord
		{
			Kind = this.Kind,
			IntValue1 = this.IntValue1,
			Id = this.Id,
			IntValue2 = this.IntValue2,
			IntValue3 = this.IntValue3,
			Value1 = this.Value1,
			Value2 = this.Value2,
			Value3 = this.Value3,
			Value4 = this.Value4,
			IntValue4 = this.IntValue4,
			IntValue5 = this.IntValue5,
			IntValue6 = this.IntValue6,
			IntValue7 = this.IntValue7,
			IntValue8 = this.IntValue8,
			Value5 = this.Value5,
			IntValue10 = this.IntValue10,
			Value6 = this.Value6,
			Value7 = this.Value7,
			Value8 = this.Value8,
			Value9 = this.Value9,
			Value10 = this.Value10,
			Value11 = this.Value11,
			Value12 = this.Value12,
			Value13 = this.Value13,
			Value14 = this.Value14,
			Value15 = this.Value15,
			Value16 = this.Value16,
			Value17 = this.Value17,
			Value18 = this.Value18,
			IntValue11 = this.IntValue11,
			Value19 = this.Value19,
			Value20 = this.Value20,
			Value21 = this.Value21,
			Value22 = this.Value22,
			Value23 = this.Value23,
			Value24 = this.Value24,
			IntValue9 = this.IntValue9,
			Value25 = this.Value25,
			Value26 = this.Value26,
			Value27 = this.Value27,
			Value28 = this.Value28,
			Value29 = this.Value29,
			Value30 = this.Value30,
			Value31 = this.Value31,
			Value32 = this.Value32,
			Value33 = this.Value33,
			Value34 = this.Value34,
			Label = this.Label,
			Value35 = this.Value35,
			Value36 = this.Value36,
			Value37 = this.Value37,
			Value38 = this.Value38,
			Value39 = this.Value39,
			Value40 = this.Value40,
			Value41 = this.Value41
		};
	}

	/// <summary>
	/// Returns true only when the Ids differ and every listed field is equal. Id is tested first,
	/// so comparing a record with itself or its clone yields false, and Value25 through Value34 are
	/// not compared at all. Doubles use ==, so a NaN in any compared field makes the result false.
	/// Label uses string value equality, and a null other throws a NullReferenceException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal bool MatchesExceptId(ConfigRecord other)
	{
		return this.Id != other.Id && this.Value40 == other.Value40 && this.Value3 == other.Value3 && this.Value2 == other.Value2 && this.Value4 == other.Value4 && this.Value1 == other.Value1 && this.Kind == other.Kind && this.Label == other.Label && this.IntValue10 == other.IntValue10 && this.Value6 == other.Value6 && this.IntValue9 == other.IntValue9 && this.Value37 == other.Value37 && this.Value38 == other.Value38 && this.Value39 == other.Value39 && this.Value35 == other.Value35 && this.Value41 == other.Value41 && this.Value36 == other.Value36 && this.IntValue1 == other.IntValue1 && this.IntValue5 == other.IntValue5 && this.IntValue6 == other.IntValue6 && this.IntValue3 == other.IntValue3 && this.IntValue2 == other.IntValue2 && this.IntValue4 == other.IntValue4 && this.IntValue11 == other.IntValue11 && this.Value18 == other.Value18 && this.Value17 == other.Value17 && this.Value21 == other.Value21 && this.Value22 == other.Value22 && this.Value8 == other.Value8 && this.Value11 == other.Value11 && this.Value14 == other.Value14 && this.Value9 == other.Value9 && this.Value12 == other.Value12 && this.Value15 == other.Value15 && this.Value10 == other.Value10 && this.Value13 == other.Value13 && this.Value16 == other.Value16 && this.Value7 == other.Value7 && this.IntValue7 == other.IntValue7 && this.Value5 == other.Value5 && this.IntValue8 == other.IntValue8 && this.Value23 == other.Value23 && this.Value19 == other.Value19 && this.Value24 == other.Value24 && this.Value20 == other.Value20;
	}

	/// <summary>
	/// Set from column 0 by Load, where it picks the column layout. It is the only field
	/// IsSpecialKind reads.
	/// </summary>
	internal int Kind;

	internal int IntValue1;

	/// <summary>
	/// The one field that MatchesExceptId requires to differ between two records.
	/// </summary>
	internal int Id;

	internal int IntValue2;

	internal int IntValue3;

	internal double Value1;

	internal double Value2;

	internal double Value3;

	internal double Value4;

	internal int IntValue4;

	internal int IntValue5;

	internal int IntValue6;

	internal int IntValue7;

	internal int IntValue8;

	internal int IntValue9;

	internal int IntValue10;

	internal int IntValue11;

	internal double Value5;

	internal double Value6;

	internal double Value7;

	internal double Value8;

	internal double Value9;

	internal double Value10;

	internal double Value11;

	internal double Value12;

	internal double Value13;

	internal double Value14;

	internal double Value15;

	internal double Value16;

	internal double Value17;

	internal double Value18;

	internal double Value19;

	internal double Value20;

	internal double Value21;

	internal double Value22;

	internal double Value23;

	internal double Value24;

	/// <summary>
	/// Value25 through Value34 are filled by the wide layout (2501 also sets Value25), copied by
	/// Clone and skipped by MatchesExceptId.
	/// </summary>
	internal double Value25;

	internal double Value26;

	internal double Value27;

	internal double Value28;

	internal double Value29;

	internal double Value30;

	internal double Value31;

	internal double Value32;

	internal double Value33;

	internal double Value34;

	internal string Label;

	internal double Value35;

	internal double Value36;

	internal double Value37;

	internal double Value38;

	internal double Value39;

	internal double Value40;

	internal double Value41;
}
