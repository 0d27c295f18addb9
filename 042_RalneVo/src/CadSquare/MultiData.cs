/*
 * Decides whether this machine is licensed by reading a hardware key through CadHWKey. Before its
 * first full read it also tests for a licence-switch case tied to a specific key value, the
 * assignment count, the calling assembly and files beside the executing assembly. LeggiChiave
 * caches its verdict in mIsChiave, mIsChiaveTS and mIsChiaveMIX, and repeats the hardware read
 * only when forced or when the _timeAbs interval has passed. Once bFake or bKeyLic is settled, it
 * short-circuits every later call. The TRACE define keeps the Trace.WriteLine call compiled in.
 */
#define TRACE

using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;

using RalneVo.ClassCommon;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.GalriVia;

namespace RalneVo.CadSquare
{
   #region Init
   sealed partial class MultiData
   {
      private ClassStartStop  _timeAbs;
      /// <summary>
      /// Compared with _timeAbs.StopTime() to decide when a cached hardware result must be read
      /// again; the constructor sets it to 600.
      /// </summary>
      private int             timeKeyStep;

      string m_LicenseKey;
      /// <summary>
      /// Counts LicenseKey assignments; the switch path requires exactly three.
      /// </summary>
      Int16  m_countLicense;

      #region struct x96
      CadHWKey mCadKey;
      #endregion
      #region struct FP
      bool bXXX;     // licenza switchata ?
      bool bKeyHW;   // licenza hw presente ?
      bool bKeyLic;  //       lic presente ?

      bool bFake;    // Chiave Fake ?
      #endregion

      #region Privati + proprietà interne
      private bool mIsChiave;
      private bool mIsChiaveMIX;
      private bool mIsChiaveTS;

      internal string NameCalling { private get; set; }

      internal bool ModeDemo { get; set; }

      internal bool IsTrace { get; set; }
      #endregion
      #region Proprietà interne
      internal string LicenseKey
      {
         set
         {
            m_LicenseKey = value;

            // Checked only on the very first assignment; if that one is empty, later keys are
            // never checked for the suffix.
            if (m_countLicense == 0 && !string.IsNullOrEmpty(m_LicenseKey))
            {
               if (m_LicenseKey.EndsWith("*Demo*", StringComparison.CurrentCultureIgnoreCase))
                  ModeDemo = true;
            }

            m_countLicense++;
         }
      }

      /// <summary>
      /// Each read calls LeggiChiave with bForce true, which bypasses the interval cache, though
      /// the bFake and bKeyLic shortcuts still apply.
      /// </summary>
      internal bool IsLicenseKey { get { return LeggiChiave(true, true); } }

      internal bool IsLicenseTrueShape
      {
         get { return IsLicenseKey == false ? false : mIsChiaveTS; }
      }
      internal bool IsLicenseSquareMix
      {
         // Requires both the TrueShape and mix flags, and mix is set only together with bKeyLic.
         get { return IsLicenseKey == false ? false : mIsChiaveTS & mIsChiaveMIX; }
      }
      #endregion

      internal MultiData()
      {
         timeKeyStep = 600;

         m_LicenseKey = "";
         NameCalling    = "";

         mCadKey = null;

         // If the hardware key object cannot be built, mCadKey stays null and LeggiChiave reports
         // no licence for the lifetime of this instance.
         try
         {
            mCadKey = new CadHWKey();
         }
         catch
         {
            mCadKey = null;
         }

         _timeAbs = new ClassStartStop();
      }
   }
   #endregion

   #region Leggi chiavi
   sealed partial class MultiData
   {
      #region licenza HW [riscrittura]
      internal bool LeggiChiave(bool bForce = false, bool bTimer = true)
      {
         // macchina non licenziata ?
         if (mCadKey == null || bFake)
            return false;

         // Siamo in XXX perche' abbiamo la chiave con il Guid prettamente particolare.
         if (bKeyLic == true)
            return mIsChiave;

         // abbiamo una licenza HW e non sono richiesti i controlli, per ora esco
         if (bKeyHW && !bForce)
         {
            // With a cached hardware result, the read is skipped when no timer check is asked for
            // or the interval has not yet elapsed.
            if (!bTimer || _timeAbs.StopTime() < timeKeyStep)
               return mIsChiave;
         }

         string nameDll = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

         // The switch test runs only before the first full read, because bXXX is set to true
         // afterwards.
         if(!bXXX)
         {
            #region Switch Sentinel
            if(!string.IsNullOrEmpty(m_LicenseKey)                                         &&
               string.Compare(m_LicenseKey, ClassCN.LicenseGuid, false) == 0               &&
               m_countLicense == 3                                                        &&
               File.Exists(nameDll + "\\SamsoXXX.dll")               &&
               !string.IsNullOrEmpty(NameCalling)                                         &&
               NameCalling.StartsWith("SquareCAD_TS_N2", StringComparison.CurrentCultureIgnoreCase))
            {
               bKeyLic = true;
            }

            // Demo mode survives only when the switch path was taken.
            if(bKeyLic == false)
               ModeDemo = false;
         }
         #endregion

         // Restarts the interval and clears every flag before the fresh read, so a failure leaves
         // them all false.
         _timeAbs.StartTime(0); // azzero il timerV
         mIsChiave = mIsChiaveTS = mIsChiaveMIX = false;

         bKeyHW = false;

         int nRes = -1;
         string strFeatures = string.Empty;
         // A non-positive product code marks the key as fake for good, since bFake makes each
         // later call return false.
         long codeProt = CadTitkositott.PTYYY(ClassCC.ProductGuid);
         if(codeProt > 0)
         {
            // A negative result leaves every flag false without marking the key as fake, so a
            // later call tries again.
            if ((nRes = mCadKey.ProductFeature("a16061699b7c4316bacbcb3515d045f3", "175c395814893cdb72ddad7917cd5338", codeProt, ref strFeatures)) >= 0)
            {
               string[] strWords = null;

               // Features arrive as a ';' list. For example, fields whose CastToInt values are 0,
               // 0, 1, 0 pass the check below, and because field 2 is positive they also grant
               // TrueShape once ReadTypeKey returns 1.
               if(!string.IsNullOrEmpty(strFeatures))
                  strWords = strFeatures.Split(new char[] {';'});

               // Dongle valido e chiave valida per il prog. o almeno per il multiformato (sweep)
               if(strWords != null && strWords.Length > 3 &&
                  CadType.CastToInt(strWords[0], 0) <= 0 && CadType.CastToInt(strWords[3], 0) <= 0 &&
                  (CadType.CastToInt(strWords[1], 0) > 0 || CadType.CastToInt(strWords[2], 0) > 0))
               {
                  // Lettura di chiave HW reale e non di default
                  if(mCadKey.ReadTypeKey("a16061699b7c4316bacbcb3515d045f3") == 1)
                     mIsChiave = true;

                  if(mIsChiave && CadType.CastToInt(strWords[2], 0) > 0)
                  {
                     mIsChiaveTS = true;

                     if(bKeyLic)
                        mIsChiaveMIX = true;
                  }
               }
               else
               {
                  // Features that fail the check mark the key as fake and cancel the switch path.
                  bFake = true;
                  bKeyLic = false;
               }
            }

            if(mIsChiave)
               bKeyHW = true;
         }
         else
         {
            bFake = true;
            bKeyLic = false;
            ModeDemo = false;
         }

         bXXX = true;

         // Without a hardware licence, the switch path still grants all three flags if both files
         // exist or demo mode is on.
         if(mIsChiave)
            ModeDemo = false;
         else
         if(!mIsChiave && bKeyLic)
         {
            if(!File.Exists(nameDll + "\\SamsoXXX.cfg") ||
               !File.Exists(nameDll + "\\sm98x_32.dll"))
            {
               if(!ModeDemo)
                  bKeyLic = false;
            }

            if(bKeyLic)
               mIsChiave = mIsChiaveTS = mIsChiaveMIX = true;
         }

         // The first matching case picks the trace text; if none matches, an empty message is
         // written.
         if(IsTrace)
         {
            string strMsgTrace = "";
            if(bFake)
               strMsgTrace = "Chiave fake !";
            else
            if(!mIsChiave)
               strMsgTrace = "Macchina non licenziata";
            else
            if(!bKeyHW && bKeyLic && !ModeDemo)
               strMsgTrace = "Licenza SP versione Lock-1, si puo' continuare";
            else
            if(!bKeyHW && bKeyLic && ModeDemo)
               strMsgTrace = "Licenza SP versione Lock-1 DEMO, si puo' continuare";
            else
            if(bKeyHW && bKeyLic)
               strMsgTrace = "Chiave Lock-1 + Sentinel SP, ok tutto e' OK";
            else
            if(bKeyHW && !bKeyLic)
               strMsgTrace = "Chiave Lock-1 valida";

            Trace.WriteLine("LeggiChiaveTimer() - " + strMsgTrace);
         }

         return mIsChiave;
      }
     #endregion
   }
   # endregion
}
