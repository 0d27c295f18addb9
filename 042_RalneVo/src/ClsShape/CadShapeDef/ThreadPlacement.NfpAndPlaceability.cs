using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Threading;

using System.Windows;
#if !PocketPC
using System.Xml.Serialization;
#else
using OpenNETCF;
#endif

using RalneVo.CadSquare;
using static RalneVo.CadSquare.CadMulti;
using RalneVo.ClsShape;
using RalneVo.ClsShape.GeometryUtil;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal partial class ThreadPlacement
    {
        private partial struct StcOnePart
        {
            internal int _numused;
            internal int _numres;
            internal int _numresEx;

            internal int placeGrid;	// index of grid placement

            internal bool isSolutionRecovered;
            internal BitArray arrNoPlaced;
            internal BitArray arrNoPlacedCl;

            internal string polyPlaced;

            internal double _polyRes;      // area ancor libera 
            internal string polyAnglesOK;   // poligono non ancora piazzato personalizzato in base agli angoli permessi

            internal void Initialize()
            {
                _numused = 0; _numres = 0; _numresEx = 0; _polyRes = 0;
                placeGrid = 0;
                arrNoPlaced = new BitArray(360, true);
                arrNoPlacedCl = new BitArray(360, true);
                polyPlaced = ""; polyAnglesOK = "";
                isSolutionRecovered = false;
            }
            
#if DEBUG || TraceData
            internal string NoPlaced
            {
                get
                {
                    if (arrNoPlaced == null) return "arrNoPlaced null";
                    string sRet = ""; int i = 1;
                    foreach (bool bv in arrNoPlaced)
                    {
                        sRet += bv ? "T" : "F";
                        if (i == 90) { sRet += "\t"; i = 1; } else { i++; }
                    } // for
                    return sRet;
                }
            }
#endif
        }

        private bool ResolOneNfpPair(ONE_KEY key, int idBin_part, int idPoli_part, int cntNfp = 0)
        {
            thrMulti = null;
            lstThreadMulti = null;
            if (_mainData.m_bin[idBin_part]._grain > 0 && _mainData.m_parts[idPoli_part]._grain > 0)
            {
                if (_mainData.m_bin[idBin_part]._grain == _mainData.m_parts[idPoli_part]._grain)
                {   // bin e part con sul foglio lo stesso lato di partenza (di solito grain == 1 su fogli rettangolari)
                    if (key.Brotation != 0 && key.Brotation != ClassGeometry._angDoubleToInt(180.0, false))
                    {   // non è un bottom_right nè top_right, vuol dire che non ha grano
                        return false;
                    }
                }
                else if (key.Brotation != ClassGeometry._angDoubleToInt(90.0, false) && key.Brotation != ClassGeometry._angDoubleToInt(270.0, false))
                {   // grani diversi, 90 e 270 sono angoli ok
                    {   // non è a 90 nè a 270, vuol dire che non ha grano
                        return false;
                    }
                }
            }

            bool okForCache = false;
            for (int i = 0; ; i++)
            {   // while
                if (_mainData.m_allGroup[_IDgroup].gaFailedLook.LockRead(0)) {
                    if (!_mainData.m_allGroup[_IDgroup].IsKeyFailed(key)) { okForCache = true; }
                    _mainData.m_allGroup[_IDgroup].gaFailedLook.UnLockRead();
                    break;
                }
                if (TimeStop) break;
                if (_mainData.IsTrace && i > 0 && (i / 10) * 10 == i) {
                    System.Diagnostics.Trace.WriteLine("Group N." + _Ngroup.ToString() + " resolver N." + _IDga.ToString() + " wait gaFailedLook.LockRead", Consts.APP_NAME); }
            }

            if (!okForCache) { return false; }

            bool startIsOk = true;
            if (thrMulti == null)
            {
                thrMulti = new ThreadNfp(ref _mainData);
                if (thrMulti == null) { return false; }
                if (!thrMulti.Initialize(startIsOk, _Ngroup, _IDga, key, (_IDga == 0))) { thrMulti = null; return false; }
                thrMulti.StartThread();
            }
            while (startIsOk && thrMulti.IsActive)
            {
                Thread.Sleep(2);
                if (TimeStop)
                {
                    if (!thrMulti.TimeStop) {
                        thrMulti.TimeStop = true;
                    } else if (thrMulti.IsComputing) {
                        thrMulti.KillTheThread();
                    }
                }
            }

            if (!thrMulti.IsSolution)
            {
                if (thrMulti.LastError == TYPE_ERROR_NEST.ERR_NO && !thrMulti.TimeStop)
                {
                    for (int i = 0; ; i++)
                    {   // while
                        if (_mainData.m_allGroup[_IDgroup].gaFailedLook.LockWrite(0))
                        {
                            _mainData.m_allGroup[_IDgroup].GA_nfpFailed.Add(new ONE_KEY(key));
                            _mainData.m_allGroup[_IDgroup].gaFailedLook.UnLockWrite();
                            break;
                        }
                        if (TimeStop) break;
                        if (_mainData.IsTrace && i > 0 && (i / 10) * 10 == i) {
                            System.Diagnostics.Trace.WriteLine("Group N." + _Ngroup.ToString() + " resolver N." + _IDga.ToString() + " wait gaFailedLook.LockWrite", Consts.APP_NAME); }
                    }
                }
		        thrMulti = null;
                return false;
            }
	
	        startIsOk = true;
	        if (!AddNfpInCache(cntNfp, ref startIsOk)) {
		        return false;
	        }
	        if (!startIsOk) {
                return false;
            }
	        return true;
        }

        private bool ResolOneNfpPair(int idBin_part, int idPoli_part, int cntNfp = 0)
        {
            if (list_nfpPairs == null || list_nfpPairs.Count == 0) { return true; }
            if (list_nfpPairs.Count == 1) { return ResolOneNfpPair(list_nfpPairs[0], idBin_part, idPoli_part, cntNfp); }


            thrMulti = null;
            bool okCheckGrain = true;
            if (_mainData.m_bin[idBin_part]._grain > 0 && _mainData.m_parts[idPoli_part]._grain > 0)
            {
                foreach (ONE_KEY ONEkey in list_nfpPairs)
                {
                    if (_mainData.m_bin[idBin_part]._grain == _mainData.m_parts[idPoli_part]._grain)
                    {   // bin e part con sul foglio lo stesso lato di partenza (di solito grain == 1 su fogli rettangolari)
                        if (ONEkey.Brotation != 0 && ONEkey.Brotation != ClassGeometry._angDoubleToInt(180.0, false))
                        {  // non è un bottom_right nè top_right, vuol dire che non ha grano
                            okCheckGrain = false;
                        }
                    }
                    else if (ONEkey.Brotation != ClassGeometry._angDoubleToInt(90.0, false) && ONEkey.Brotation != ClassGeometry._angDoubleToInt(270.0, false)) 
                    {   // grani diversi, 90 e 270 sono angoli ok
                        {   // non è a 90 nè a 270, vuol dire che non ha grano
                            okCheckGrain = false;
                        }
                    }
                    if (!okCheckGrain) { break; }
                }
                if (!okCheckGrain)
                {
                    list_nfpPairs.Clear();
                    return false;
                }
            }

            bool okForCache = false;
            for (int i = 0; ; i++)
            {   // while
                if (_mainData.m_allGroup[_IDgroup].gaFailedLook.LockRead(0))
                {
                    if (!_mainData.m_allGroup[_IDgroup].IsKeyFailed(ref list_nfpPairs)) { okForCache = true; }
                    _mainData.m_allGroup[_IDgroup].gaFailedLook.UnLockRead();
                    break;
                }
                if (TimeStop) break;
                if (_mainData.IsTrace && i > 0 && (i / 10) * 10 == i)
                {
                    System.Diagnostics.Trace.WriteLine("Group N." + _Ngroup.ToString() + " resolver N." + _IDga.ToString() + " wait gaFailedLook.LockRead", Consts.APP_NAME);
                }
            }

            if (!okForCache)
            {
                list_nfpPairs.Clear();
                return false;
            }

            thrMulti = null;
            lstThreadMulti = new List<ThreadNfp>();
            if (lstThreadMulti == null)
            {
                return false;
            }

            bool useMulti = true;
            int cntThread = Math.Min(list_nfpPairs.Count, _mainData.m_allGroup[_IDgroup].numProcessor);
            if (cntThread > 5) { cntThread = 5; }
            if (!useMulti) { cntThread = 1; }

            SetKillThread(1);

            Lock_state _oldLock = cacheLock;
            if (cacheLock == Lock_state.LOCK_READ)
            {
                _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                cacheLock = Lock_state.LOCK_OFF;
            }

            bool okFillNfpPairs = false;
            bool okResoluzione = true;
            bool startIsOk = true;
            int cntStarted = 0;
            int cntToWait = 20;
            while (true)
            {
                while (!okFillNfpPairs && cntStarted < cntThread && list_nfpPairs.Count > 0)
                {
                    try
                    {
                        thrMulti = new ThreadNfp(ref _mainData);
                    }
                    catch
                    {
                        thrMulti = null;
                    }
                    if (thrMulti == null)
                    {
                        LastError = TYPE_ERROR_NEST.ERR_MEMORY;
                        break;
                    }
                    if (thrMulti.Initialize(useMulti, _Ngroup, _IDga, list_nfpPairs[0], (_IDga == 0)))
                    {
                        thrMulti.StartThread(); lstThreadMulti.Add(thrMulti); cntStarted++;
                    }
                    else
                    {
                        thrMulti = null;
                        okResoluzione = false;
                        okFillNfpPairs = true;
                    }
                    // ' attenzione: list_nfpPairs è anche il key del ONE_NFPCACHE aggiunto alla fine per come viene initializzato
                    list_nfpPairs.RemoveAt(0);

                    if (TimeStop || okFillNfpPairs) { break; }
                } // while


                if (TimeStop) { LastError = TYPE_ERROR_NEST.ERR_RESET; }
                if (LastError != TYPE_ERROR_NEST.ERR_NO) { okFillNfpPairs = true; }

                int thrIsActive = 0;
                int thrIsTimeStopCompute = 0;
                for (int i = 0; ;i++ )
                {   // while
                    if (lstThreadMulti.Count == 0) { break; }	// per sicurezza before for

                    if (TimeStop) { LastError = TYPE_ERROR_NEST.ERR_RESET; }
                    if (LastError != TYPE_ERROR_NEST.ERR_NO) { okFillNfpPairs = true; }

                    if (i >= lstThreadMulti.Count && !okFillNfpPairs && list_nfpPairs.Count > 0 && thrIsActive < cntThread) { break; }
                    if (i >= lstThreadMulti.Count)
                    {
                        if (thrIsActive == 0) break;
                        i = 0;
                        thrIsActive = 0;
                        thrIsTimeStopCompute = 0;
                    }

                    if (lstThreadMulti[i].IsActive)
                    {
                        if (okFillNfpPairs)
                        {
                            if (!lstThreadMulti[i].TimeStop) {
                                lstThreadMulti[i].TimeStop = true;
                            } else if (lstThreadMulti[i].IsComputing) { 
                                lstThreadMulti[i].KillTheThread(); }
                        }

                        thrIsActive++;
                    }
                    else if (!lstThreadMulti[i].IsSolution)
                    {
                        if (lstThreadMulti[i].LastError == TYPE_ERROR_NEST.ERR_NO && !lstThreadMulti[i].TimeStop)
                        for (int k = 0; ; k++)
                        {   // while
                            if (_mainData.m_allGroup[_IDgroup].gaFailedLook.LockWrite(0))
                            {
                                _mainData.m_allGroup[_IDgroup].GA_nfpFailed.Add(new ONE_KEY(lstThreadMulti[i]._key)); // ' in cache lo stesso controllo c'è prima di addcache
                                _mainData.m_allGroup[_IDgroup].gaFailedLook.UnLockWrite();
                                break;
                            }
                            if (TimeStop) break;
                            if (_mainData.IsTrace && k > 0 && (k / 10) * 10 == k) {
                                System.Diagnostics.Trace.WriteLine("Group N." + _Ngroup.ToString() + " resolver N." + _IDga.ToString() + " wait gaFailedLook.LockWrite", Consts.APP_NAME); }
                        }

                        okFillNfpPairs = true;
                        okResoluzione = false;

                        lstThreadMulti.RemoveAt(i--);

                        if (lstThreadMulti.Count == 0) break;	// per sicurezza prima for        
                    }
                    else
                    {
                        thrIsTimeStopCompute++;
                    }
                    
                } // while

                if (okFillNfpPairs)
                {
                    list_nfpPairs.Clear();
                }

                cntStarted = thrIsActive;
                if (okFillNfpPairs || list_nfpPairs.Count == 0)
                {   // terminata l'esecuzione e aggiungo in cache quelli corretti
                    if(lstThreadMulti.Count > 0) { lstThreadMulti.RemoveAll(ThreadNfp.IsNULL); }
                    if (lstThreadMulti.Count == 0) { break; }
                    thrMulti = null;
                    startIsOk = true;
                    AddNfpInCache(cntNfp, ref startIsOk);
                    if (!startIsOk) { okResoluzione = false; okFillNfpPairs = true; }
                }
                else if (thrIsTimeStopCompute > cntToWait)
                {
                    thrMulti = null;
                    startIsOk = true;
                    AddNfpInCache(cntNfp, ref startIsOk);
                    if (!startIsOk) { okResoluzione = false; okFillNfpPairs = true; }
                }
            } // while

            if (lstThreadMulti != null)
            {
                lstThreadMulti.Clear();
                lstThreadMulti = null;
            }
            thrMulti = null;
            list_nfpPairs.Clear();
            if (TimeStop || _oldLock != cacheLock && _oldLock == Lock_state.LOCK_OFF)
            {
                _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
                cacheLock = Lock_state.LOCK_OFF;
            }
            else if (_oldLock != cacheLock)
            {
                bool okLock = false;
                while (!(okLock = _mainData.m_allGroup[_IDgroup].cacheLook.Lock(_oldLock, 0))) { if (TimeStop) { break; } }
                if (TimeStop || !okLock)
                { // non carico la read cache
                    if (okLock) { _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(_oldLock); }
                    _oldLock = Lock_state.LOCK_OFF;
                }
                cacheLock = _oldLock;
            }
            SetKillThread(-1);
            return (LastError == TYPE_ERROR_NEST.ERR_NO ? okResoluzione : false);
        }  // ResolOneNfpPair



        private bool AddNfpInCache(int cntNfp, ref bool okAllNfp)
        {
            okAllNfp = true;
            bool statoThrMulti = true;
            if (lstThreadMulti != null && lstThreadMulti.Count > 0)
            {
                if (lstThreadMulti.Count(ThreadNfp.IsSolutionMulti) == 0)
                {
                    return false;
                }
                statoThrMulti = false;
            }
            else if (thrMulti == null || !thrMulti.IsSolution)
            {
                return false;
            }

            // ' ok, successful calculate

            Lock_state _oldLock = cacheLock;
            if (cacheLock == Lock_state.LOCK_READ)
            {
                _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                cacheLock = Lock_state.LOCK_OFF;
            }

            bool okRetu = false;
            bool okLocked = false;
            ONE_NFPCACHE nfp_nfpCache = null;
            nlockReadWrite = 0;
            while (true)
            {
                okLocked = (cacheLock == Lock_state.LOOK_WRITE) || _mainData.m_allGroup[_IDgroup].cacheLook.LockWrite(0);	// se sono già in write non riblocco write
                if (okLocked)
                {
                    cacheLock = Lock_state.LOOK_WRITE; // messo per ricordarmi se sono già in write

                    int cntCache = _mainData.m_allGroup[_IDgroup].nfpCache.Count;
                    if (statoThrMulti)
                    {
                        if (_isThreadSingle || cntCache <= cntNfp || _mainData.m_allGroup[_IDgroup].nfpCache.FindIndex((cntNfp <= 0 || cntNfp >= cntCache) ? 0 : cntNfp - 1, x => x != null && x.key == thrMulti._key) < 0)
                        {
                            nfp_nfpCache = new ONE_NFPCACHE(thrMulti._key, thrMulti._NFPsolution, (_mainData.m_allGroup[_IDgroup].bCacheStore || _mainData.m_allGroup[_IDgroup].nfpCache.Count > 3000), _mainData.m_stDirTemp);
                            if (nfp_nfpCache.IsValid)
                            {
                                _mainData.m_allGroup[_IDgroup].nfpCache.Add(nfp_nfpCache);
                            }
                            else { okAllNfp = false; }
                        }
                        thrMulti._NFPsolution.Clear();
                        thrMulti = null; // ' da qui in poi fa parte del main thr
                    }
                    else
                    {
                        for (int i = 0; i < lstThreadMulti.Count; i++)
                        {
                            if (i >= lstThreadMulti.Count) break;
                            if (!lstThreadMulti[i].IsActive && lstThreadMulti[i].IsSolution)
                            {
                                if (_isThreadSingle || cntCache <= cntNfp || _mainData.m_allGroup[_IDgroup].nfpCache.FindIndex((cntNfp <= 0 || cntNfp >= cntCache) ? 0 : cntNfp - 1, x => x != null && x.key == lstThreadMulti[i]._key) < 0)
                                {
                                    nfp_nfpCache = new ONE_NFPCACHE(lstThreadMulti[i]._key, lstThreadMulti[i]._NFPsolution, (_mainData.m_allGroup[_IDgroup].bCacheStore || _mainData.m_allGroup[_IDgroup].nfpCache.Count > 3000), _mainData.m_stDirTemp);
                                    if (nfp_nfpCache.IsValid)
                                    {
                                        _mainData.m_allGroup[_IDgroup].nfpCache.Add(nfp_nfpCache);
                                    }
                                    else { okAllNfp = false; }
                                }
                                lstThreadMulti[i]._NFPsolution.Clear(); lstThreadMulti.RemoveAt(i--);
                            }
                        }
                    } // else
                    okRetu = true;
                    break;
                }
                if (TimeStop) { break; }
                if (_mainData.IsTrace && nlockReadWrite > 0 && (nlockReadWrite / 10) * 10 == nlockReadWrite)
                {
                    System.Diagnostics.Trace.WriteLine("Group N." + _Ngroup.ToString() + " resolver N." + _IDga.ToString() + " wait cacheLook.LockWrite", Consts.APP_NAME);
                }
                nlockReadWrite++;
            }

            if (_oldLock == cacheLock)
            {
                return okRetu;
            }


            _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(cacheLock);
            cacheLock = Lock_state.LOCK_OFF;
            if (_oldLock == Lock_state.LOCK_OFF)
            {
                return okRetu;
            }
            while (!(okLocked = _mainData.m_allGroup[_IDgroup].cacheLook.Lock(_oldLock, 0))) { if (TimeStop) { break; } }
            if (TimeStop || !okLocked)
            { // non carico la read cache
                if (okLocked) { _mainData.m_allGroup[_IDgroup].cacheLook.UnLock(_oldLock); }
                _oldLock = Lock_state.LOCK_OFF;
                okRetu = false;
            }
            cacheLock = _oldLock;
            return okRetu;

        } // AddNfpInCache


        private int GetOneKey(ONE_KEY key)
        {
            int nRet = -1;	// no found in cache
            for (int i = 0; ; i++)
            {   // while
                if (_mainData.m_allGroup[_IDgroup].cacheLook.LockRead(0))
                {
                    nRet = _mainData.m_allGroup[_IDgroup].nfpCache.FindIndex(x => x != null && x.key == key);
                    _mainData.m_allGroup[_IDgroup].cacheLook.UnLockRead();
                    break;
                }
                if (TimeStop) break;
                if (_mainData.IsTrace && i > 0 && (i / 10) * 10 == i) {
                    System.Diagnostics.Trace.WriteLine("Group N." + _Ngroup.ToString() + " resolver N." + _IDga.ToString() + " wait cacheLook.LockRead", Consts.APP_NAME); }
            }
            return nRet;
        }

        private int FindLastPlacement(int IDpart, int INDEXpart)
        {
            if (placements == null || placements.Count == 0) { return -1; }
            string sAngles = Consts.h;
            int cntToFind = placements.Count - 1;
            // ricerca fino al primo risultato limitandmi a 360 angoli diversi, quindi il ciclo a buon fine non dura mai più di 360 cicli
            do   
            {
                // ATTENZIONE come backup di un placement potrebbero che non rientrano in nessun gruppo
                int nIndex = placements.FindLastIndex(cntToFind, x => IdPolygonAll(x.part1cast, false) == IDpart);
                if (nIndex < 0) return -1;
                if (sAngles.IndexOf(Consts.h + placements[nIndex].rotation + Consts.h) < 0)
                {
                    if (IsPlaceable(INDEXpart, placements[nIndex].rotation, false)) { return nIndex; }
                    sAngles += placements[nIndex].rotation + Consts.h;
                }
                cntToFind = nIndex - 1;
            } while (cntToFind >= 0);

            return -1;
        }

        private void UpdateReqExtra(bool bOnlyCheck)
        {
            if (bOnlyCheck && !_isOfExtra && endOfReq) { return; }

            _isOfExtra = false;
            int cnt = arrFor_parts.GetLength(0), numReque = 0, numdec = 0, numNolam = 0, numNolamEx = 0;
            for (int i = 0; i < cnt; i++)
            {
                if (!bOnlyCheck && arrFor_parts[i]._numused > 0)
                {
                    if (arrFor_parts[i]._numused <= arrFor_parts[i]._numres)
                    {  // ' nessun extra
                        arrFor_parts[i]._numres -= arrFor_parts[i]._numused;
                    }
                    else if (arrFor_parts[i]._numres == 0)
                    {
                        arrFor_parts[i]._numresEx -= arrFor_parts[i]._numused;
                    }
                    else
                    {
                        numdec = arrFor_parts[i]._numused - arrFor_parts[i]._numres;
                        arrFor_parts[i]._numres = 0;
                        arrFor_parts[i]._numresEx -= numdec;
                    }
                    numNolam = arrFor_parts[i]._numres; numNolamEx = arrFor_parts[i]._numresEx;
                }
                else if (arrFor_parts[i]._numused > 0)
                {
                    numNolam = arrFor_parts[i]._numres; numNolamEx = arrFor_parts[i]._numresEx;
                    if (arrFor_parts[i]._numused <= arrFor_parts[i]._numres)
                    {  // ' nessun extra
                        numNolam -= arrFor_parts[i]._numused;
                    }
                    else if (arrFor_parts[i]._numres == 0)
                    {
                        numNolamEx -= arrFor_parts[i]._numused;
                    }
                    else
                    {
                        numdec = arrFor_parts[i]._numused - arrFor_parts[i]._numres;
                        numNolam = 0;
                        numNolamEx -= numdec;
                    }

                }
                else
                {
                    numNolam = arrFor_parts[i]._numres; numNolamEx = arrFor_parts[i]._numresEx;
                }
                numReque += numNolam;
                if (numNolamEx > 0) { _isOfExtra = true; }
            }
            if (numReque == 0) { endOfReq = true; }
        }

        private bool IsPlaceable(int INDEXpart, int rot, bool CLpart, ref int rot_uni)
        {
            rot_uni = rot;
            if (arrFor_parts[INDEXpart].arrNoPlaced == null || (CLpart && arrFor_parts[INDEXpart].arrNoPlacedCl == null))
            {
                return false;
            }

            if (rot < 0) { return true; }
            double ang = ClassGeometry._angIntToDouble(rot);
            ang = (ang >= 359.5 ? 0 : Math.Round(ang));
            int ang_uni = (int)ang;

            rot_uni = ang_uni * 1000;
            if (CLpart) { return arrFor_parts[INDEXpart].arrNoPlacedCl[ang_uni]; }
            return arrFor_parts[INDEXpart].arrNoPlaced[ang_uni];
        }

        private bool IsPlaceable(int INDEXpart, int rot, bool CLpart)
        {
            if (arrFor_parts[INDEXpart].arrNoPlaced == null || (CLpart && arrFor_parts[INDEXpart].arrNoPlacedCl == null))
            {
                return false;
            }
            if (rot < 0) { return true; }
            int rot_uni = rot;
            return IsPlaceable(INDEXpart, rot, CLpart, ref rot_uni);
        } // IsPlaceable

        private void AddNoPlaceable(int INDEXpart, int rot, bool CLpart)
        {
            if (rot < 0)
            {
                if (!CLpart) { arrFor_parts[INDEXpart].arrNoPlaced = null; }
                else { arrFor_parts[INDEXpart].arrNoPlacedCl = null; }
                return;
            }
            int rot_uni = rot;
            if (!IsPlaceable(INDEXpart, rot, CLpart, ref rot_uni)) { return; }
            int ang_uni = rot_uni / 1000;
            // ATTENZIONE: nel ricavare rot_uni in uscita su IsPlaceable
            if (!CLpart) { arrFor_parts[INDEXpart].arrNoPlaced[ang_uni] = false; }
            else { arrFor_parts[INDEXpart].arrNoPlacedCl[ang_uni] = false; }
        }

        private bool AdjustNoPlaceable()
        {
            if (useSinglePart) { return false; }

            bool isSQ = (arrFor_parts[IDXpart].arrNoPlaced == null);
            if (!isSQ && arrFor_parts[IDXpart].arrNoPlacedCl != null) { return false; }

            double dExp = _mainData.config.eps_clip * _mainData.config.eps_clip * 4; // dExp eccesso 2x di margine di errore
            dExp *= (!isSQ) ? 2.0 : 1.0;

            bool isAdjusted = false;
            int cntPart = _mainData.m_parts.Count;
            double curArea = _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(!isSQ);
            for (int i = 0; i < cntPart; i++)
            {
                if (_mainData.m_parts[i]._group != _mainData.m_allGroup[_IDgroup]._group) { continue; }
                if (i == IDXpart || arrFor_parts[i]._numres + arrFor_parts[i]._numresEx == 0) { continue; }
                if (!IsPlaceable(i, -1, false)) { continue; }
                if (!isSQ && !IsPlaceable(i, -1, true))
                { continue; }
                if (!isSQ && (_mainData.m_parts[i]._autoPairs & OnePart_pack.PACK_AUTO) == 0) { continue; }
                if ((_mainData.m_parts[i].KnowShape != _mainData.m_parts[IDXpart].KnowShape) || (short)_mainData.m_parts[i]._rotate > (short)_mainData.m_parts[IDXpart]._rotate) { continue; }
                int idPoly;
                if ((idPoly = _mainData.m_partsPolygon.FindIndex(x => x._part == i)) < 0) { continue; } // per sicurezza
                double testArea = _mainData.m_partsPolygon[idPoly].AreaPoly(!isSQ);
                double difArea = Math.Abs(curArea - testArea);
                if (difArea > dExp) { continue; }

                // ' l'area differenza è minore dell'area epsilon (o doppia se un poli è sqeezable) == c70  confronto area
                if (isSQ)
                {	// su larghezza e altezza servono questi  due confronti 
                    if (Math.Abs(_mainData.m_partsPolygon[IDXpartPoly]._bounds0.Height - _mainData.m_partsPolygon[idPoly]._bounds0.Height) > _mainData.config.eps_clip * 2) { continue; }
                    if (Math.Abs(_mainData.m_partsPolygon[IDXpartPoly]._bounds0.Width - _mainData.m_partsPolygon[idPoly]._bounds0.Width) > _mainData.config.eps_clip * 2) { continue; }
                }
                else
                {	// su larghezza e altezza servono questi  due confronti 
                    if (Math.Abs(_mainData.m_partsPolygon[IDXpartPoly]._boundsBig.Height - _mainData.m_partsPolygon[idPoly]._boundsBig.Height) > _mainData.config.eps_clip * 2) { continue; }
                    if (Math.Abs(_mainData.m_partsPolygon[IDXpartPoly]._boundsBig.Width - _mainData.m_partsPolygon[idPoly]._boundsBig.Width) > _mainData.config.eps_clip * 2) { continue; }
                }
                // posso decretare l'uguaglianza di forma con il part i-esimo, di conseguenza invalido anche le rotazioni
                AddNoPlaceable(i, -1, !isSQ);
                isAdjusted = true;
            }	// for i

            if (_mainData.IsTrace & isAdjusted)
            {
                System.Diagnostics.Trace.WriteLine("  Group N." + _Ngroup.ToString() + " resolver N." + _IDga.ToString() + " find other piece with same shape to part ", Consts.APP_NAME);
            }

            return isAdjusted;
        } // AdjustNoPlaceable

        private bool ThereIsPlace(double area)
        {   // Area > 0 if SQ
            double areaP = Math.Abs(area)/_mainData.config.ClipScaleArea;
            if (areaRes < areaP) { return false; }
            if (!usePolyres || arrFor_parts.GetLength(0) < 2) { return areaRes >= areaP; }
            return arrFor_parts[IDXpart]._polyRes >= areaP;
        } // ThereIsPlace

        private int ManyIsPlace(double area)
        {   // Area > 0 if SQ
            double areaP = Math.Abs(area)/_mainData.config.ClipScaleArea;
            if (areaRes < areaP) { return 0; }
            if (!usePolyres || arrFor_parts.GetLength(0) < 2) { return (int)(areaRes / areaP); }
            if (arrFor_parts[IDXpart]._polyRes < areaP) { return 0; }
            return (int)(arrFor_parts[IDXpart]._polyRes / areaP);
        } // ManyIsPlace



        private bool IsCornerLeft(short corner)
        {
            return (corner <= (short)PointCorner.top_left || corner > (short)PointCorner.top_right);
        } // IsCornerLeft

        private bool IsCornerRight(short corner)
        {
            return (corner == (short)PointCorner.bottom_right || corner == (short)PointCorner.top_right);
        } // IsCornerRight

        private bool IsCornerBottom(short corner)
        {
            return (corner <= (short)PointCorner.bottom_left || corner == (short)PointCorner.bottom_right || corner > (short)PointCorner.top_right);
        } // IsCornerBottom

        private bool IsCornerTop(short corner)
        {
            return (corner == (short)PointCorner.top_left || corner == (short)PointCorner.top_right);
        } // IsCornerTop
    }
}
