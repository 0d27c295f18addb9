/*
 * Models one hole operation taken from a row of the piece matrix and decides whether two holes can
 * be treated alike. ConfrontaQuoteRallentamento, ConfrontaVelocita and VerificaStepForatura each
 * compare one group of values against a tolerance. ConfrontaVelocita does not read the row values
 * directly: it goes through the GetVelocita methods, which use the row's value when it is
 * positive, then the tool's value, and for the slowdown speeds finally a percentage of the working
 * feed taken from the machine settings. The nested comparer orders holes by face, then by X and Y.
 */
using System;
using System.Collections.Generic;
using RalneVo.CadOpti.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.CnCadOpti
{
    class Foro : Lavorazione
    {
        /// <summary>
        /// Tool list for a hole that absorbed other matched holes.
        /// ListaLavorazioni.MatchaForiAssociati fills it with tool numbers joined by ';'. Clone
        /// does not copy it, so a clone starts empty.
        /// </summary>
        internal string _stTools;

        internal Foro() : base() { _stTools = string.Empty; }
        internal Foro(CommonSet ProgrInfo, RowMxPezzoIn RowPzIn, int LineaRowPzIn)
            : base(ProgrInfo, RowPzIn, LineaRowPzIn)
        {
            _stTools = string.Empty;
        }

        internal Foro Clone()
        {
            // Only the line index, row, Pt0 and _matVersor are carried over. Every other field
            // keeps the value set by the parameterless constructor.
            Foro Forocl = new Foro()
                {
                    LineaMxPezzoIn = this.LineaMxPezzoIn,
                    RigaMx = this.RigaMx,
                    Pt0 = this.Pt0,
                    _matVersor = this._matVersor,
                };
            return Forocl;
        }
        
        /// <summary>
        /// Returns true only when both QRE and QRU are within qEps. For example, with qEps 0.1, QRE
        /// 5.00 against 5.08 passes, but 5.00 against 5.2 fails.
        /// </summary>
        internal bool ConfrontaQuoteRallentamento(Foro ForoToCompare,  double qEps)
        {
            if ((Math.Abs(this.RigaMx.QRE - ForoToCompare.RigaMx.QRE) > qEps)
                || (Math.Abs(this.RigaMx.QRU - ForoToCompare.RigaMx.QRU) > qEps))
                return false;
            return true;
        }
        /// <summary>
        /// Each hole resolves its speeds through its own tool, so holes on different tools can
        /// still compare equal. The tolerances are 0.001 for the working feed, 0.01 for both
        /// slowdown speeds and 10 for RPM, and the first mismatch returns false. For example, 3000
        /// against 3010 RPM is equal, but 3000 against 3011 differs.
        /// </summary>
        internal bool ConfrontaVelocita(TecnoMacchina TecnoMac, TecnoMandrino TecnoMandrCurr, Foro ForoToCompare,
            TecnoMandrino TecnoMandrToCompare)
        {
            double currVelocitaLavoro = this.GetVelocitaLavoro(TecnoMac, TecnoMandrCurr);
            double stepVelocitaLavoro = ForoToCompare.GetVelocitaLavoro(TecnoMac, TecnoMandrToCompare);
            if (Math.Abs(currVelocitaLavoro - stepVelocitaLavoro) > 0.001)
                return false;

            double currVelocitaRallIn = this.GetVelocitaRallIn(TecnoMac, TecnoMandrCurr);
            double stepVelocitaRallIn = ForoToCompare.GetVelocitaRallIn(TecnoMac, TecnoMandrToCompare);
            if (Math.Abs(currVelocitaRallIn - stepVelocitaRallIn) > 0.01)
                return false;

            double currVelocitaRallOut = this.GetVelocitaRallOut(TecnoMac, TecnoMandrCurr);
            double stepVelocitaRallOut = ForoToCompare.GetVelocitaRallOut(TecnoMac, TecnoMandrToCompare);
            if (Math.Abs(currVelocitaRallOut - stepVelocitaRallOut) > 0.01)
                return false;

            double currVelocitaRotazione = this.GetVelocitaRotazioneRPM(TecnoMac, TecnoMandrCurr);
            double stepVelocitaRotazione = ForoToCompare.GetVelocitaRotazioneRPM(TecnoMac, TecnoMandrToCompare);
            if (Math.Abs(currVelocitaRotazione - stepVelocitaRotazione) > 10)
                return false;

            return true;
        }

        /// <summary>
        /// A non-positive row VelLav falls back to the tool feed. If that is also non-positive, the
        /// result is clamped to 0, so it is never negative.
        /// </summary>
        internal double GetVelocitaLavoro(TecnoMacchina TecnoMac, TecnoMandrino TecnoMandr)
        {
            double vel = this.RigaMx.VelLav;
            if (vel <= 0)
                vel = TecnoMandr.feed;
            if (vel <= 0)
                vel = 0;

            return vel;
        }
        /// <summary>
        /// The fallback order is row VelRE, then the tool feed_in, then working feed × PercRallIn /
        /// 100. For example, with both values at 0, a working feed of 2000 and 50 percent, the
        /// result is 1000.
        /// </summary>
        internal double GetVelocitaRallIn(TecnoMacchina TecnoMac, TecnoMandrino TecnoMandr)
        {
            double vel = this.RigaMx.VelRE;
            if (vel <= 0)
                vel = TecnoMandr.feed_in;
            if (vel <= 0)
                vel = this.GetVelocitaLavoro(TecnoMac,TecnoMandr) * (double)TecnoMac.PercRallIn / 100.0;

            return vel;
        }
        /// <summary>
        /// This uses row VelRU, then the tool's feed_in, then the working feed scaled by
        /// PercRallOut. A percentage of 0 yields 0.
        /// </summary>
        internal double GetVelocitaRallOut(TecnoMacchina TecnoMac, TecnoMandrino TecnoMandr)
        {
            double vel  = this.RigaMx.VelRU;
            if (vel <= 0)
                vel = TecnoMandr.feed_in;
            if (vel <= 0)
                vel = this.GetVelocitaLavoro(TecnoMac,TecnoMandr) * (double)TecnoMac.PercRallOut / 100.0;

            return vel;
        }
        /// <summary>
        /// The tool feedRPM is used when the row RPM is non-positive. Unlike the feed, it is not
        /// clamped, so a non-positive tool value is returned as is.
        /// </summary>
        internal int GetVelocitaRotazioneRPM(TecnoMacchina TecnoMacc, TecnoMandrino TecMandr)
        {
            int vel = this.RigaMx.VelRot;
            if (vel <= 0)
            {
                vel = TecMandr.feedRPM;
            }
            return vel;

        }

        /// <summary>
        /// Only the Z of Qp is compared, so X and Y may differ freely.
        /// </summary>
        internal bool VerificaStepForatura(Foro ForoToCompare, double qEps)
        {
            if (Math.Abs(this.RigaMx.Qp.z - ForoToCompare.RigaMx.Qp.z) > qEps)
                return false;
            else
                return true;
        }

        /// <summary>
        /// When faces match or _flgIgnoraFacce is set, holes sort by X ascending, then Y
        /// descending, treating coordinates within 0.001 as equal. Otherwise the lower Faccia comes
        /// first. For example, (1,5) against (1,8) on the same face gives 1, so (1,8) sorts first.
        /// </summary>
        internal class OrdinaXcrescYdecr : IComparer<Foro>
        {
            private bool _flgIgnoraFacce; 
            internal OrdinaXcrescYdecr(bool FlgIgnoraFacce)
            {
                _flgIgnoraFacce = FlgIgnoraFacce;
            }
            int IComparer<Foro>.Compare(Foro a, Foro b)
            {
                int esito =0 ;

                if (a.RigaMx.Faccia == b.RigaMx.Faccia || _flgIgnoraFacce)
                {
                    if (Math.Abs(a.RigaMx.Qp.x - b.RigaMx.Qp.x) < 0.001)
                    {
                        if (Math.Abs(a.RigaMx.Qp.y - b.RigaMx.Qp.y) < 0.001)
                            esito = 0;
                        else
                            if (a.RigaMx.Qp.y > b.RigaMx.Qp.y) 
                                esito = -1;
                            else
                                esito = 1;
                    }
                    else
                        if (a.RigaMx.Qp.x > b.RigaMx.Qp.x)
                            esito = 1;
                        else
                            esito = -1;

                }
                else
                {
                    if (a.RigaMx.Faccia > b.RigaMx.Faccia)
                        esito = 1;
                    else
                        esito = -1;
                }

                return esito;
            }
        }
    }
}
