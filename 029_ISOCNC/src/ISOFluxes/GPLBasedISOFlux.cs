/*
 * Shared base for ISO fluxes that work through a GPL environment. Its constructor takes an
 * FWMISOFluxData bundle, keeps the application handle and the instruction folder, and runs the
 * overridable pre-initialization of the visual components. It then resolves where ISO variables
 * live and builds the GPLISOVariablesAndFuctions object from the configuration's axes records and
 * that search path. Failures are reported as ISOFluxException with a code: IFEC01 when no search
 * path exists and IFEC03 when the variables object cannot be built. DebugISOFlux uses IFEC02 when
 * its processor cannot be created.
 */
using System;

using ISOCNC.Controls;
using ISOCNC.ISO;
using ISOCNC.ISO.Axes;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.Exceptions;
using static ISOCNC.ConfigXML.ISOCNCConfigFile.AlbyConfigurationData;

namespace ISOCNC.ISOFluxes
{
    internal abstract partial class GPLBasedISOFlux : ISOFlux
    {
        #region Subtypes

        private static class DebugInfo
        {
            internal static bool General = true;
        }

        public enum ISOFluxExceptionCode
        {
            IFEC01,
            IFEC02,
            IFEC03
        }
        public sealed partial class ISOFluxException : CodedException<ISOFluxExceptionCode>
        {
            public ISOFluxException(ISOFluxExceptionCode code) : this(code, null) { }
            public ISOFluxException(ISOFluxExceptionCode code, System.Exception innerException) : base(code, innerException) { }
        }

        /// <summary>
        /// Bundle that extends the base flux data with the application handle, configuration,
        /// outfit matrix names, GPL instruction folder and the ISO library flag. Each field is set
        /// once in the constructor and exposed read-only.
        /// </summary>
        public sealed class FWMISOFluxData : ISOFluxData
        {
            #region Instance variables

            private AlbyApplication albatros;
            private Configuration configuration;
            private OutfitMatrixesNamesData outfitMatricesNames;
            private string gplInstructionsFilesFolderPath;
            private bool isoLibraryAvailable;

            #endregion
            #region Instance properties

            public AlbyApplication Albatros { get { return albatros; } }

            public Configuration Configuration { get { return configuration; } }

            public OutfitMatrixesNamesData OutfitMatricesNames { get { return outfitMatricesNames; } }

            public string GPLInstructionsFilesFolderPath { get { return gplInstructionsFilesFolderPath; } }

            public bool ISOLibraryAvailable { get { return isoLibraryAvailable; } }

            #endregion

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FWMISOFluxData(ISOFluxData isoFluxData, AlbyApplication albatros, Configuration configuration, OutfitMatrixesNamesData outfitMatricesNames, string gplInstructionsFilesFolderPath, bool isoLibraryAvailable) :
                base(isoFluxData)
            {
                this.albatros = albatros;
                this.configuration = configuration;
                this.outfitMatricesNames = outfitMatricesNames;
                this.gplInstructionsFilesFolderPath = gplInstructionsFilesFolderPath;
                this.isoLibraryAvailable = isoLibraryAvailable;
            }
        }

        #endregion       

        #region Class variables

        /// <summary>
        /// Serves both as the suffix of the library path and as the group name looked up in the
        /// module.
        /// </summary>
        private static string ISOLibraryOrGroupName = "LIB";

        #endregion
        #region Instance variables

        protected AlbyApplication albatros;
        protected GPLISOVariablesAndFuctions variablesAndFunctions;
        protected string gplInstructionsFilesFolderPath;

        #endregion
        #region Instance properties

        public override GPLISOVariablesAndFuctions VariablesAndFunctions { get { return variablesAndFunctions; } }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SearchISOGroup(ushort moduleIndex)
        {
            // Scans the groups of the module at moduleIndex.
            foreach (AlbyGroup g in albatros.Configuration.Modules[moduleIndex].Groups)
            {
                // The match ignores case, so a group named "lib" also counts, and the first match
                // ends the scan.
                if (String.Compare(g.Name, ISOLibraryOrGroupName, true) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Example with moduleIndex 3: a flagged library gives "3.LIB". Otherwise, if module 3 has
        /// a LIB group, the result is "3.g.LIB". If neither holds, IFEC01 is thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string SetVariablesSearchPath(ushort moduleIndex, bool isoLibraryAvailable)
        {
            // The library flag takes precedence, so the groups are not scanned at all when it is
            // true.
            if (isoLibraryAvailable)
                return moduleIndex.ToString() + "." + ISOLibraryOrGroupName;

            if (SearchISOGroup(moduleIndex))
                return moduleIndex.ToString() + ".g." + ISOLibraryOrGroupName;

            throw new ISOFluxException(ISOFluxExceptionCode.IFEC01);
        }

        /// <summary>
        /// Order matters here: isocncVAICs is assigned before
        /// PreInitializeVisualizationAndInteractionComponents runs, because overrides use it. That
        /// call happens before variablesAndFunctions is created, so overrides cannot depend on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected GPLBasedISOFlux(FWMISOFluxData riISOFluxData) :
            base(riISOFluxData)
        {
            albatros = riISOFluxData.Albatros;
            gplInstructionsFilesFolderPath = riISOFluxData.GPLInstructionsFilesFolderPath;

            isocncVAICs = riISOFluxData.IsocncVAICs;
            PreInitializeVisualizationAndInteractionComponents();

            // This is resolved outside the try below, so an IFEC01 raised here propagates as is
            // instead of being wrapped as IFEC03.
            string search = SetVariablesSearchPath((ushort)riISOFluxData.Configuration.ModuleIndex, riISOFluxData.ISOLibraryAvailable);

            try
            {
                this.variablesAndFunctions = new GPLISOVariablesAndFuctions(riISOFluxData.Configuration.AxesRecord, riISOFluxData.Configuration.VirtualAxesRecord,
                    search, albatros, riISOFluxData.OutfitMatricesNames, riISOFluxData.Configuration.ExplKineDef);
            }
            catch (GPLISOVariablesAndFuctions.GPLISOVariablesAndFuctionsException e)
            {
                // Only the variables object's own exception type is converted to IFEC03; any other
                // exception from its constructor passes through unchanged.
                throw new ISOFluxException(ISOFluxExceptionCode.IFEC03, e);
            }
        }
    }
}
