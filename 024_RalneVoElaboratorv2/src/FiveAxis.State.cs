/*
 * Holds the process-wide static state of FiveAxis: private fields for working values, and public
 * properties that read and replace the language, technology, side table, program info and record
 * list. Each property is a plain wrapper over a static field, with no checks, so whatever a caller
 * sets is what every other FiveAxis member sees next.
 */
using System.Collections;
using System.Collections.Generic;
using RalneVo.ElabProfiles.v2;
using RalneVo.PrinefenIni.v2;
using RalneVo.TorriNia;

namespace RalneVo.Elaborator.v2
{
    internal partial class FiveAxis{
        
        #region Private constants
        
        private const int BASE_ID_ERR_GEN = 400;

        #endregion
        
        #region Private members
        
        /// <summary>
        /// These fields are static, so all FiveAxis code shares one copy, and each value persists
        /// between uses until it is reassigned.
        /// </summary>
        private static Generatrice _gen;
        private static bool _genInX;
        private static float _feedInsertArc;
        private static float _lastFeed;
        private static RecMxDefSide _setupSide;
        private static LocalSystem _localCosDir;
        #endregion

        #region Public proprieties
        public static RalneVo.ClassLibraries.PrinefenLanguage Language
        {
            get { return _lang; }
            set { _lang = value; }
        }

        /// <summary>
        /// Get the object Technology
        /// </summary>
        public static Technology Technology
        {
            get { return _tecno; }
            set { _tecno = value; }
        }

        /// <summary>
        /// Default Hashtable containing Information about the sides of the Workpiece
        /// </summary>
        public static Hashtable SideInfoList
        {
            // The getter returns the live Hashtable, so entries added or removed through it change
            // the shared table itself.
            get { return _sideInfoList; }
            set { _sideInfoList = value; }
        }

        /// <summary>
        /// Program Information calculated 
        /// </summary>
        public static ProgramInfo ProgramInfo
        {
            get { return _pgmInfo; }
            set { _pgmInfo = value; }
        }

        /// <summary>
        /// Get or Set the array containig Pezzoin Data
        /// </summary>
        public static List<RecMxPezzoIn> MxPezzoIn
        {
            get { return _records; }
            set { _records = value; }
        } 
        
        #endregion
    }
}
