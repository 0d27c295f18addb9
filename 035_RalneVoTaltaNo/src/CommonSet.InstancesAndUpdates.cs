/*
 * Tracks change counters for the CAD settings in a shared INI-style update file held in
 * mCadFileUpdate, so that running instances can tell when something changed. LoadUpdateCAD reads
 * six counters from the CADSET section, clamps negative values to zero and forces the Funz and
 * Global counters to zero when their feature flag is off. WriteUpdateCAD increments the chosen
 * counters, stores their sum in mCAD_Update and writes every counter back. CloseInstanceCAD takes
 * a process-id marker in the CAD section, empties this instance's Global entries and then clears
 * the marker. LoadUpdateDB reads a DB file progressive from mCadWorks instead of the file. Every
 * method that uses the file returns early when mCadFileUpdate is null.
 */
using System;
using System.Diagnostics;
using System.Threading;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo
{
    #region CommonSet

    /// <summary>
    /// CommonSet.
    /// </summary>
    static partial class CommonSet
    {
        #region methods

        #region CloseInstanceCAD

        /// <summary>
        /// Rimuove i dati dell'istanza CAD dal file di aggiornamento.
        /// </summary>
        internal static Boolean CloseInstanceCAD()
        {
            #region IniFile == null

            // Without an update file there is nothing to remove, so false tells the caller that no
            // cleanup took place.
            if (mCadFileUpdate == null)
            {
                return false;
            }

            #endregion

            #region Upload automatico

            // Waits while another instance holds "CAD/Update" with a value above zero; the marker
            // written next is this process's id, which reads as a positive number, so other
            // instances wait on it. A marker whose process no longer runs is not waited on.
            long lHolder;
            while ((lHolder = mCadFileUpdate.IniReadValueLong("CAD", "Update", 0)) > 0 && IsOtherProcessRunning(lHolder))
            {
                // The loop polls every 15 ms and has no timeout, so it waits as long as the holder
                // keeps running.
                Thread.Sleep(15);
            }
            mCadFileUpdate.IniWriteValueLong("CAD", "Update", Process.GetCurrentProcess().Id);

            try
            {
                // A count of 1 means no other process with this process's name is running, so this
                // instance clears the shared Set*Ver key instead of its own numbered keys.
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length == 1)
                {
                    mCadFileUpdate.IniWriteValueString("Global", "Set*Ver", "");
                }
                else
                {
                    // Each instance has its own SetNum, SetOpt and SetUdt keys, suffixed with
                    // mNumInstance, so only this instance's entries are emptied.
                    mCadFileUpdate.IniWriteValueString("Global", "SetNum" + mNumInstance.ToString(), "");
                    mCadFileUpdate.IniWriteValueString("Global", "SetOpt" + mNumInstance.ToString(), "");
                    mCadFileUpdate.IniWriteValueString("Global", "SetUdt" + mNumInstance.ToString(), "");
                }
            }
            catch
            {
                // If enumerating the processes throws, this falls back to the same write as the
                // single-instance branch.
                mCadFileUpdate.IniWriteValueString("Global", "Set*Ver", "");
            }

            // Clears the marker only after the Global entries have been written, so other
            // instances enter the section only after those writes are done.
            mCadFileUpdate.IniWriteValueString("CAD", "Update", "");

            #endregion

            return true;
        }

        private static bool IsOtherProcessRunning(long lId)
        {
            try
            {
                // GetProcessById throws when no process has that id, and the catch turns this into
                // false. A marker left by a process that has exited therefore ends the wait, and
                // so does a marker holding this process's own id.
                using (Process p = Process.GetProcessById((int)lId))
                    return p.Id != Process.GetCurrentProcess().Id;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region LoadUpdateCAD

        /// <summary>
        /// Legge i contatori di aggiornamento e ne restituisce la somma.
        /// </summary>
        internal static UInt64 LoadUpdateCAD(Boolean bInit)
        {
            #region Inizializza

            // Zeroes the counters, mCAD_Update included, when a full reload is asked for or when
            // no file exists. In the no-file case the method then returns 0.
            if (bInit || mCadFileUpdate == null)
            {
                mCAD_Update = 0;
                mCAD_Setting = 0;
                mCAD_Macros = 0;
                mCAD_Funz = 0;
                mCAD_Global = 0;
                mCAD_Tecno = 0;
                mCAD_Nesting = 0;
            }

            #endregion

            #region IniFile == null

            if (mCadFileUpdate == null)
            {
                return mCAD_Update;
            }

            #endregion

            #region Set

            // A negative value read from the file is treated as 0 so that it cannot lower the
            // total.
            mCAD_Setting = mCadFileUpdate.IniReadValueLong("CADSET", "Update", 0);
            if (mCAD_Setting < 0)
            {
                mCAD_Setting = 0;
            }

            #endregion

            #region Macros

            mCAD_Macros = mCadFileUpdate.IniReadValueLong("CADSET", "UpdateMacros", 0);
            if (mCAD_Macros < 0)
            {
                mCAD_Macros = 0;
            }

            #endregion

            #region Funz

            // When mEnFunz is 0 or less, the value in the file is ignored and the counter counts
            // as 0. The same rule applies to mEnGlobal below.
            mCAD_Funz = mEnFunz > 0 ? mCadFileUpdate.IniReadValueLong("CADSET", "UpdateFunz", 0) : 0;
            if (mCAD_Funz < 0)
            {
                mCAD_Funz = 0;
            }

            #endregion

            #region Global

            mCAD_Global = mEnGlobal > 0 ? mCadFileUpdate.IniReadValueLong("CADSET", "UpdateGlobal", 0) : 0;
            if (mCAD_Global < 0)
            {
                mCAD_Global = 0;
            }

            #endregion

            #region Tecno

            mCAD_Tecno = mCadFileUpdate.IniReadValueLong("CADSET", "UpdateTecno", 0);
            if (mCAD_Tecno < 0)
            {
                mCAD_Tecno = 0;
            }

            #endregion

            #region Nesting

            mCAD_Nesting = mCadFileUpdate.IniReadValueLong("CADSET", "UpdateNesting", 0);
            if (mCAD_Nesting < 0)
            {
                mCAD_Nesting = 0;
            }

            #endregion

            #region Totale

            // Example: Setting 3, Macros 2, Funz disabled but 5 in the file, Global 1, Tecno 0 and
            // Nesting 4 give 3+2+0+1+0+4 = 10.
            var result = mCAD_Setting + mCAD_Macros + mCAD_Funz + mCAD_Global + mCAD_Tecno + mCAD_Nesting;
            if (bInit)
            {
                // A call with all flags false increments nothing. It recomputes mCAD_Update and
                // rewrites every key, so clamped values and the zeros of disabled counters replace
                // what the file held.
                WriteUpdateCAD(false, false, false, false, false, false);
            }

            // Without bInit, mCAD_Update is left unchanged and the sum is only returned.
            return (UInt64)result;

            #endregion
        }

        #endregion

        #region WriteUpdateCAD

        /// <summary>
        /// Aggiorna mCAD_Update.
        /// </summary>
        internal static UInt64 WriteUpdateCAD(Boolean bSetting, Boolean bMacros = false, Boolean bFunz = false, Boolean bGlobal = false, Boolean bTecno = false, Boolean bNesting = false)
        {
            #region IniFile == null

            if (mCadFileUpdate == null)
            {
                return mCAD_Update;
            }

            #endregion

            #region Set

            if (bSetting)
            {
                // At long.MaxValue the counter restarts at 1 rather than overflowing, so it stays
                // positive. For example, 7 becomes 8 and long.MaxValue becomes 1.
                mCAD_Setting = mCAD_Setting == long.MaxValue ? 1 : mCAD_Setting + 1;
            }

            #endregion

            #region Macros

            if (bMacros)
            {
                mCAD_Macros = mCAD_Macros == long.MaxValue ? 1 : mCAD_Macros + 1;
            }

            #endregion

            #region Funz

            if (bFunz)
            {
                mCAD_Funz = mCAD_Funz == long.MaxValue ? 1 : mCAD_Funz + 1;
            }

            #endregion

            #region Global

            if (bGlobal)
            {
                mCAD_Global = mCAD_Global == long.MaxValue ? 1 : mCAD_Global + 1;
            }

            #endregion

            #region Tecno

            if (bTecno)
            {
                mCAD_Tecno = mCAD_Tecno == long.MaxValue ? 1 : mCAD_Tecno + 1;
            }

            #endregion

            #region Nesting

            if (bNesting)
            {
                mCAD_Nesting = mCAD_Nesting == long.MaxValue ? 1 : mCAD_Nesting + 1;
            }

            #endregion

            #region Scrittura globale

            // The total is summed as long and then cast to UInt64. The same value goes to
            // UpdateAll and is returned.
            mCAD_Update = (UInt64) (mCAD_Setting + mCAD_Macros + mCAD_Funz + mCAD_Global + mCAD_Tecno + mCAD_Nesting);
            mCadFileUpdate.IniWriteValueString("CADSET", "UpdateAll", mCAD_Update.ToString());

            mCadFileUpdate.IniWriteValueLong("CADSET", "Update", mCAD_Setting);
            mCadFileUpdate.IniWriteValueLong("CADSET", "UpdateMacros", mCAD_Macros);
            mCadFileUpdate.IniWriteValueLong("CADSET", "UpdateFunz", mCAD_Funz);
            mCadFileUpdate.IniWriteValueLong("CADSET", "UpdateGlobal", mCAD_Global);
            mCadFileUpdate.IniWriteValueLong("CADSET", "UpdateTecno", mCAD_Tecno);
            mCadFileUpdate.IniWriteValueLong("CADSET", "UpdateNesting", mCAD_Nesting);

            #endregion

            return mCAD_Update;
        }

        #endregion

        #region LoadUpdateDB

        /// <summary>
        /// Legge il progressivo dei file DB.
        /// </summary>
        internal static UInt64 LoadUpdateDB()
        {
            // With no mCadWorks loaded the progressive reads as 0.
            return mCadWorks == null ? 0 : (UInt64)mCadWorks.ProgDBFiles;
        }

        #endregion

        #endregion
    }

    #endregion
}
