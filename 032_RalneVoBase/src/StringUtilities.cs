/*
 * Whitespace and extraction helpers that edit a StringBuilder in place, treating only space and
 * tab as whitespace. The Remove methods return whether anything was removed. The Extract methods
 * take characters from the front or from a range of the builder and return them in a new builder,
 * so the caller's builder shrinks. The GetString wrappers copy a string into a fresh builder
 * first, leaving the input string unchanged.
 */
using System;
using System.Text;

namespace RalneVo.Base
	{
	public static class StringUtilities // static class
		{
		public static char[] SpaceChars = new char[] { ' ', '\t' };

		/// <summary>
		/// Both a null set and an empty set are rejected, the latter with
		/// VoidCharSetArgumentException, so a caller cannot silently match nothing.
		/// </summary>
		public static bool IsAmong(char ch, char[] charsSet)
			{
			if (charsSet == null)
				{
				throw new ArgumentNullException("charsSet");
				}

			if (charsSet.Length == 0)
				{
				throw new VoidCharSetArgumentException("charsSet");
				}

			foreach (char o in charsSet)
				{
				if (ch == o) { return true; }
				}

			return false;
			}

		public static bool IsSpace(char ch)
			{
			return IsAmong(ch, SpaceChars);
			}

		public static bool RemoveSpaces(StringBuilder sb)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			bool ret = false;
			// i is an int, so it covers the full length of the builder.
			int i = 0;
			// The index only advances past kept characters, because Remove shifts the rest left;
			// "a b\t" becomes "ab" and returns true.
			while (i < sb.Length)
				{
				if (IsSpace(sb[i]))
					{
					ret = true;
					sb.Remove(i, 1); // removes i-th char from sb
					}
				else
					{
					i++;
					}
				}

			return ret;
			}

		public static bool RemoveHeadSpaces(StringBuilder sb)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			bool ret = false;
			while (sb.Length > 0 && IsSpace(sb[0])) // first char must be tested on its length
				{
				ret = true;
				sb.Remove(0, 1); // removes from position 0, for 1 length
				}

			return ret;
			}

		public static bool RemoveTailSpaces(StringBuilder sb)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			bool ret = false;
			while (sb.Length > 0 && IsSpace(sb[sb.Length - 1])) // last char, on its length
				{
				ret = true;
				sb.Remove(sb.Length - 1, 1); // removes from position sb.Length - 1 (ending),
				// for 1 length
				}

			return ret;
			}

		public static bool RemoveHeadAndTailSpaces(StringBuilder sb)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			RemoveHeadSpaces(sb);
			return(RemoveTailSpaces(sb));
			}

		// extracts first char of "sb", removing it from "sb" too...
		public static char? ExtractHeadCharacter(StringBuilder sb)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			// An empty builder yields null rather than throwing, and the builder is left
			// unchanged.
			if (sb.Length == 0) { return null; } // (potentialmente vuote)...
			char? ret = sb[0]; // si memorizza...
			sb.Remove(0, 1); // e si rimuove dalla sb il carattere appena memorizzato
			return ret;
			}

		public static StringBuilder ExtractCharactersUpToFirstSpaceExcluded(StringBuilder sb)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			return ExtractCharactersUpTo(sb, SpaceChars, false);
			}

		/// <summary>
		/// Moves characters from the front of sb into the result until one from endChars is met.
		/// With "key=value" and '=', included false returns "key" and leaves "=value", while
		/// included true returns "key=" and leaves "value". If no end character is present, all of
		/// sb is moved and it ends empty.
		/// </summary>
		public static StringBuilder ExtractCharactersUpTo(StringBuilder sb, char[] endChars,
			bool included)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			if (endChars == null)
				{
				throw new ArgumentNullException("endChars");
				}

			if (endChars.Length == 0)
				{
				throw new VoidCharSetArgumentException("endChars");
				}

			StringBuilder ret = new StringBuilder();
			while (sb.Length > 0 && !IsAmong(sb[0], endChars))
				{
				ret.Append(sb[0]);
				sb.Remove(0, 1);
				}			

			// The length test covers the case where the loop emptied sb without finding an end
			// character.
			if (sb.Length > 0 && included) // "controllo di sb.Length per evitare eccezioni"
				{ // aggiunta del separatore alla stringa "estratta"
				ret.Append(sb[0]);
				sb.Remove(0, 1);
				}
			return ret;
			}

		public static StringBuilder ExtractCharactersUpTo(StringBuilder sb, char endChar,
			bool included)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			return ExtractCharactersUpTo(sb, new char[] { endChar }, included);
			}

		/// <summary>
		/// Removes the inclusive range from sb and returns it; both indices must lie inside sb, and
		/// start must not exceed end.
		/// </summary>
		public static StringBuilder Extract(StringBuilder sb, ushort startIncluding,
			ushort endIncluding)
			{
			if (sb == null)
				{
				throw new ArgumentNullException("sb");
				}

			if (startIncluding >= sb.Length)
				{
				throw new ArgumentException("Incompatibile con la lunghezza della stringa.",
					"startIncluding");
				}

			if (endIncluding >= sb.Length)
				{
				throw new ArgumentException("Incompatibile con la lunghezza della stringa.",
					"endIncluding");
				}

			if (startIncluding > endIncluding)
				{
				throw new ArgumentException("Maggiore di endIncluding.",
					"startIncluding");
				}

			StringBuilder ret = new StringBuilder();
			for (ushort i = startIncluding; i <= endIncluding; i++)
				{
				// This always reads at startIncluding because each removal shifts the next
				// character into that position; "abcdef" with 1 and 3 returns "bcd" and leaves
				// "aef".
				ret.Append(sb[startIncluding]); sb.Remove(startIncluding, 1);
				}

			return ret;
			}

		public static string GetStringWithSpacesRemoved(string originalString)
			{
			StringBuilder sb = new StringBuilder(originalString);
			RemoveSpaces(sb);
			return sb.ToString();
			}

		public static string GetStringWithHeadSpacesRemoved(string originalString)
			{
			StringBuilder sb = new StringBuilder(originalString);
			RemoveHeadSpaces(sb);
			return sb.ToString();
			}

		public static string GetStringWithTailSpacesRemoved(string originalString)
			{
			StringBuilder sb = new StringBuilder(originalString);
			RemoveTailSpaces(sb);
			return sb.ToString();
			}

		public static string GetStringWithHeadAndTailSpacesRemoved(string originalString)
			{
			StringBuilder sb = new StringBuilder(originalString);
			RemoveHeadAndTailSpaces(sb);
			return sb.ToString();
			}




		//************************

		public class VoidCharSetArgumentException : ArgumentException
			{
			/// <summary>
			/// An ArgumentException naming the parameter whose character set was empty.
			/// </summary>
			public VoidCharSetArgumentException(String paramName) :
				base("Array di caratteri vuoto (deve essere precisato almeno un carattere).",
					paramName) { }
			}
		}
	}
