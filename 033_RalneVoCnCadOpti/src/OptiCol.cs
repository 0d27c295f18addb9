/*
 * Picks, for one head placement, which holes the drilling tools can work together and where the
 * tool group sits. OptiTesta.TrovaMatch records the program settings and the face, and takes its
 * start position from the machine limits or the previous Battuta. It then runs ThreadHole workers
 * over the hole list, keeps the best hole–tool match list and removes those holes from the list.
 * Battuta snapshots that result so the next OptiTesta can prefer positions near it. InfoFaccia
 * computes a face's direction cosines and B/C angles, mirroring the face along X first in mirror
 * mode.
 */
using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.CnCadOpti
{
   /// <summary>
   /// Informazioni calcolo faccia 
   /// </summary>
   internal class InfoFaccia
   {
      private const int EXEC_MIRROR = 1;

      internal int _numTPA;
      internal int _numFSimile;
      internal CAD_FACE3D face3D;
      internal CAD_PNT3D pntXY;
      internal CAD_PNT3D pntZ;
      internal CAD_MATVECT _matVersor;
      internal double _angB;
      internal double _angC;
      /// <summary>
      /// Call once per face: it adjusts face3D and rewrites the X values in place, so a second call
      /// in mirror mode would mirror the face again.
      /// </summary>
      internal void InfoSet(CommonSet ProgrInfo)
      {
         face3D.FaceAdjust();
         CadFace.CoseniFace(face3D, ref _matVersor);
         double vL, vW;
         // Edge lengths are taken before mirroring so that p2 and p3 can be rebuilt from the
         // mirrored p1 along the flipped directions.
         vL = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE3D, face3D.p1, face3D.p2);
         vW = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE3D, face3D.p1, face3D.p3);
         // Mirrors about the piece length in X: e.g. with a piece 1000 long, p1.x 200 becomes 800;
         // faces numbered 4 and 6 are not mirrored.
         if (ProgrInfo._execType == EXEC_MIRROR && (_numTPA != 4 && _numTPA != 6))
         {
            _matVersor.vectX.cx *= -1;
            _matVersor.vectY.cx *= -1;
            _matVersor.vectZ.cx *= -1;
            face3D.p1.x = ProgrInfo._pieceDim.x - face3D.p1.x;
            face3D.p2.x = face3D.p1.x + vL * _matVersor.vectX.cx;
            face3D.p3.x = face3D.p1.x + vW * _matVersor.vectY.cx;
            pntXY.x = ProgrInfo._pieceDim.x - pntXY.x;
            pntZ.x = ProgrInfo._pieceDim.x - pntZ.x;
				// Orientation 0 becomes 1, and any other value becomes 0.
				face3D.@or = (short)(face3D.@or == 0 ? 1 : 0);
         }
         CadFace.PntNormalFace(CAD_ANGLE.ANGLE_3D, face3D, ref _angB, ref _angC);
      }
   }

   /// <summary>
   /// Pairs a hole number with a tool number.
   /// </summary>
   internal class Match
   {
      private int _forat;
      private int _tecnoMandr;
      internal Match() { }
      internal Match(int Foratura, int TecnoMandr)
      {
         _forat = Foratura;
         _tecnoMandr = TecnoMandr;
      }
      public int Foratura { get { return _forat; } }
      public int Mandrino { get { return _tecnoMandr; } }
      internal Match Clone() { return new Match() { _tecnoMandr = _tecnoMandr, _forat = _forat }; }
   }

   internal class ListaMatch : List<Match>
   {
      internal ListaMatch()
      {
      }
      internal ListaMatch(int capacity)
      {
         this.Capacity = capacity;
      }
      /// <summary>
      /// Checks only the first entry: true when the list is non-empty and its first hole number is
      /// not 0.
      /// </summary>
      internal bool ContainsHole { get { if (Count > 0 && this[0].Foratura != 0) return true; return false; } }
      internal ListaMatch Clone()
      {
         ListaMatch nMatch = new ListaMatch(Count);
         foreach (Match fm in this)
         {
            nMatch.Add(fm.Clone());
         }
         return nMatch;
      }
      public override string ToString()
      {
         string st = "";
         foreach (Match mt in this) { st += "Foratura " + mt.Foratura + " - Mandrino " + mt.Mandrino + " \r\n"; }
         return st;
      }
   }

   /// <summary>
   /// Snapshot of one chosen head placement (face, group position and a copy of its match list),
   /// used as the previous placement by the next OptiTesta.
   /// </summary>
   internal class Battuta
   {
      internal ListaMatch _lstMatch;
      internal int _numPrinefenFace;
      internal CAD_PNT3D _pos;
      internal Battuta()
      {
         _pos = new CAD_PNT3D();
         _lstMatch = new ListaMatch(50);
      }
      internal int NumMatch { get { return _lstMatch.Count; } }
      internal int NumFacePRINEFEN { get { return _numPrinefenFace; } }
      internal ListaMatch LstMatch { get { return _lstMatch; } }

      /// <summary>
      /// Copies the coordinates and clones the match list, so later changes inside OptiCol do not
      /// alter the snapshot.
      /// </summary>
      internal void Aggiorna(OptiTesta OptiCol, int NumFacePRINEFEN)
      {
         _numPrinefenFace = NumFacePRINEFEN;
         _pos.PntSet(OptiCol.PosGroups.x, OptiCol.PosGroups.y, OptiCol.PosGroups.z);
         if (_lstMatch != null)
         {
            _lstMatch = OptiCol.LstMatchGroup.Clone();
         }
      }
   }
   /// <summary>
   /// Informazioni di ottimizzazione lavorazioni su testa
   /// </summary>
   internal class OptiTesta
   {
      /// <summary>
      /// Lista dei FORI - UTENSILE gruppo faccia
      /// </summary>
      private ListaMatch lstMatch;
      private Battuta _battPrevious;
      private CAD_PNT3D _posGroups;
      private int _numFacePRINEFEN;
      private int _rifCOP;
      private int _rifX;
      internal bool _isPrimaBattuta;
      internal int _numFaceTPABattPrev;
      internal CAD_PNT3D _posGroupsBattPrev;
      internal CommonSet _InfoProg;
      internal ListaTecnoMandrini _lstMandrGr_match;
      internal double _qxMaxUtensGr;
      internal double _qyMaxUtensGr;
      internal OptiTesta()
      {
         lstMatch = new ListaMatch(50);
         _posGroups = new CAD_PNT3D();
         _posGroupsBattPrev = new CAD_PNT3D();
      }
      internal ListaMatch LstMatchGroup { get { return lstMatch; } }
      internal int RifCOP { get { return _rifCOP; } }
      internal int RifX { get { return _rifX; } }
      internal CAD_PNT3D PosGroups { get { return _posGroups; } }
      internal int NumMatch { get { return lstMatch.Count; } }
      /// <summary>
      /// Must run before TrovaMatch: passing null marks the first placement, which then uses the
      /// machine-limit start corner as its reference point.
      /// </summary>
      internal void Initialize(Battuta BattutaPrevious)
      {
         _battPrevious = BattutaPrevious;
         _isPrimaBattuta = (BattutaPrevious == null ? true : false);
      }

      /// <summary>
      /// Order matters: PreparaColonna clears the result before ResolMatchGruppo fills it, and
      /// holes are removed from LstFori only when a non-empty match list was chosen.
      /// </summary>
      internal void TrovaMatch(CommonSet InfoProg, ListaFori LstFori, int NumFacePRINEFEN)
      {
         _InfoProg = InfoProg;
         _numFacePRINEFEN = NumFacePRINEFEN;
         PreparaColonna();
         ResolMatchGruppo(LstFori);
         if (lstMatch.Count > 0) LstFori.EliminaForiAssociati(lstMatch);
      }


      // Preparo i dati per la ricerca
      private void PreparaColonna()
      {
         _rifCOP = 0; _rifX = 0;
         lstMatch.Clear();
         _posGroups.PntSet(_InfoProg.tecMacc.limitsMin.x, _InfoProg.tecMacc.limitsMin.y, _InfoProg.tecMacc.limitsMax.z);
         // For the first placement, the start corner (min X, min Y, max Z of the limits) is the
         // reference for distance comparisons; otherwise the previous Battuta's position and face
         // are used.
         if (_isPrimaBattuta)
         {
            _posGroupsBattPrev.PntSet(_posGroups.x, _posGroups.y, _posGroups.z);
            return;
         }
         _posGroupsBattPrev.PntSet(_battPrevious._pos.x, _battPrevious._pos.y, _battPrevious._pos.z);
         _numFaceTPABattPrev = _battPrevious.NumFacePRINEFEN;
      }

      private void ResolMatchGruppo(ListaFori Fori)
      {
         //verifica se ci sono fori da eseguire
         //verifica se ci sono mandrini utilizzabili
         //ordina mandrini per +x-x;-x+x
         if (Fori.Count == 0) return;
         // All drilling tools are taken regardless of face and sorted by descending X offset; the
         // offset spread is measured only over tools of this face.
         _lstMandrGr_match = _InfoProg.tecMacc._lstTools.GetForatori();
         if (_lstMandrGr_match == null || _lstMandrGr_match.Count == 0) return;
         _lstMandrGr_match.Sort(new TecnoMandrino.OrdinaMandr(false));
         _lstMandrGr_match.GetMaxOffsetXY(_numFacePRINEFEN, ref _qxMaxUtensGr, ref _qyMaxUtensGr);

         double nDistMax = 0;
         List<ThreadHole> lstOfThread = new List<ThreadHole>();
         ThreadHole nTH = null;
         int nMaxThreads = 10;
         // With more than 30 holes, the work is split into chunks that start at 1 hole and grow by
         // 1 after every 10 started threads; otherwise a single thread gets all holes. E.g. with
         // 35 holes, ten threads start at indexes 0..9, then chunks of 2 follow from index 10.
         bool nbOk = (Fori.Count > 30 ? true : false);     // 30 da valutare, per ora se sono pochi fori il parallelismo in questa parte non è utile
         bool nFineLoop = false;
         bool isError = false;

         int nStartIndex = 0;
         int nNumFori = (nbOk == true ? 1 : Fori.Count);
         int nRunThreads = 0;
         do
         {
            // Starts threads until 10 are running or every hole index has been handed out; a
            // worker whose Initialize fails is dropped without advancing the start index.
            while (nFineLoop == false && lstOfThread.Count < nMaxThreads)
            {
               if (nStartIndex >= Fori.Count) { nFineLoop = true; break; }
               try
               {
                  nTH = new ThreadHole();
               }
               catch
               {
                  nTH = null;
               }

               // A failed construction stops new threads, but threads already started are still
               // collected below.
               if (nTH == null) { isError = true; break; }
               if (nTH.Initialize(nbOk, _numFacePRINEFEN, this, Fori, nStartIndex, nNumFori) == true)
               {
                  nTH.StartThread();
                  lstOfThread.Add(nTH);
                  nStartIndex += nNumFori;
                  nRunThreads++;
                  if (nRunThreads == nMaxThreads) { nRunThreads = 0; nNumFori++; }
               }
               else
               {
                  nTH = null;
               }
               if (nStartIndex >= Fori.Count) { nFineLoop = true; break; }
            }

            int i = 0;
            while (true)        // si usa while(true) invece di do .. until per gestire anche il caso di lstOfThread.Count == 0 cioè pallino già esaurito
            {
               if (isError) nFineLoop = true;
               // Leaves the polling loop when no threads remain, or after a full pass when more
               // threads may still be started; otherwise it keeps cycling, restarting at index 0.
               if (lstOfThread.Count == 0 || (i >= lstOfThread.Count && nFineLoop == false && lstOfThread.Count < nMaxThreads)) break;
               if (i < 0 || i >= lstOfThread.Count) i = 0;
               if (lstOfThread[i].IsActive == false)
               {
                  nTH = lstOfThread[i];
                  // A finished result wins when it has more matches. With an equal count, it wins
                  // only when this is not the first placement, the face is the same as the
                  // previous one, and its position is nearer in 2D to the previous position than
                  // the current best. E.g. current 5 matches at distance 300, new 5 at 120:
                  // replaced, nDistMax becomes 120.
                  if (nTH.lstMatchSolution.Count > lstMatch.Count || (lstMatch.Count > 0 &&
                     (nTH.lstMatchSolution.Count == lstMatch.Count && _isPrimaBattuta == false && _numFaceTPABattPrev == _numFacePRINEFEN &&
                        CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE2D, nTH._posGroups, _posGroupsBattPrev) < nDistMax)))
                  {
                     _posGroups.PntSet(nTH._posGroups.x, nTH._posGroups.y, nTH._posGroups.z);
                     _rifCOP = nTH._rifCOP;
                     _rifX = nTH._rifX;
                     lstMatch = nTH.lstMatchSolution.Clone();
                     // Recorded for every accepted result, so later ties are compared against the
                     // accepted position's distance.
                     nDistMax = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE2D, _posGroups, _posGroupsBattPrev);
                  }
                  // i-- keeps the index on the element that shifts into this slot after the
                  // removal.
                  lstOfThread.RemoveAt(i--);
                  nTH = null;
               }
               i++;
            }
         } while (nFineLoop == false || lstOfThread.Count != 0);
      }
   }
}
