/*
 * Holds the data model for a piece's work rows and for the machine's tools as read through
 * CadTecno. RowMxPezzoIn stores a row as a few integer fields plus 32 doubles, which named
 * properties and the Colonna accessors read and write by slot. TecnoMacchina.Initialize resets the
 * head zero, the axis limits and the tool list. When a CadTecno object has been assigned, it then
 * fills them from it and can load the tools of machine 1, group 1 through GetTool into a
 * ListaTecnoMandrini. That list provides filters for drilling tools, a face test and the widest
 * X/Y offset spread between tools of one face.
 */
using System;
using RalneVo.CadGeos.v2;
using System.Collections.Generic;
using RalneVo.CadLibrary.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.CnCadOpti
{
   /// <summary>
   /// One row of a piece's work list: fixed integer fields plus a 32-slot array of doubles that the
   /// properties below expose under names, truncating to int for the int-typed properties.
   /// </summary>
   internal class RowMxPezzoIn
   {
      internal int Codop;
      internal int Faccia;
      internal bool isFaccia0;
      internal int ProgOrig;
      internal int LavType;
      internal int LavSubType;
      internal int CampoO;
      internal int CampoL;
      internal int CampoK;
      internal int CampoM;
      internal int CampoB;
      /// <summary>
      /// Allocated with 32 slots in the constructor; both Initialize overloads walk its full
      /// length, so the copying overload needs rowIn.column to be at least as long as this one.
      /// </summary>
      internal double[] column;
      /// <summary>
      /// Set to empty in the constructor; neither Initialize overload resets or copies it.
      /// </summary>
      internal string stIsString;
      /// <summary>
      /// Zeroes every field and slot so the same instance can be reused; the column array itself is
      /// kept, not reallocated.
      /// </summary>
      internal void Initialize()
      {
         Codop = 0;
         Faccia = 0;
         isFaccia0 = false;
         ProgOrig = 0;
         LavType = 0;
         LavSubType = 0;
         CampoO = 0;
         CampoL = 0;
         CampoK = 0;
         CampoM = 0;
         CampoB = 0;
         for (int i = 0; i < column.GetLength(0); i++)
         {
            column[i] = 0;
         }
      }
      /// <summary>
      /// Copies values one by one into this row's own array, so the two rows do not share column
      /// storage afterwards.
      /// </summary>
      internal void Initialize(RowMxPezzoIn rowIn)
      {
         Codop = rowIn.Codop;
         Faccia = rowIn.Faccia;
         isFaccia0 = rowIn.isFaccia0;
         ProgOrig = rowIn.ProgOrig;
         LavType = rowIn.LavType;
         LavSubType = rowIn.LavSubType;
         CampoO = rowIn.CampoO;
         CampoL = rowIn.CampoL;
         CampoK = rowIn.CampoK;
         CampoM = rowIn.CampoM;
         CampoB = rowIn.CampoB;
         for (int i = 0; i < column.GetLength(0); i++)
         {
            column[i] = rowIn.column[i];
         }
      }
      /// <summary>
      /// Macchina, Gruppo and GrupSub use slots COL_0, COL_1 and COL_2, the same slots as
      /// PianoArco, Rotazione and IsCircle further down, so writing one name of a pair changes the
      /// value read through the other.
      /// </summary>
      internal int Macchina { get { return (int)column[(int)C_PIECE.COL_0]; } set { column[(int)C_PIECE.COL_0] = value; } }
      internal int Gruppo { get { return (int)column[(int)C_PIECE.COL_1]; } set { column[(int)C_PIECE.COL_1] = value; } }
      /// <summary>
      /// A negative stored value reads as 0 here, e.g. -1 gives 0; the setter stores the value
      /// unchanged.
      /// </summary>
      internal int GrupSub { get { return (int)(column[(int)C_PIECE.COL_2] < 0 ? 0 : column[(int)C_PIECE.COL_2]); } set { column[(int)C_PIECE.COL_2] = value; } }
      internal int Tool { get { return (int)column[(int)C_PIECE.COL_3]; } set { column[(int)C_PIECE.COL_3] = value; } }
      internal int ToolType { get { return (int)column[(int)C_PIECE.COL_4]; } set { column[(int)C_PIECE.COL_4] = value; } }
      /// <summary>
      /// Same clamping as GrupSub: a stored -3 reads as 0.
      /// </summary>
      internal int ToolPriority { get { return (int)(column[(int)C_PIECE.COL_22] < 0 ? 0 : column[(int)C_PIECE.COL_22]); } set { column[(int)C_PIECE.COL_22] = value; } }
      internal double ToolDiam { get { return column[(int)C_PIECE.COL_5]; } set { column[(int)C_PIECE.COL_5] = value; } }
      internal int CRF_Val { get { return (int)column[(int)C_PIECE.COL_6]; } set { column[(int)C_PIECE.COL_6] = value; } }
      internal double CRF_Radius { get { return column[(int)C_PIECE.COL_7]; } set { column[(int)C_PIECE.COL_7] = value; } }
      /// <summary>
      /// The three coordinates live in COL_15..COL_17; the getter builds a new point on each call,
      /// so changing the returned point leaves the row unchanged.
      /// </summary>
      internal CAD_PNT3D EndPoint { get { return new CAD_PNT3D(column[(int)C_PIECE.COL_15], column[(int)C_PIECE.COL_16], column[(int)C_PIECE.COL_17]); } set { column[(int)C_PIECE.COL_15] = value.x; column[(int)C_PIECE.COL_16] = value.y; column[(int)C_PIECE.COL_17] = value.z; } }
      internal CAD_PNT3D Qp { get { return EndPoint; } } // the work's point (a hole's position and depth)
      internal double AxisC { get { return column[(int)C_PIECE.COL_18]; } set { column[(int)C_PIECE.COL_18] = value; } }
      internal double AxisB { get { return column[(int)C_PIECE.COL_19]; } set { column[(int)C_PIECE.COL_19] = value; } }
      internal double VelRE { get { return column[(int)C_PIECE.COL_23]; } set { column[(int)C_PIECE.COL_23] = value; } }
      internal double VelRU { get { return column[(int)C_PIECE.COL_24]; } set { column[(int)C_PIECE.COL_24] = value; } }
      internal double QRE { get { return column[(int)C_PIECE.COL_25]; } set { column[(int)C_PIECE.COL_25] = value; } }
      internal double QRU { get { return column[(int)C_PIECE.COL_26]; } set { column[(int)C_PIECE.COL_26] = value; } }
      internal double VelLav { get { return column[(int)C_PIECE.COL_27]; } set { column[(int)C_PIECE.COL_27] = value; } }
      internal int VelRot { get { return (int)column[(int)C_PIECE.COL_28]; } set { column[(int)C_PIECE.COL_28] = value; } }
      internal int PianoArco { get { return (int)column[(int)C_PIECE.COL_0]; } set { column[(int)C_PIECE.COL_0] = value; } }
      internal int Rotazione { get { return (int)column[(int)C_PIECE.COL_1]; } set { column[(int)C_PIECE.COL_1] = value; } }
      internal int IsCircle { get { return (int)column[(int)C_PIECE.COL_2]; } set { column[(int)C_PIECE.COL_2] = value; } }
      internal double RaggioArco { get { return column[(int)C_PIECE.COL_8]; } set { column[(int)C_PIECE.COL_8] = value; } }
      internal CAD_PNT3D ArcCenter { get { return new CAD_PNT3D(column[(int)C_PIECE.COL_9], column[(int)C_PIECE.COL_10], column[(int)C_PIECE.COL_11]); } set { column[(int)C_PIECE.COL_9] = value.x; column[(int)C_PIECE.COL_10] = value.y; column[(int)C_PIECE.COL_11] = value.z; } }
      internal CAD_PNT3D StartPoint { get { return new CAD_PNT3D(column[(int)C_PIECE.COL_12], column[(int)C_PIECE.COL_13], column[(int)C_PIECE.COL_14]); } set { column[(int)C_PIECE.COL_12] = value.x; column[(int)C_PIECE.COL_13] = value.y; column[(int)C_PIECE.COL_14] = value.z; } }
      /// <summary>
      /// Reads a slot addressed by a C_PZ code: the code is shifted by PZ_POSITION, so PZ_POSITION
      /// maps to slot 0; codes outside PZ_POSITION..PZ_POINT3 give 0.
      /// </summary>
      internal double Colonna(int nC)
      {
         if (nC < (int)C_PZ.PZ_POSITION || nC > (int)C_PZ.PZ_POINT3) return 0;
         return column[nC - (int)C_PZ.PZ_POSITION];
      }
      /// <summary>
      /// Writes the value and returns what was stored; for an out-of-range code nothing is written
      /// and 0 is returned, so a 0 result alone does not distinguish a rejected write from a
      /// written zero.
      /// </summary>
      internal double Colonna(int nC, double nValue)
      {
         if (nC < (int)C_PZ.PZ_POSITION || nC > (int)C_PZ.PZ_POINT3) return 0;
         column[nC - (int)C_PZ.PZ_POSITION] = nValue;
         return column[nC - (int)C_PZ.PZ_POSITION];
      }
      /// <summary>
      /// Integer form of Colonna(int), truncating toward zero, e.g. 2.9 gives 2.
      /// </summary>
      internal int ColonnaInt(int nC)
      {
         if (nC < (int)C_PZ.PZ_POSITION || nC > (int)C_PZ.PZ_POINT3) return 0;
         return (int)column[nC - (int)C_PZ.PZ_POSITION];
      }
      public RowMxPezzoIn()
      {
         column = new double[32];
         stIsString = string.Empty;
      }
   }

   /// <summary>
   /// Data for one tool as filled by TecnoMacchina.GetTool: face code, diameter, type, lengths,
   /// X/Y/Z offsets and feeds.
   /// </summary>
   internal class TecnoMandrino
   {
      internal int Tool;
      internal int Faccia;
      internal double ToolDiam;
      internal int ToolType;

      internal double _nasoF;
      internal double Ltot;
      internal double Ltool;
      internal double Laux;
      internal double qAria;
      internal double qCorx;
      internal double qCory;
      internal double qCorz;
      internal int toolSpec;
      internal int feedRPM;
      internal double feed_in;
      internal double feed;

      /// <summary>
      /// Orders tools by X offset, ascending when built with true and descending with false; ties
      /// on X fall back to ascending Y offset in both modes.
      /// </summary>
      internal class OrdinaMandr : IComparer<TecnoMandrino>
      {
         private bool _flgXCresc;
         internal OrdinaMandr(bool FlgXCresc) { _flgXCresc = FlgXCresc; }
         int IComparer<TecnoMandrino>.Compare(TecnoMandrino a, TecnoMandrino b)
         {
            int iRes = 0;
            // Only equal Tool numbers compare as equal; two different tools with identical X and Y
            // offsets get -1 in either order.
            if (a.Tool == b.Tool) return 0;
            if (_flgXCresc)
            {
               // E.g. ascending: qCorx 10 against 40 gives -1, so the tool at 10 comes first; with
               // false the same pair gives 1.
               if (a.qCorx > b.qCorx) iRes = 1;
               else if (a.qCorx < b.qCorx) iRes = -1;
               else if (a.qCory > b.qCory) iRes = 1;
               else iRes = -1;
            }
            else
            {
               if (a.qCorx > b.qCorx) iRes = -1;
               else if (a.qCorx < b.qCorx) iRes = 1;
               else if (a.qCory > b.qCory) iRes = 1;
               else iRes = -1;
            }
            return iRes;
         }
      }
      internal TecnoMandrino()
      {
      }
      internal bool IsPunta
      {
         get
         {
            // Types 1..49 and 60..99 count as drilling tools; 0, negatives, 50..59 and 100 or more
            // do not.
            if ((ToolType >= 1 && ToolType < 50) || (ToolType >= 60 && ToolType < 100)) return true;
            return false;
         }
      }
      internal double QAria { get { return qAria; } }
      /// <summary>
      /// Faccia is read as a string of face digits: with Faccia 135, side 3 matches because "135"
      /// contains "3", while side 2 does not.
      /// </summary>
      internal bool VerificaFaccia(int numSide, int numSimilSide = 0)
      {
         if (Faccia <= 0 || numSide <= 0) return false;
         // The digit test applies only to sides 1..6; numSimilSide gets the same test as an
         // alternative side.
         if (numSide <= 6 && Faccia.ToString().IndexOf(numSide.ToString()) >= 0) return true;
         if (numSimilSide > 0 && numSimilSide <= 6 && Faccia.ToString().IndexOf(numSimilSide.ToString()) >= 0) return true;
         // Sides above 6 match only a tool whose code is exactly PZ_RFACE123456.
         if (numSide > 6 && Faccia == (int)C_PZ.PZ_RFACE123456) return true;
         return false;
      }
      /// <summary>
      /// numSide is not used; bU false returns the total length Ltot, true returns the tool length
      /// Ltool.
      /// </summary>
      internal double Lunghezza(int numSide, bool bU)
      {
         if (bU == false) return Ltot;
         return Ltool;
      }
      internal double Lunghezza(int numSide) { return Lunghezza(numSide, false); }
      internal double FulcroPunta { get { return _nasoF; } }
      /// <summary>
      /// The side argument is ignored by all three corrector getters; each returns the single
      /// stored offset.
      /// </summary>
      internal double CorrettoreX(int numSide) { return qCorx; }
      internal double CorrettoreY(int numSide) { return qCory; }
      internal double CorrettoreZ(int numSide) { return qCorz; }
   }

   /// <summary>
   /// Tool list with filters used by the optimizer; the filtered lists it returns hold the same
   /// TecnoMandrino objects, not copies.
   /// </summary>
   internal class ListaTecnoMandrini : List<TecnoMandrino>
   {
      internal ListaTecnoMandrini()
      {
      }
      internal ListaTecnoMandrini(int capacity)
      {
         Capacity = capacity;
      }
      /// <summary>
      /// Returns a new list holding only the drilling tools (IsPunta), in source order; an empty
      /// source gives an empty list.
      /// </summary>
      internal ListaTecnoMandrini GetForatori()
      {
			ListaTecnoMandrini lstsol = new ListaTecnoMandrini(Capacity);
         foreach (TecnoMandrino mndr in this)
         {
            if (mndr.IsPunta == true) lstsol.Add(mndr);
         }
         return lstsol;
      }
      /// <summary>
      /// Same as GetForatori() but also requires VerificaFaccia to accept the face, so the digit
      /// matching applies here.
      /// </summary>
      internal ListaTecnoMandrini GetForatori(int NumFacePRINEFEN)
      {
         ListaTecnoMandrini lstForatori = new ListaTecnoMandrini(Capacity);
         foreach (TecnoMandrino mndr in this)
         {
            if (mndr.IsPunta && mndr.VerificaFaccia(NumFacePRINEFEN)) lstForatori.Add(mndr);
         }
         return lstForatori;
      }

      /// <summary>
      /// Finds the largest X and the largest Y offset difference over every pair of tools whose
      /// Faccia equals NumFacePRINEFEN exactly, with no digit matching. E.g. three such tools at
      /// qCorx 0, 32 and 96 give qx 96. With fewer than two matching tools, both stay 0.
      /// </summary>
      internal void GetMaxOffsetXY(int NumFacePRINEFEN, ref double qx, ref double qy)
      {
         qx = 0; qy = 0;
         if (Count == 0) return;
         double ax = 0, ay = 0;
         for (int i = 0; i < Count - 1; i++)
         {
            if (this[i].Faccia != NumFacePRINEFEN) continue;
            for (int j = i + 1; j < Count; j++)
            {
               if (this[j].Faccia != NumFacePRINEFEN) continue;
               ax = Math.Max(ax, Math.Abs(this[i].qCorx - this[j].qCorx));
               // The X and Y maxima are taken separately, so qx and qy may come from different
               // pairs.
               ay = Math.Max(ay, Math.Abs(this[i].qCory - this[j].qCory));
            }
         }
         qx = ax; qy = ay;
      }
   }

   /// <summary>
   /// Machine and tool data for machine 1, group 1, read through a CadTecno object. That object
   /// must be assigned to _CadTecno before Initialize; otherwise only the defaults are set.
   /// </summary>
   internal class TecnoMacchina
   {
      /// <summary>
      /// Item codes passed to the CadTecno read calls: TEC_* select head values and TOOL_* select
      /// tool values.
      /// </summary>
      private const long TEC_XLIM = 100;
      private const long TEC_YLIM = 101;
      private const long TEC_ZLIM = 102;
      private const long TOOL_CHAR4 = 6;
      private const long TOOL_TDIA = 1002;
      private const long TOOL_TTYPE = 1001;
      private const long TOOL_LTOT = 110;
      private const long TOOL_TLEN = 109;
      private const long TOOL_LENG_AUX = 112;
      private const long TOOL_QARIA = 121;
      private const long TOOL_OFFX = 100;
      private const long TOOL_OFFY = 101;
      private const long TOOL_OFFZ = 102;
      private const long TOOL_PUNTA = 124;
      private const long TOOL_COCLICHI = 2002;
      private const long TOOL_FEEDIN = 2008;
      private const long TOOL_FEED = 2005;

      internal RalneVo.CadTecno.v2.CadTecno _CadTecno;
      internal ListaTecnoMandrini _lstTools;
      private short _pieceUnit;
      /// <summary>
      /// Length of one unit in the piece's units: 1 when _pieceUnit is 0, otherwise 1/25.4 (about
      /// 0.0394); used as the tolerance for a degenerate axis range.
      /// </summary>
      private double _oneUnit;
      internal CAD_PNT3D headZero;
      internal CAD_PNT3D areaN;
      internal CAD_PNT3D areaM;
      internal CAD_PNT3D limitsMin;
      internal CAD_PNT3D limitsMax;
      private double _percRallIn;
      private double _percRallOut;

      internal TecnoMacchina()
      {
         _lstTools = new ListaTecnoMandrini(100);
         _oneUnit = 1;
         _percRallIn = 10;
         _percRallOut = 10;
      }

      ~TecnoMacchina()
      {
         _CadTecno = null;
         _lstTools = null;
      }

      internal void Initialize(short nUnit, bool bLoadTool)
      {
         _pieceUnit = nUnit;
         _oneUnit = (_pieceUnit == 0 ? 1 : (1 / 25.4));
         _lstTools.Clear();
         // Defaults are set first, so without a CadTecno the head position is zero and the limits
         // span the whole double range.
         headZero.PntReset();
         limitsMin.PntSet(double.MinValue, double.MinValue, double.MinValue);
         limitsMax.PntSet(double.MaxValue, double.MaxValue, double.MaxValue);
         _percRallIn = 10;
         _percRallOut = 10;
         if (_CadTecno == null) return;

         string t = string.Empty;
         Int32 lenT = 0;

         // Each read passes a coordinate by ref, so the value lands directly in the point; axes 1,
         // 2 and 3 map to x, y and z.
         _CadTecno.LeggiTestaInfo(_pieceUnit, 1, 1, TEC_XLIM, "", ref headZero.x);
         _CadTecno.LeggiTestaInfo(_pieceUnit, 1, 1, TEC_YLIM, "", ref headZero.y);
         _CadTecno.LeggiTestaInfo(_pieceUnit, 1, 1, TEC_ZLIM, "", ref headZero.z);
         _CadTecno.LeggiLimitiAsse(_pieceUnit, 1, 1, ref limitsMin.x, ref limitsMax.x);
         _CadTecno.LeggiLimitiAsse(_pieceUnit, 1, 2, ref limitsMin.y, ref limitsMax.y);
         _CadTecno.LeggiLimitiAsse(_pieceUnit, 1, 3, ref limitsMin.z, ref limitsMax.z);
         // Areas 0 and 1 go to areaN and areaM; the text and length outputs are read into locals
         // and not used further.
         _CadTecno.LeggiArea(_pieceUnit, 1, 0, ref t, ref lenT, ref areaN.x, ref areaN.y, ref areaN.z);
         _CadTecno.LeggiArea(_pieceUnit, 1, 1, ref t, ref lenT, ref areaM.x, ref areaM.y, ref areaM.z);

         // An axis whose min and max differ by less than one unit is treated as unlimited; e.g.
         // both read as 0 gives the full double range, and so do 0 and 0.5 when _oneUnit is 1.
         if (Math.Abs(limitsMin.x - limitsMax.x) < _oneUnit) { limitsMin.x = double.MinValue; limitsMax.x = double.MaxValue; }
         if (Math.Abs(limitsMin.y - limitsMax.y) < _oneUnit) { limitsMin.y = double.MinValue; limitsMax.y = double.MaxValue; }
         if (Math.Abs(limitsMin.z - limitsMax.z) < _oneUnit) { limitsMin.z = double.MinValue; limitsMax.z = double.MaxValue; }

         // Tools are loaded last, after the unit has been set, because GetTool reads values in
         // _pieceUnit.
         if (bLoadTool) LoadTools();
      }

      /// <summary>
      /// Rebuilds _lstTools from tools 1..N of machine 1, group 1, where N is the count CadTecno
      /// reports. Numbers for which GetTool returns null are skipped, so list positions need not
      /// match tool numbers. Returns the number of tools kept.
      /// </summary>
      private int LoadTools()
      {
         _lstTools.Clear();
         if (_CadTecno == null) return 0;
         int nTools = _CadTecno.LeggiNumUtMacGruppo(1, 1);
         if (nTools == 0) return 0;
         for (int i = 1; i <= nTools; i++)
         {
            TecnoMandrino mndr = GetTool(1, 1, i);
            if (mndr != null) _lstTools.Add(mndr);
         }
         return _lstTools.Count;
      }

      internal bool IsTool(int nMac, int nGr, int nTool)
      {
         if (_CadTecno == null || nTool <= 0) return false;
         return _CadTecno.LeggiUtensileIs(nMac, nGr, nTool);
      }

      /// <summary>
      /// Builds a tool from CadTecno values, or returns null when no CadTecno is set, nTool is 0 or
      /// negative, or CadTecno reports no such tool.
      /// </summary>
      internal TecnoMandrino GetTool(int nMac, int nGr, int nTool)
      {
         if (_CadTecno == null || nTool <= 0) return null;
         if (_CadTecno.LeggiUtensileIs(nMac, nGr, nTool) == false) return null;

			TecnoMandrino drill = new TecnoMandrino();
			drill.Tool = nTool;

         // Scratch value for the fields stored as int: each is read as a double and then
         // truncated.
         double qq = 0;

         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_CHAR4, "", ref qq);
         drill.Faccia = (int)qq;
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_TDIA, "", ref drill.ToolDiam);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_TTYPE, "", ref qq);
         drill.ToolType = (int)qq;
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_LTOT, "", ref drill.Ltot);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_TLEN, "", ref drill.Ltool);
			// E.g. Ltot 20 with Ltool 50 becomes 70; Ltot 49.9995 is left as is because of the
			// 0.001 tolerance.
			if (drill.Ltot < (drill.Ltool - 0.001)) drill.Ltot += drill.Ltool;	// Attenzione !!! Lunghezza totale deve essere sempre maggiore uguale a lunghezza effettiva

         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_LENG_AUX, "", ref drill.Laux);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_QARIA, "", ref drill.qAria);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_OFFX, "", ref drill.qCorx);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_OFFY, "", ref drill.qCory);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_OFFZ, "", ref drill.qCorz);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_PUNTA, "", ref qq);
         drill.toolSpec = (int)qq;
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_COCLICHI, "", ref qq);
         drill.feedRPM = (int)qq;
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_FEEDIN, "", ref drill.feed_in);
         _CadTecno.LeggiUtensileInfo(_pieceUnit, nMac, nGr, 0, nTool, 0, TOOL_FEED, "", ref drill.feed);
         return drill;
      }

      /// <summary>
      /// Both percentages are 10 after construction and after Initialize; nothing here changes
      /// them.
      /// </summary>
      internal double PercRallIn { get { return _percRallIn; } }
      internal double PercRallOut { get { return _percRallOut; } }
   }
}
