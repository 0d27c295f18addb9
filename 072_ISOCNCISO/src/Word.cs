/*
 * Turns one address-plus-value section of an ISO program line into a typed word. The constructor
 * records the owning line index, then setdata picks a WordAddress from the address text and
 * setvalue parses the value text into the field that fits that address. G, M, V and VGPL values go
 * through CodeValue, an integer wrapper limited to 0–999; T goes to a tool selector, N to a line
 * number, P to both a CodeValue attempt and a double, and the other addresses to a double. The
 * typed getters throw ValueInconsistentWithWordAddressException when asked for a field the address
 * does not use. The throw helpers build messages that show the line number counted from one.
 */
using System;
using RalneVo.Base;

using ISOCNC.ISO.Errors;
using System.Runtime.CompilerServices;



namespace ISOCNC.ISO
{
  public sealed class Word
  {
    //  CLASS SCOPE DEFINITIONS
    public enum WordAddress { A, B, C, F, G, I, J, K, M, P, Q, R, S, T, U, V,
                              W, X, Y, Z, N, EqualSign, SmallerSign, LargerSign, IF, GOTO, VGPL,
                              SmallerEqualSign, LargerEqualSign, DifferentSign,
                              H, L, q, r};

    [MethodImpl( MethodImplOptions.NoInlining ) ]
    public static WordAddress GetWA ( char c ) {
      // Only the uppercase letters listed here, plus '=', map to an address; any other character,
      // lowercase included, reaches default and throws, which setdata catches.
      switch (c) {
          case 'A':
            return WordAddress.A;            
          case 'B':
            return WordAddress.B;            
          case 'C':
            return WordAddress.C; 
          case '=':                    
            return WordAddress.EqualSign;                            
          case 'F':
            return WordAddress.F;                            
          case 'G':
            return WordAddress.G;                      
          case 'I':
            return WordAddress.I;            
          case 'J':
            return WordAddress.J;            
          case 'K':
            return WordAddress.K;           
          case 'M':
            return WordAddress.M;           
          case 'N':
            return WordAddress.N;            
          case 'P':
            return WordAddress.P;            
          case 'Q':
            return WordAddress.Q;           
          case 'R':
            return WordAddress.R;           
          case 'S':
            return WordAddress.S;            
          case 'T':
            return WordAddress.T;            
          case 'V':
            return WordAddress.V;            
          case 'X':
            return WordAddress.X;           
          case 'Y':
            return WordAddress.Y;           
          case 'Z':
            return WordAddress.Z;           
          default:
            throw new CharacterNotRecognizedAsWordAddressException(c);
          }
        }
    /// <summary>
    /// Carries the rejected character so callers can read it; ToString builds an Italian message
    /// that embeds it.
    /// </summary>
    public sealed class CharacterNotRecognizedAsWordAddressException : Exception {
        #region INSTANCE SCOPE FIELDS
        private char unrecognizedChar;
        #endregion

        #region INSTANCE SCOPE PROPERTIES
        public char UnrecognizedChar
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return unrecognizedChar; }
        }
        #endregion
    
        [MethodImpl(MethodImplOptions.NoInlining)] public CharacterNotRecognizedAsWordAddressException ( char ch) { unrecognizedChar = ch ; }
        [MethodImpl(MethodImplOptions.NoInlining)] public override string ToString() { return "il cod_char '" + unrecognizedChar.ToString() + "' non è riconosciuto come indirizzo di word ISO"; }
      }
    public class CodeValue
    {
        //CLASS SCOPE FIELDS     
        private static Range<ushort> range = new Range<ushort>((ushort)0, (ushort)999);
            
        public static ushort MaxValue
        { [MethodImpl(MethodImplOptions.NoInlining)] get { return range.Max; } }
        public static ushort MinValue
        { [MethodImpl(MethodImplOptions.NoInlining)] get { return range.Min; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator CodeValue(ushort x) { return new CodeValue(x); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static explicit operator CodeValue(int x) {
            if ((x < MinValue) || (x > 65535)) { throw new OverflowException(); }
            return new CodeValue((ushort)x);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator ushort(CodeValue x) { return x.code; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator int (CodeValue x) { return x.code; }
        //INSTANCE SCOPE PROPERTIES AND METHODS

        private ushort code;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private CodeValue ( ushort i ) { if (i > MaxValue) { throw new OverflowException(); } code = i; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CodeValue Parse ( string s)
        {
            if (s == null) { throw new ArgumentNullException(); }
            // ushort.Parse throws FormatException on empty or non-numeric text and
            // OverflowException above 65535; the range test then narrows to 0–999, so "1200"
            // parses here but fails on the next line.
            ushort i = ushort.Parse(s);
            if (!range.IsIn(i)) { throw new OverflowException("il CodeValue non è incluso nel range " + range.ToString()); }
            return new CodeValue(i);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == ( CodeValue x , CodeValue y )
        {
          // The reference test covers both-null and same-instance; the next line returns false
          // when exactly one side is null, so code is read only when both exist.
          if ((object)x == (object)y) { return true; }
          if (((object)x == null && (object)y != null) || ((object)x != null && (object)y == null)) { return false; }
          return ( x.code == y.code );
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator != ( CodeValue x , CodeValue y ) { return !(x == y); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object o) { if (!(o is CodeValue)) { return false; } return (this == (CodeValue)o); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() { return code.GetHashCode(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() { return code.ToString(); }
    }



    //  INSTANCE SCOPE FIELDS
    private WordAddress wa;
    /// <summary>
    /// Position supplied by the caller at construction and exposed only through Index.
    /// </summary>
    private ushort index;
    /// <summary>
    /// Zero-based line index taken from lws; the error messages show it plus one.
    /// </summary>
    private int owningISOIndex;
    /// <summary>
    /// Set for G, M, V and VGPL, and for P only when its text is a 0–999 integer; stays null for
    /// every other address.
    /// </summary>
    private CodeValue codeValue;
    private OutfitSelectorValue toolSelectorValue;
    /// <summary>
    /// Stored as uint, although LineNumberValue returns it widened to ulong.
    /// </summary>
    private uint lineNumberValue;
    private double genericValue;


    // Address
    public WordAddress Address
    {
      [MethodImpl ( MethodImplOptions.NoInlining )] get { return wa; }
    }
    public ushort Index
    {
      [MethodImpl ( MethodImplOptions.NoInlining )] get { return index; }
    }

    [MethodImpl ( MethodImplOptions.NoInlining )] private void setdata ( CodeOnlyString.LikelyWordSection lws )
    {
      // A one-character section is answered with ISO004 before any address matching is tried.
      if (lws.Length == 1) { lws.throwIsoException ( ISOExceptionCode.ISO004 ); }
      if (lws.AddressSubString == "=") { wa = WordAddress.EqualSign; return; }
      if (lws.AddressSubString == "<") { wa = WordAddress.SmallerSign; return; }
      if (lws.AddressSubString == ">") { wa = WordAddress.LargerSign; return; }
      // Single '<' and '>' are compared as whole strings, so "<=", ">=" and "<>" still reach their
      // own tests.
      if (lws.AddressSubString == "<=") { wa = WordAddress.SmallerEqualSign; return; }
      if (lws.AddressSubString == ">=") { wa = WordAddress.LargerEqualSign; return; }
      if (lws.AddressSubString == "<>") { wa = WordAddress.DifferentSign; return; }
      // The keyword tests must come before the first-character fallback below, which looks only at
      // the leading letter.
      if (lws.Is_IF_Word())  {   wa = WordAddress.IF;     return;  }
      if (lws.Is_GOTO_Word()) {   wa = WordAddress.GOTO;    return;  }
      if (lws.Is_VGPL_Word()) { wa = WordAddress.VGPL; return; }
      // Only the first character decides the address here; when GetWA rejects it, a digit leads to
      // ISO005 and any other character to ISO003.
      try { wa = GetWA(lws.AddressSubString[0]); return; }
      catch (CharacterNotRecognizedAsWordAddressException)  { if (char.IsDigit(lws.AddressSubString[0] )) { lws.throwIsoException ( ISOExceptionCode.ISO005 ); }  lws.throwIsoException ( ISOExceptionCode.ISO003 ); }
    }
 
    [MethodImpl ( MethodImplOptions.NoInlining )] private void setvalue ( CodeOnlyString.LikelyWordSection lws )
    {
      // This branches on wa, so setdata must already have run.
      if ((wa == WordAddress.G) || (wa == WordAddress.M ) ||  (wa == WordAddress.V) || (wa == WordAddress.VGPL)) 
      { try { codeValue = CodeValue.Parse ( lws.ValueSubString ); }
        catch 
        {
          if  (wa == WordAddress.G) { lws.throwIsoException ( ISOExceptionCode.ISO007 ); }
          else { if (wa == WordAddress.M) { lws.throwIsoException ( ISOExceptionCode.ISO008 ); }
                 else { if (wa == WordAddress.VGPL) { codeValue = CodeValue.Parse("0"); }
                        else { lws.throwIsoException(ISOExceptionCode.ISO057);
                        }
                 }
               }
              }
        // V must also lie in 1–30: V0 or V31 give ISO059, while V12 passes.
        if (wa == WordAddress.V) { if ((int)codeValue == 0 || (int)codeValue > 30) { lws.throwIsoException(ISOExceptionCode.ISO059); } }
    }
      else
      if (wa == WordAddress.T) { try { toolSelectorValue = OutfitSelectorValue.Parse ( lws.ValueSubString ); } catch { lws.throwIsoException ( ISOExceptionCode.ISO009 ); } }
      else
      if (wa == WordAddress.N) { try { lineNumberValue = uint.Parse ( lws.ValueSubString ); } catch { lws.throwIsoException ( ISOExceptionCode.ISO056 ); } }
      else 
      if (wa == WordAddress.P) { try { codeValue = CodeValue.Parse ( lws.ValueSubString ); } catch {}
       try { genericValue = double.Parse (lws.ValueSubString, DoubleAccuracy.NFI); } catch { lws.throwIsoException ( ISOExceptionCode.ISO006 ); }
      }
      else
      if (wa == WordAddress.IF || wa == WordAddress.GOTO) { if (lws.ValueSubString != "") { lws.throwIsoException(ISOExceptionCode.ISO110); return; } }
      else
      {
        try
        {
          // X, F, the comparison addresses and every other remaining address take a double, parsed
          // with the format object DoubleAccuracy.NFI supplies.
          genericValue = double.Parse ( lws.ValueSubString , DoubleAccuracy.NFI );
        }
        catch
        {
          lws.throwIsoException ( ISOExceptionCode.ISO006 );
        }
      }
    }

    [MethodImpl ( MethodImplOptions.NoInlining )] public Word ( CodeOnlyString.LikelyWordSection lws , ushort index )
    {
      owningISOIndex = lws.OwnerISOLineIndex;
      // setdata has to run first, because setvalue chooses how to parse from wa.
      setdata ( lws );
      setvalue ( lws );
      this.index = index;
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public bool Is ( WordAddress wa ) { return (this.wa == wa); }


    [MethodImpl ( MethodImplOptions.NoInlining )] internal void Throw_ISOException_IfCondition ( ISOExceptionCode ec )
    {
      // The message is the ISOLINE text, the one-based line number, then the text for ec; an
      // owningISOIndex of 4 is shown as 5, while the exception keeps 4.
      string eMess = ISOExceptionMessagesManager.GetMainMessageOf ( ISOExceptionCode.ISOLINE ) + (owningISOIndex + 1).ToString() + ", " + ISOExceptionMessagesManager.GetMainMessageOf ( ec );
      throw new ISOException ( ec, owningISOIndex, eMess );
    }

    // The names the instructions call the two methods above and below by.
    internal void ThrowISOException ( ISOExceptionCode ec ) { this.Throw_ISOException_IfCondition ( ec ); }
    internal void ThrowISOException ( ISOExceptionCode ec, string w ) { this.throwisoerrors ( ec, w ); }

    [MethodImpl ( MethodImplOptions.NoInlining )] internal void throwisoerrors ( ISOExceptionCode ec, string w  )
    {
      // Builds the same message as above, then appends w after an arrow and an opening quote.
      string eMess = ISOExceptionMessagesManager.GetMainMessageOf ( ISOExceptionCode.ISOLINE ) + (owningISOIndex + 1).ToString() + ", " + ISOExceptionMessagesManager.GetMainMessageOf ( ec ) + " -> '" + w;
      throw new ISOException ( ec, owningISOIndex, eMess );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )] public override string ToString()
    {
      // G and M print codeValue and T prints the selector; all other addresses, V, VGPL, N and P
      // included, print genericValue, which stays 0 for addresses that never set it.
      string xString = "wa = '" + wa; string value = " value = ";
      switch (wa)
      {
        case WordAddress.G: case WordAddress.M: value = value + this.codeValue; break;
        case WordAddress.T: value = value + this.toolSelectorValue; break;
        default: value = value + DoubleAccuracy.ToString(genericValue); break;
      }
      return "Word<" + xString + " -> " + value;
    }

    public CodeValue CodeVal
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get
      {
        // P is accepted here, although its codeValue is null when the value text was not a 0–999
        // integer.
        if ((wa != WordAddress.G ) && (wa != WordAddress.M ) && (wa != WordAddress.V) && (wa != WordAddress.VGPL ) && (wa != WordAddress.P )) { throw new ValueInconsistentWithWordAddressException(); }
        return codeValue;
      }
    }
    public OutfitSelectorValue ToolSelectorVal
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get
      {
        if (wa != WordAddress.T ) { throw new ValueInconsistentWithWordAddressException(); }
        return toolSelectorValue;
      }
    }
    public ulong LineNumberValue
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get
      {
        if (wa != WordAddress.N ) { throw new ValueInconsistentWithWordAddressException(); }
        return lineNumberValue;
      }
    }
    public double GenericVal
    {
      [MethodImpl ( MethodImplOptions.NoInlining )]
      get
      {
        // G, M, T, N and V are refused; VGPL, P, IF, GOTO and the comparison addresses return
        // genericValue, which setvalue never sets for VGPL, IF or GOTO, so it reads 0 for them.
        if ((wa == WordAddress.G ) || (wa == WordAddress.M) || (wa == WordAddress.T ) 
            || (wa == WordAddress.N) || (wa == WordAddress.V )) { throw new ValueInconsistentWithWordAddressException(); }
        return genericValue;
      }
    }
    /// <summary>
    /// Thrown by the typed getters when the word's address does not use the requested value.
    /// </summary>
    public sealed class ValueInconsistentWithWordAddressException : Exception { }
  }
}
