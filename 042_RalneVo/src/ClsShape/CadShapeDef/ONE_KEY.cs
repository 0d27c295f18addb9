using System;
using System.Collections.Generic;

using RalneVo.ClassCommon;          // gestione classi comuni
using RalneVo.ClsShape.CadClipper;  // classi per gestione geometrica
using System.IO;
using System.Diagnostics;

namespace RalneVo.ClsShape.CadShapeDef
{
    //================================================================================
    // tecnica NO-FitPolygon
    // classe per la gestione della chiave per trovare i NFP di una forma
    internal partial class ONE_KEY
    {
        internal int A;
        internal int B;
        internal bool inside;
        internal bool Apair;
        internal bool Bpair;
        internal int Arotation;
        internal int Brotation;

        internal int _uKey;

        #region Constructors
        internal ONE_KEY()
        {
            A = 0;
            B = 0;
            inside = false;
            Apair = false;
            Bpair = false;
            Arotation = 0;
            Brotation = 0;

            _uKey = 0;
        }

        internal ONE_KEY(ONE_KEY op)
        {
            A = op.A;
            B = op.B;
            inside = op.inside;
            Apair = op.Apair;
            Bpair = op.Bpair;
            Arotation = op.Arotation;
            Brotation = op.Brotation;
            _uKey = op._uKey;
        }
        #endregion

        #region public Method
        //
        // setta valori condivisi da ONE_KEY
        // 
        internal void Initialize(int _A, int _B, bool _inside, int _Arotation, int _Brotation, bool _Apair = false, bool _Bpair = false)
        {
            A = _A;
            B = _B;
            inside = _inside;
            Apair = _Apair;
            Bpair = _Bpair;

            Arotation = _Arotation;
            Brotation = _Brotation;
        }

        //
        // invalida la chiave
        //
        internal void Invalid()
        {
            A = 0;
            B = 0;

            _uKey = 0;
        }
        #endregion

        #region override e operatori
        public static bool operator == (ONE_KEY l, ONE_KEY r)
        {
            if ((object)r == null)
            {
                return (object)l == null;
            }
            return l.A == r.A && l.B == r.B && l.inside == r.inside && l.Apair == r.Apair && l.Bpair == r.Bpair
                            && l.Arotation == r.Arotation && l.Brotation == r.Brotation;
        }

        public static bool operator != (ONE_KEY l, ONE_KEY r)
        {
            if ((object)r == null)
            {
                return (object)l != null;
            }
            return l.A != r.A || l.B != r.B || l.inside != r.inside || l.Apair != r.Apair || l.Bpair != r.Bpair
                            || l.Arotation != r.Arotation || l.Brotation != r.Brotation;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ONE_KEY))
            {
                return false;
            }
            ONE_KEY a = (ONE_KEY)obj;
            return a.A == A && a.B == B && a.inside == inside && a.Apair == Apair && a.Bpair == Bpair
                            && a.Arotation == Arotation && a.Brotation == Brotation; 
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            string st = "ONE_KEY: " + A.ToString() + "_" + B.ToString() + (inside ? "_T" : "") + "_R" + Arotation.ToString()
                                    + "_R" + Brotation.ToString() + (Apair ? "_PA" : "") + (Bpair ? "_PB" : "");
            return st;
        }
        #endregion
    }

    //
    // struttura dove salvare i dati di un NFP (cache - output)
    //
    internal partial class ONE_NFPCACHE
    {
        internal ONE_KEY key;
        internal List<List<IntPoint>> pNFP;
        internal string   pNFPtemp;
        // nuova tecnica - NO FitPolygon

        internal bool IsValid
        {
            get
            {
                if (pNFP != null && pNFP.Count > 0)
                {
                    return true;
                }
                if (String.IsNullOrEmpty(pNFPtemp))
                {
                    return false;
                }

                return true;
            }
        }

        internal ONE_NFPCACHE(ONE_KEY k, List<List<IntPoint>> pN, bool storeFile = false, string stDirTmp = "")
        {
            pNFPtemp = String.Empty;

            // creo il valore KEY
            key = new ONE_KEY(k);
            pNFP = new List<List<IntPoint>>();
            pNFPtemp = String.Empty;

            if(pN == null || pN.Count == 0)
            {
                return;
            }

            bool bStore = true;

            if (storeFile)
            {
                pNFPtemp = ClassUtily.GetTempFile("NFP_", stDirTmp);
                if (String.IsNullOrEmpty(pNFPtemp))
                {
                    bStore = false;
                }
                else
                {
                    try
                    {
                        using (BinaryWriter bw = new BinaryWriter(new FileStream(pNFPtemp, FileMode.Create, FileAccess.Write, FileShare.None)))
                        {
                            bw.Write((long)pN.Count);
                            for (int i = 0; i < pN.Count; i++ )
                            {
                                bw.Write((long)pN[i].Count);
                                for(int j = 0; j < pN[i].Count; j++ )
                                {
                                    bw.Write(pN[i][j].X);
                                    bw.Write(pN[i][j].Y);
                                }
                            }
                        }
                        File.SetAttributes(pNFPtemp, FileAttributes.Hidden);
                    }
                    catch
                    {
                        RemoveNfpFile();
                        bStore = false;
                    }
                }
            }

            if (!bStore || !storeFile)
            {
                for (int i = 0; i < pN.Count; i++)
                {
                    pNFP.Add(new List<IntPoint>(pN[i]));
                }
            }
        }

        ~ONE_NFPCACHE()
        {
            RemoveNfpFile();
            RemoveNfpPoints();
        }

        internal void RemoveNfpFile()
        {
            if (!String.IsNullOrEmpty(pNFPtemp) && File.Exists(pNFPtemp))
            {
                ClassUtily.EliminaFile(pNFPtemp, false);
            }
            pNFPtemp = String.Empty;
        }

        internal void RemoveNfpPoints()
        {
            pNFP = new List<List<IntPoint>>();
        }

        internal bool IsNfpPoints
        {
            get 
            {
                return (pNFP != null && pNFP.Count > 0);
            }
        }

        internal bool ListToFile(string stDirTmp, bool bForceStore = false, bool removePoints = true)
        {
            if (!bForceStore)
            {
                if (String.IsNullOrEmpty(pNFPtemp))
                {
                    return true;
                }
                if (!IsNfpPoints)
                {
                    return true;
                }

                if(File.Exists(pNFPtemp) & removePoints)
                {
                    RemoveNfpPoints();
                }
            
                return true;
            }

            if (!IsNfpPoints)
            {
                return false;
            }

            if (String.IsNullOrEmpty(pNFPtemp))
            {
                pNFPtemp = ClassUtily.GetTempFile("NFP_", stDirTmp);
            }
            
            if (String.IsNullOrEmpty(pNFPtemp))
            {
                return false;
            }

            ClassUtily.EliminaFile(pNFPtemp, true);   // se esiste lo sovrascrivo
            try
            {
                using (BinaryWriter bw = new BinaryWriter(new FileStream(pNFPtemp, FileMode.Create, FileAccess.Write, FileShare.None)))
                {
                    bw.Write((long)pNFP.Count);
                    for (int i = 0; i < pNFP.Count; i++)
                    {
                        bw.Write((long)pNFP[i].Count);
                        for (int j = 0; j < pNFP[i].Count; j++)
                        {
                            bw.Write(pNFP[i][j].X);
                            bw.Write(pNFP[i][j].Y);
                        }
                    }
                }
                File.SetAttributes(pNFPtemp, FileAttributes.Hidden);
                if (removePoints)
                {
                    RemoveNfpPoints();
                }
            }
            catch
            {
                RemoveNfpFile();
                return false;
            }

            return true;
        }

        internal bool FileToList(bool isTrace = false, bool bForceLoad = false)
        {
            if (String.IsNullOrEmpty(pNFPtemp))
            {
                return true;  // scrittura non in atto
            }

            if (!bForceLoad)
            {
                if (IsNfpPoints)
                {
                    return true;  // gia accesso
                }
            }

            pNFP = new List<List<IntPoint>>();

            if (!File.Exists(pNFPtemp))
            {
                if (isTrace)
                {
                    Trace.WriteLine("FileToList: " + key.ToString() + "<->" + pNFPtemp + "not exist", "II");
                }
                return false;
            }
            try
            {
                using (BinaryReader br = new BinaryReader(new FileStream(pNFPtemp, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    long ntPath = br.ReadInt64();
                    if (ntPath > 0)
                    {
                        for (int idP = 0; idP < ntPath; idP++)
                        {
                            pNFP.Add(new List<IntPoint>());
                            long np = br.ReadInt64();
                            for (int j = 0; j < np; j++)
                            {
                                long ix = br.ReadInt64();
                                long iy = br.ReadInt64();
                                pNFP[idP].Add(new IntPoint(ix, iy));
                            }
                        }
                    }
                }
                // rimuovi eventuali parti vuote
                pNFP.RemoveAll(x => x.Count == 0);
            }
            catch (Exception ex)
            {
                RemoveNfpPoints();
#if TRACE
                if (isTrace)
                {
                    Trace.WriteLine("FileToList: " + key.ToString() + "<->" + pNFPtemp + " - " + ex.Message, "II");
                }
#endif
                return false;
            }
            return IsNfpPoints;
        }

        internal bool RequireLoadFile()
        {
            if (String.IsNullOrEmpty(pNFPtemp))
            {
                return false;  //scrittura non in atto
            }
            if (IsNfpPoints)
            {
                return false;  // gia accesso
            }

            return File.Exists(pNFPtemp);
        }

        public override string ToString()
        {
            return key.ToString();
        }
    }


    internal class ONE_ADAM
    {
        internal int source;       // 0 = non uso adam - 1 = bin pricipale - -1 = secondario
        internal int idAdam;
        internal int rotation;
        internal IntPoint pCenter;      // coordinate nella lista Source - centro della linea
        internal IntPoint pCenterPair;  // coordinate nella lista Adam - centro della linea
        internal Polygon poly;

        #region Constructors
        internal ONE_ADAM()
        {
            source = 0;
            idAdam = 0;
            rotation = 0;
            poly = null;
        }

        internal ONE_ADAM(int _id)
        {
            source = _id;
            idAdam = 0;
            rotation = 0;
            poly = null;
        }

        internal ONE_ADAM(ONE_ADAM od, bool copyPoly = false)
        {
            Initialize(od, copyPoly);
        }
        #endregion

        #region Public Method
        internal void Initialize(ONE_ADAM od, bool copyPoly = false)
        {
            source = Math.Abs(od.source);
            idAdam = od.idAdam;
            rotation = od.rotation;
            pCenter = new IntPoint(od.pCenter);
            pCenterPair = new IntPoint(od.pCenterPair);
            poly = null;
            if (copyPoly && od.poly != null)
            {
                poly = new Polygon(od.poly);
            }
        }
        public override string ToString()
        {
            string st = "ADAM: " + source.ToString();
            st += " -> " + pCenter.X.ToString() + "," + pCenter.Y.ToString();
            st += " - rot: " + rotation.ToString();
            st += " id: " + idAdam.ToString();
            return st;
        }
        #endregion
    }

    ///
    /// 1/6/16 - salvo dati larghezza e altezza per aggiornare x,y con le rotazioni
    ///
    internal partial struct ONE_PLACEMENT
    {
        internal int source;
        internal long X;
        internal long Y;
        internal IntPoint pCenter;   // disegno immagine - forse non serve
        internal int rotation;
        internal bool inIsle;
        internal bool isCLpart;
        internal IntRect bounds;

        // se contiene una chiusura il boudsAll rappresenta il pezzo piu grande
        internal IntRect boundsAll;
        internal List<IntRect> _boundsCh;

        #region public Method
        public override string ToString()
        {
            string st = "Pos: " + source.ToString();
            st += " X: " + X.ToString();
            st += " Y: " + Y.ToString();
            st += " R: " + rotation.ToString();
            return st;
        }

        internal ONE_PLACEMENT(ONE_PLACEMENT od)
        {
            source = od.source;
            X = od.X;
            Y = od.Y;
            pCenter = new IntPoint(od.pCenter);
            rotation = od.rotation;
            inIsle = od.inIsle;
            isCLpart = od.isCLpart;
            bounds = new IntRect(od.bounds);
            boundsAll = new IntRect(od.boundsAll);
            _boundsCh = null;
            if (od._boundsCh != null)
            {
                _boundsCh = new List<IntRect>();
                for (int i = 0; i < od._boundsCh.Count; i++)
                {
                    _boundsCh.Add(new IntRect(od._boundsCh[i]));
                }
            }
        }

        internal void Initialize()
        {
            source = 0;
            X = 0;
            Y = 0;
            pCenter = new IntPoint();
            rotation = 0;
            inIsle = false;
            isCLpart = false;
            bounds = new IntRect();
            boundsAll = new IntRect();
            _boundsCh = null;
        }


        internal void Initialize(int _id, long _x, long _y, int _rot, IntPoint _pCenter, IntRect _bounds)
        {
            Initialize(_id, _x, _y, _rot, _pCenter, _bounds, _bounds);
        }

        internal void Initialize(int _id, long _x, long _y, int _rot, IntPoint _pCenter, IntRect _bounds, IntRect _boundsAll)
        {
            source = _id;
            X = _x;
            Y = _y;
            pCenter.Set(_pCenter.X, _pCenter.Y);
            rotation = _rot;
            bounds.IntRectSet(_bounds);
            boundsAll.IntRectSet(_boundsAll);
            _boundsCh = null;
            inIsle = false;
            isCLpart = false;
        }

        internal void Initialize(ONE_PLACEMENT od)
        {
            source = od.source;
            X = od.X;
            Y = od.Y;
            pCenter.Set(od.pCenter.X, od.pCenter.Y);
            rotation = od.rotation;
            inIsle = od.inIsle;
            isCLpart = od.isCLpart;
            bounds.IntRectSet(od.bounds);
            boundsAll.IntRectSet(od.boundsAll);
            _boundsCh = null;
            if (od._boundsCh != null)
            {
                _boundsCh = new List<IntRect>();
                for (int i = 0; i < od._boundsCh.Count; i++)
                {
                    _boundsCh.Add(new IntRect(od._boundsCh[i]));
                }
            }
        }

        internal void AddChildrenBound(IntRect _bounds)
        {
            if (_boundsCh == null)
            {
                _boundsCh = new List<IntRect>();
            }

            _boundsCh.Add(new IntRect(_bounds));
        }

        internal void Move(long _x, long _y)
        {
            X = X + _x;
            Y = Y + _y;
            pCenter.Add(_x, _y);
            bounds.Move(_x, _y);
            if (_boundsCh != null && _boundsCh.Count > 0)
            {
                for (int i = 0; i < _boundsCh.Count; i++)
                {
                    IntRect _bounds = new IntRect(_boundsCh[i]);
                    _bounds.Move(_x, _y);
                    _boundsCh[i] = new IntRect(_bounds);
                }
            }
            boundsAll.AddRect(bounds, false);
        }
        #endregion
    }

    /// <summary>
    /// lista dei piazzamenti
    /// </summary>
    internal class ListaPlacement : List<ONE_PLACEMENT>
    {
        internal short source;
        internal int nGroup;          // numero del bin

        internal int numItem;         // per future evolutive
        internal double areaNetPlaced;   // area dei pezzi piazzati
        internal double areaPlaced;      // area globale piazzamento occupazione - serve per stampa
        internal DoublePoint rctPlaced;  // area globale piazzamento occupazione
        internal double scrupInPerc;
        internal bool endOfRequired;

        #region constructor public
        internal ListaPlacement()
        {
            numItem = 1;
        }

        internal ListaPlacement(short IDbin)
        {
            numItem = 1;
            source = IDbin;
            numItem = 1;
        }

        internal ListaPlacement(int capacity)
        {
            numItem = 1;
            Capacity = capacity;
        }

        internal ListaPlacement(ListaPlacement lp, int nPlaces = 0)
        {
            numItem = 1;
            source = lp.source;
            nGroup = lp.nGroup;
            numItem = lp.numItem;  // serve per il testo del DXF
            areaNetPlaced = lp.areaNetPlaced;
            areaPlaced = lp.areaPlaced;
            rctPlaced = new DoublePoint(lp.rctPlaced);
            scrupInPerc = lp.scrupInPerc;
            endOfRequired = lp.endOfRequired;

            int nt = (nPlaces <= 0 || nPlaces >= lp.Count) ? lp.Count : nPlaces;
            for (int i = 0; i < nt; i++)
            {
                Add(new ONE_PLACEMENT(lp[i]));
            }
        }
        ~ListaPlacement()
        {
            Clear();
        }
        #endregion

        #region Properties Public
        internal ONE_PLACEMENT Last
        {
            get
            {
                return this[Count - 1];
            }
        }
        public override string ToString()
        {
            string st = "Group: " + source.ToString();
            st += " nGroup: " + nGroup.ToString();
            st += " n: " + Count.ToString();
            st += " areaPlaced: " + areaPlaced.ToString("F0");
            st += " areaNetPlaced: " + areaNetPlaced.ToString("F0");
            st += " rct: " + rctPlaced.X.ToString("F0") + "," + rctPlaced.Y.ToString("F0");
            st += " scrupInPerc: " + scrupInPerc.ToString("F0");
            if (endOfRequired)
            {
                st += " finito";
            }
            return st;
        }
        #endregion
    }

    /// <summary>
    /// Fitness e dati Bin
    /// non sembre usato ma sempre definito
    /// </summary>
    internal struct ONE_FITTNES
    {
        internal long fittnes;
        internal double areaPlacement;          // area maggiore dei pezzi piazzati
        internal double areaNetPlacement;       // area minima dei pezzi piazzati netti
        internal double scrupInPerc;            // percentuale area non occupata
        internal double placeInPerc;            // percentuale area occupata
        internal int items_placed;
        internal int items_bin;
        internal int empty_bin;
        internal bool shape_bin;
        internal bool endOfRequired;

        internal bool last_isSeparate;
        internal double areaPlacement_last;     // area maggiore dell'ultimo bin piazzato
        internal double areaNetPlacement_last;  // area minima dell'ultimo bin piazzato
        internal DoublePoint rctPlaced_last;

        internal short direction;
        internal short corner;
        internal double areaMinimal;

        #region public method
        internal void Initialize()
        {
            fittnes = 0;
            items_placed = 0;
            items_bin = 0;
            empty_bin = 0;
            areaPlacement = 0;
            areaNetPlacement = 0;
            scrupInPerc = 0;
            placeInPerc = 0;
            shape_bin = false;
            last_isSeparate = false;
            endOfRequired = false;

            areaPlacement_last = 0;
            areaNetPlacement_last = 0;
            rctPlaced_last = new DoublePoint();

            direction = 0;
            corner = 0;
            areaMinimal = 0;
        }

        internal void Initialize(ONE_FITTNES od)
        {
            fittnes = od.fittnes;
            items_placed = od.items_placed;
            items_bin = od.items_bin;
            empty_bin = od.empty_bin;
            areaPlacement = od.areaPlacement;
            areaNetPlacement = od.areaNetPlacement;
            scrupInPerc = od.scrupInPerc;
            placeInPerc = od.placeInPerc;
            shape_bin = od.shape_bin;
            last_isSeparate = od.last_isSeparate;
            endOfRequired = od.endOfRequired;

            areaPlacement_last = od.areaPlacement_last;
            areaNetPlacement_last = od.areaNetPlacement_last;
            rctPlaced_last = new DoublePoint(od.rctPlaced_last);

            direction = od.direction;
            corner = od.corner;
            areaMinimal = od.areaMinimal;
        }

        internal void AddFittnes(ONE_FITTNES od)
        {
            items_placed = items_placed + od.items_placed;
            items_bin = items_bin + od.items_bin;
            empty_bin = empty_bin + od.empty_bin;
            double tot_perc = (placeInPerc != 0) ? ((100.0 * areaPlacement) / placeInPerc) : 0.0;
            // controlli per perdita di informazioni
            double nPerc = ((100.0 * od.areaPlacement) / od.placeInPerc);
            tot_perc += nPerc;

            areaPlacement += od.areaPlacement;
            areaNetPlacement += od.areaNetPlacement;
            placeInPerc = (areaPlacement * 100.0) / tot_perc;
            scrupInPerc = (tot_perc - areaPlacement) * 100.0 / tot_perc;  // rimane
            areaPlacement_last += od.areaPlacement_last;
            areaNetPlacement_last += od.areaNetPlacement_last;
            fittnes = Math.Max((long)Math.Round(placeInPerc), 1);
            if (od.shape_bin)
            {
                shape_bin = od.shape_bin;
            }
        }

        public override string ToString()
        {
            string st = "Fitnes: " + fittnes.ToString();
            if (fittnes != 0)
            {
                st += " areaPlacement: " + areaPlacement.ToString("F0");
                st += " areaNetPlacement: " + areaNetPlacement.ToString("F0");
                st += " scrupInPerc: " + scrupInPerc.ToString("F1");
                st += " placeInPerc: " + placeInPerc.ToString("F1");
                st += " items_placed: " + items_placed.ToString();
                st += " items_bin: " + items_bin.ToString();
                if (empty_bin > 0)
                {
                    st += " bin empty: " + empty_bin.ToString();
                }
                st += " direction: " + direction.ToString();
                st += " corner: " + corner.ToString();
            }
            return st;
        }
        #endregion
    }
}
