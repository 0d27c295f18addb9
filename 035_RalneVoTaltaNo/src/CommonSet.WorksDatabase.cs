/*
 * Precomputes and queries per-work metadata for the shared work catalogue mCadWorks, keeping the
 * current work in the shared static field mCadWork. SpecialInDBWorks visits each work once and
 * stores derived values in its numeric auxiliary slots 1–7 and string slots 1–3. It also fills
 * shared delimited lists of setup and point work codes, the node list mDBnodes, and the first
 * parameter formats found. The IsValidWork overloads load a work into mCadWork by numeric or
 * format code, reusing it when it already matches, and reject disabled works. TestModeInsLav,
 * ReplaceMsgLav and GetTecnoParam call IsValidWork first and then read mCadWork, so the slot
 * values they see are the ones SpecialInDBWorks wrote.
 */
using enViewMode = RalneVo.CadModel.v2.enViewMode;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadGeos.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadSquare;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadLabel;
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{
   internal static partial class CommonSet
   {
      /// <summary>
      /// Rebuilds every work's auxiliary slots and the shared summary fields from scratch, leaving
      /// mCadWork on the last work read; run it again whenever the catalogue or the palette data
      /// changes.
      /// </summary>
      static internal void SpecialInDBWorks()
      {
         mEnQuota = 0;
         mCopQuota = 0;
         mEnCodeJ = 0;
         mEnClient = 0;
         // Starts with a single separator so every node appended below is enclosed by separators
         // on both sides, which makes the IndexOf(separator + node + separator) test an
         // exact-token match.
         mDBnodes = string.Concat(Cyr.UOM);

         mSetupWorks = string.Empty;
         mPointWorks = string.Empty;

         // Each of these keeps the format of the first work that has the matching parameter;
         // clearing them lets the loop take the first match again.
         stAsciiMac = string.Empty;
         stAsciiGroup = string.Empty;
         stAsciiSGroup = string.Empty;
         stAsciiTool = string.Empty;
         stAsciiFi = string.Empty;
         stAsciiPriority = string.Empty;

         string stAux = string.Empty;
         string codAscii = string.Empty;
         string stNode = string.Empty;

         int k = 0;

         int n = 0, m, o, s, t;
         short nTotWorks = (short)mCadWorks.CountWorks;

         // With no works this returns before the final default, so stAsciiFi stays empty instead
         // of "#".
         if (nTotWorks == 0)
            return;

         for (n = 1; n <= nTotWorks; n++)
         {
            mCadWork = mCadWorks.GetWork((short)n);

            if (mCadWork == null)
               continue;

            // String slot 3 is cleared for every non-null work, including disabled ones.
            mCadWork.WriteAuxSWork(3, string.Empty);

            // Slot 1 visibility level: 0 is shown, -1 hidden, MinLevelMacro reserved to that
            // level, -2 set by the NCA fallback below; a YES work gets MinLevelMacro only when the
            // level is not essential.
            m = 0;
            if (mCadWork.Abilita == enKindWnd.K_CADWND_NO)
               m = -1;
            else if (mCadWork.Abilita == enKindWnd.K_CADWND_YES
             && !IsLevelEssential())
               m = CadPezzo.MinLevelMacro;
            else if (mCadWork.Abilita == enKindWnd.K_CADWND_YES
             && IsLevelEssential())
               m = -1;

            stNode = mCadWork.FieldDescrAux(Cyr.TCL).ToUpperInvariant();
            // A missing or unlisted node overrides the level chosen above; with the account flag
            // and no TCL node, a valid NCA node gives -2 whatever Abilita says.
            if (m_IsAccountPrinefen
             && string.IsNullOrEmpty(stNode))
            {
               stNode = mCadWork.FieldDescrAux(Cyr.NCA).ToUpperInvariant();
               if (string.IsNullOrEmpty(stNode) || mPaletteNodes.IndexOf(string.Concat(Cyr.UOM, stNode, Cyr.UOM)) < 0)
                  m = -1;
               else
                  m = -2;
            }
            else if (string.IsNullOrEmpty(stNode) || mPaletteNodes.IndexOf(string.Concat(Cyr.UOM, stNode, Cyr.UOM)) < 0)
               m = -1;

            // Only works still at level 0 are checked against the palette's switched-off code
            // lists.
            if (m == 0)
            {
               // Scans at most 30 entries and stops at the first empty node, which marks the end
               // of the table, or at the first entry with this node, whether or not the code is
               // listed.
               for (k = 0; k < 30; k++)
               {
                  if (string.IsNullOrEmpty(arrPaletteDB[k].stNode))
                     break;

                  if (arrPaletteDB[k].stNode != stNode)
                     continue;

                  if (string.IsNullOrEmpty(arrPaletteDB[k].stCodesOff))
                     break;

                  // Wrapping the list in separators lets the first and last codes match too, and
                  // searching for separator+code+separator keeps code 20 from matching inside
                  // 2020.
                  if ((string.Concat(Cyr.UOM, arrPaletteDB[k].stCodesOff, Cyr.UOM)).IndexOf(string.Concat(Cyr.UOM, mCadWork.Codice.ToString(), Cyr.UOM)) >= 0)
                     m = CadPezzo.MinLevelMacro;
                  break;
               }
            }

            // These checks run last, so they can hide works 2020 and 2021 even when an earlier
            // step gave -2 or MinLevelMacro.
            if (mCadWork.Codice == 2020)
            {
               if (!mEnSecSide0
                || mEnF0_Auto == 0
                || !IsLevelProfessional())
                  m = -1;
            }
            else if (mCadWork.Codice == 2021)
               if (mSubSide == 0
                || (!mEnSecSide0 && mSubSide == 1))
                  m = -1;

            mCadWork.WriteAuxNWork(1, m);
            // Adds each distinct non-empty node once, keeping the trailing-separator form so later
            // lookups still match exactly.
            if (!string.IsNullOrEmpty(stNode)
             && mDBnodes.IndexOf(string.Concat(Cyr.UOM, stNode, Cyr.UOM)) < 0)
               mDBnodes = string.Concat(mDBnodes, stNode, Cyr.UOM);

            // Disabled works keep only slot 1 and string slot 3 from this pass; none of the slots
            // below is written for them.
            if (mCadWork.Abilita != enKindWnd.K_CADWND_NO)
            {
               if (mCadWork.Codice == 2007
                || mCadWork.Codice == 2008
                || mCadWork.Codice == 2015)
                  mEnCodeJ = 1;

               if (mCadWork.Codice == 5000)
                  mEnClient = 1;

               // m is still the slot 1 level here, so only fully visible works get slot 2 and feed
               // the setup and point lists.
               if (m == 0)
               {
                  m = 0;
                  // Slot 2 is a bit set: 3 for a setup work whose setup side initialises, 2 for a
                  // point work whose point side initialises, 0 otherwise.
                  if (mCadWork.Tipo == enTipoLav.K_TWORK_SETUP
                   && mCadPiece.InitSetupSide(-1, mCadWork.Codice, "", "", 1))
                     m = 3;
                  else if (mCadWork.Tipo == enTipoLav.K_TWORK_POINT
                   && mCadPiece.InitPointSide(-1, mCadWork.Codice, "", "", 1))
                     m = 2;

                  mCadWork.WriteAuxNWork(2, m);

                  // Because 3 has both bits, a setup work is appended to mSetupWorks and
                  // mPointWorks; a point work (2) only to mPointWorks.
                  if ((m & 1) > 0)
                     mSetupWorks = string.Concat(mSetupWorks, mCadWork.Codice, Cyr.UOM);

                  if ((m & 2) > 0)
                     mPointWorks = string.Concat(mPointWorks, mCadWork.Codice, Cyr.UOM);

                  if (m > 0)
                  {
                     // The Length check keeps the first work that exposes parameter 201 outside
                     // relief view mode; the same pattern repeats for 203, 204, 205, 1002 and 57.
                     if (stAsciiMac.Length == 0
                      && mCadWork.SetParameter(enEdiPosition.eMacro, 201)
                      && mCadWork.ViewParameter != enViewMode.eRilievo)
                        stAsciiMac = mCadWork.AsciiParameter;

                     if (stAsciiGroup.Length == 0
                      && mCadWork.SetParameter(enEdiPosition.eMacro, 203)
                      && mCadWork.ViewParameter != enViewMode.eRilievo)
                        stAsciiGroup = mCadWork.AsciiParameter;

                     if (stAsciiSGroup.Length == 0
                      && mCadWork.SetParameter(enEdiPosition.eMacro, 204)
                      && mCadWork.ViewParameter != enViewMode.eRilievo)
                        stAsciiSGroup = mCadWork.AsciiParameter;

                     if (stAsciiTool.Length == 0
                      && mCadWork.SetParameter(enEdiPosition.eMacro, 205)
                      && mCadWork.ViewParameter != enViewMode.eRilievo)
                        stAsciiTool = mCadWork.AsciiParameter;

                     if (stAsciiFi.Length == 0
                      && mCadWork.SetParameter(enEdiPosition.eMacro, 1002)
                      && mCadWork.ViewParameter != enViewMode.eRilievo)
                        stAsciiFi = mCadWork.AsciiParameter;

                     if (stAsciiPriority.Length == 0
                      && mCadWork.SetParameter(enEdiPosition.eMacro, 57)
                      && mCadWork.ViewParameter != enViewMode.eRilievo)
                        stAsciiPriority = mCadWork.AsciiParameter;
                  }
               }

               // Slot 3 is 1 when inserting the work needs the key check in TestModeInsLav.
               m = 0;
               if (mCadWork.Tipo == enTipoLav.K_TWORK_FIXTURE)
               {
                  if (mCadWork.SetParameter(enEdiPosition.eMacro, 8140)
                   || mCadWork.SetParameter(enEdiPosition.eMacro, 8170)
                   || mCadWork.SetParameter(enEdiPosition.eMacro, 8117))
                     m = 1;

                  else
                     if (mCadWork.SetParameter(enEdiPosition.eMacro, 8098))
                  {
                     stNode = mCadWork.DefaultParameter;
                     // A fixture whose parameter 8098 default contains NOU also becomes mCopQuota,
                     // so the last such work in the loop wins.
                     if (stNode.IndexOf(Cyr.NIN) >= 0)
                        m = 1;

                     if (stNode.IndexOf(Cyr.NOU) >= 0)
                     {
                        m = 1;
                        mCopQuota = mCadWork.Codice;
                     }
                  }
               }

               // Codes in the 2701–2800 range, as tested by IsInRange, are flagged whatever their
               // type.
               if (IsInRange(mCadWork.Codice, 2701, 2800, true))
                  m = 1;

               mCadWork.WriteAuxNWork(3, m);

               // Slot 4 is a bit mask over three editable parameters: bit 1 for o, 2 for s, 4 for
               // t; for example, editable o and t give 1 + 4 = 5.
               m = 0;
               o = 0;
               s = 0;
               t = 0;

               // Fixtures use 8020–8022 only when parameter 8098 has a non-empty default;
               // multi-operation works keep o, s and t at 0, so their mask is 0.
               if (mCadWork.Tipo == enTipoLav.K_TWORK_FIXTURE)
               {
                  if (mCadWork.SetParameter(enEdiPosition.eMacro, 8098)
                   && mCadWork.DefaultParameter != string.Empty)
                  { o = 8020; s = 8021; t = 8022; }
               }
               else
                  if (mCadWork.Tipo != enTipoLav.K_TWORK_MULTIOP)
               { o = 1; s = 2; t = 3; }

               if (o > 0
                && mCadWork.SetParameter(enEdiPosition.eMacro, o)
                && mCadWork.ViewParameter == enViewMode.eEditable)
                  ++m;

               if (s > 0
                && mCadWork.SetParameter(enEdiPosition.eMacro, s)
                && mCadWork.ViewParameter == enViewMode.eEditable)
                  m += 2;

               if (t > 0
                && mCadWork.SetParameter(enEdiPosition.eMacro, t)
                && mCadWork.ViewParameter == enViewMode.eEditable)
                  m += 4;

               mCadWork.WriteAuxNWork(4, m);

               // Slot 5 uses the same bit scheme for parameters 8121–8123, filled only for line
               // and arc works.
               m = 0;
               if (mCadWork.Tipo == enTipoLav.K_TWORK_LINE
                || mCadWork.Tipo == enTipoLav.K_TWORK_ARC)
               {
                  if (mCadWork.SetParameter(enEdiPosition.eMacro, 8121)
                   && mCadWork.ViewParameter == enViewMode.eEditable)
                     ++m;

                  if (mCadWork.SetParameter(enEdiPosition.eMacro, 8122)
                   && mCadWork.ViewParameter == enViewMode.eEditable)
                     m += 2;

                  if (mCadWork.SetParameter(enEdiPosition.eMacro, 8123)
                   && mCadWork.ViewParameter == enViewMode.eEditable)
                     m += 4;
               }

               mCadWork.WriteAuxNWork(5, m);

               // Slot 6 is 1 when the UPA field has any text; slot 7 holds the colour named by
               // UCO, or -1 by default.
               m = mCadWork.FieldDescrAux(Cyr.UPA).Length;
               mCadWork.WriteAuxNWork(6, m > 0 ? 1 : 0);

               m = NameToColor(mCadWork.FieldDescrAux(Cyr.UCO), -1);
               mCadWork.WriteAuxNWork(7, m);

               // String slot 1 is written only when DefaultApplica is set; otherwise it keeps
               // whatever value it already had.
               if (!string.IsNullOrEmpty(mCadWork.DefaultApplica))
               {
                  stAux = "";
                  // o is reused here: 1 for line and arc works, which restricts the fields below
                  // to those with nEnProfilo > 0.
                  if (mCadWork.Tipo != enTipoLav.K_TWORK_LINE
                   && mCadWork.Tipo != enTipoLav.K_TWORK_ARC)
                     o = 0;
                  else
                     o = 1;


                  if (mFieldL.nValMax > 0)
                  {
                     if (o == 0 || mFieldL.nEnProfilo > 0)
                     {
                        // For each sized field, the default is parsed as an integer and appended
                        // as prefix + number + ENV only if it lies in 1..nValMax; for example,
                        // with nValMax 4, "3" is kept and "0" or "7" is dropped.
                        codAscii = mCadWork.FieldDefaultApplica(Cyr.L);

                        if (codAscii != string.Empty)
                        {
                           m = CadType.CastToInt(codAscii, -1);

                           if (m > 0 && m <= mFieldL.nValMax)
                              stAux = string.Concat(stAux, Cyr.BGV, m.ToString(), Cyr.ENV);
                        }
                     }
                  }

                  if (mFieldB.nValMax > 0)
                  {
                     if (o == 0 || mFieldB.nEnProfilo > 0)
                     {
                        codAscii = mCadWork.FieldDefaultApplica(Cyr.B);

                        if (codAscii != string.Empty)
                        {
                           m = CadType.CastToInt(codAscii, -1);

                           if (m > 0 && m <= mFieldB.nValMax)
                              stAux = string.Concat(stAux, Cyr.ACB, m.ToString(), Cyr.ENV);
                        }
                     }
                  }

                  if (mFieldO.nValMax > 0)
                  {
                     if (o == 0 || mFieldO.nEnProfilo > 0)
                     {
                        codAscii = mCadWork.FieldDefaultApplica(Cyr.O);

                        if (codAscii != string.Empty)
                        {
                           m = CadType.CastToInt(codAscii, -1);

                           if (m > 0 && m <= mFieldO.nValMax)
                              stAux = string.Concat(stAux, Cyr.AXB, m.ToString(), Cyr.ENV);
                        }
                     }
                  }

                  if (mFieldM.nValMax > 0)
                  {
                     if (o == 0 || mFieldM.nEnProfilo > 0)
                     {
                        codAscii = mCadWork.FieldDefaultApplica(Cyr.M);

                        if (codAscii != string.Empty)
                        {
                           m = CadType.CastToInt(codAscii, -1);

                           if (m > 0 && m <= mFieldM.nValMax)
                              stAux = string.Concat(stAux, Cyr.ACX, m.ToString(), Cyr.ENV);
                        }
                     }
                  }

                  if (mFieldK.nValMax > 0)
                  {
                     if (o == 0 || mFieldK.nEnProfilo > 0)
                     {
                        codAscii = mCadWork.FieldDefaultApplica(Cyr.K);

                        if (codAscii != string.Empty)
                        {
                           m = CadType.CastToInt(codAscii, -1);

                           if (m > 0 && m <= mFieldK.nValMax)
                              stAux = string.Concat(stAux, Cyr.AXK, m.ToString(), Cyr.ENV);
                        }
                     }
                  }

                  if (mFieldK1.nValMax > 0)
                  {
                     if (o == 0 || mFieldK1.nEnProfilo > 0)
                     {
                        codAscii = mCadWork.FieldDefaultApplica(Cyr.K1);

                        if (codAscii != string.Empty)
                        {
                           m = CadType.CastToInt(codAscii, -1);

                           if (m > 0 && m <= mFieldK1.nValMax)
                              stAux = string.Concat(stAux, Cyr.ACZ, m.ToString(), Cyr.ENV);
                        }
                     }
                  }

                  if (mFieldK2.nValMax > 0)
                  {
                     if (o == 0 || mFieldK2.nEnProfilo > 0)
                     {
                        codAscii = mCadWork.FieldDefaultApplica(Cyr.K2);

                        if (codAscii != string.Empty)
                        {
                           m = CadType.CastToInt(codAscii, -1);

                           if (m > 0 && m <= mFieldK2.nValMax)
                              stAux = string.Concat(stAux, Cyr.AYZ, m.ToString(), Cyr.ENV);
                        }
                     }
                  }

                  // N is added only for non-line/arc works, lowercased, with no range check and no
                  // ENV terminator.
                  if (mFieldN.nValMax > 0 && o == 0)
                  {
                     codAscii = mCadWork.FieldDefaultApplica(Cyr.N);

                     if (codAscii != string.Empty)
                        stAux = string.Concat(stAux, Cyr.AYB, codAscii.ToLowerInvariant());
                  }

                  // This property string is what TestModeInsLav hands back as szProperties.
                  mCadWork.WriteAuxSWork(1, stAux.Length > 0 ? stAux.Trim() : string.Empty);
               }

               // Clearing string slot 2 lets ReplaceMsgLav translate this work's texts, since it
               // skips a work whose slot holds a positive integer.
               mCadWork.WriteAuxSWork(2, string.Empty);
            }
         }

         // "#" is the fallback when no enabled work supplied parameter 1002.
         if (stAsciiFi.Length == 0)
            stAsciiFi = "#";
      }


      /// <summary>
      /// Loads the work with code codOp into mCadWork unless it is already there, and returns true
      /// only for enabled works; a non-positive code clears mCadWork.
      /// </summary>
      static internal bool IsValidWork(Int16 codOp, bool bView = false)
      {
         if (codOp <= 0)
         {
            mCadWork = null;

            return false;
         }

         if (mCadWork == null || mCadWork.Codice != codOp)
         {
            mCadWork = mCadWorks.ReadWork(codOp);

            if (mCadWork == null)
               return false;
         }

         if (mCadWork.Abilita == enKindWnd.K_CADWND_NO)
            return false;

         // With bView set, only a work whose Abilita is neither K_CADWND_NO nor K_CADWND_YES
         // passes.
         if (bView && mCadWork.Abilita == enKindWnd.K_CADWND_YES)
            return false;

         return true;
      }

      /// <summary>
      /// Same checks as the numeric overload, but looks the work up by its format string and
      /// reports its code through codOp only on success.
      /// </summary>
      static internal bool IsValidWork(string codAscii, bool bView, ref Int16 codOp)
      {
         codOp = 0;

         if (string.IsNullOrEmpty(codAscii))
         {
            mCadWork = null;

            return false;
         }

         // A cached work with another format is dropped so ReadWorkAscii is called; if the lookup
         // fails, mCadWork stays null.
         if (mCadWork != null
          && mCadWork.FormatoAscii != codAscii)
            mCadWork = null;

         if (mCadWork == null)
            mCadWork = mCadWorks.ReadWorkAscii(codAscii);

         if (mCadWork == null)
            return false;

         if (mCadWork.Abilita == enKindWnd.K_CADWND_NO)
            return false;

         if (bView
          && mCadWork.Abilita == enKindWnd.K_CADWND_YES)
            return false;

         codOp = mCadWork.Codice;

         return true;
      }

      /// <summary>
      /// Convenience overload for callers that need only the validity result, not the code.
      /// </summary>
      static internal bool IsValidWork(string codAscii, bool bView)
      {
         Int16 n = 0;
         return IsValidWork(codAscii, bView, ref n);
      }



      /// <summary>
      /// Reports whether work codOp may be inserted, returning its stored property string and
      /// whether insertion may confirm itself.
      /// </summary>
      static internal bool TestModeInsLav(Int16 codOp, IWin32Window owner, bool bVerbose, ref string szProperties, ref bool bAutoConfirme)
      {
         // Outputs are reset first, so on any false return szProperties is empty and bAutoConfirme
         // is false.
         szProperties = string.Empty;
         bAutoConfirme = false;

         if (!IsValidWork(codOp, false))
            return false;

         // Slot 3 was set by SpecialInDBWorks; flagged works need LeggiChiave to succeed, and a
         // failure there blocks insertion.
         if (mCadWork.ReadAuxNWork(3) > 0L
          && !LeggiChiave(owner, true, bVerbose, true))
            return false;

         szProperties = mCadWork.ReadAuxSWork(1);

         // Auto-confirm requires both the global switch and a YAC field that parses to a positive
         // integer.
         if (mbLavEntryAutoIns)
         {
            string stAux = mCadWork.FieldModoApplica(Cyr.YAC).ToUpperInvariant();

            if (!string.IsNullOrEmpty(stAux)
             && CadType.CastToInt(stAux, -1) > 0)
               bAutoConfirme = true;
         }

         return true;
      }

      static internal bool TestModeInsLav(Int16 codOp, IWin32Window owner, bool bVerbose, ref string szProperties)
      {
         bool bAutoConfirme = false;

         return TestModeInsLav(codOp, owner, bVerbose, ref szProperties, ref bAutoConfirme);
      }

      /// <summary>
      /// Replaces the work name and every parameter name with the message looked up through
      /// WorkIdMess, passing the current text alongside the id.
      /// </summary>
      static internal void ReplaceMsgLav(Int16 codOp)
      {
         // Nothing is translated when nIdMessWorks is 0, or for a work whose string slot 2 holds a
         // positive integer.
         if (nIdMessWorks == 0)
            return;

         if (!IsValidWork(codOp, false))
            return;

         if (CadType.CastToInt(mCadWork.ReadAuxSWork(2), 0) > 0)
            return;

         // mUseRealRTL is off during the lookups and set to true afterwards, whatever its earlier
         // value.
         mUseRealRTL = false;

         mCadWork.NomeLavorazione = LeggiMessaggio(WorkIdMess(mCadWork.NomeLavorazione), mCadWork.NomeLavorazione, false);

         enEdiPosition nPos = enEdiPosition.eFirst;

         #region
         // SetParameter with eFirst and then eNext walks the parameter list and returns false
         // after the last one, which ends the loop.
         while (mCadWork.SetParameter(nPos, 0))
         {
            nPos = enEdiPosition.eNext;
            mCadWork.NomeParameter = LeggiMessaggio(WorkIdMess(mCadWork.NomeParameter), mCadWork.NomeParameter, false);
         }
         #endregion

         mUseRealRTL = true;

         return;
      }
      
      /// <summary>
      /// Finds the first parameter of work codOp whose rules carry a field X equal to tecname,
      /// ignoring case, and returns its KindParameter; 0 means not found or invalid input.
      /// </summary>
      static internal int GetTecnoParam(Int16 codOp, string tecname)
      {
         if (codOp <= 0
          || string.IsNullOrEmpty(tecname))
            return 0;

         if (!IsValidWork(codOp, false))
            return 0;

         string stAux = string.Empty;
         string tecAux = string.Empty;

         #region
         for (enEdiPosition nPos = enEdiPosition.eFirst; mCadWork.SetParameter(nPos, 0); nPos = enEdiPosition.eNext)
         {
            // Parameters with KindParameter <= 0 are skipped, so a positive return value always
            // identifies a real match.
            int i = mCadWork.KindParameter;
            if (i <= 0)
               continue;

            stAux = mCadWork.RulesParameter;
            if (string.IsNullOrEmpty(stAux))
               continue;

            // Pulls the text after Cyr.X up to Cyr.ENV from the rules string into tecAux.
            CadStr.SbufToOneField(stAux, Cyr.X, Cyr.ENV, ref tecAux);

            if (!string.IsNullOrEmpty(tecAux)
             && string.Compare(tecAux, tecname, StringComparison.InvariantCultureIgnoreCase) == 0)
               return i;
         }
         #endregion

         return 0;
      }
   }
}
