/*
 * Saves selected state of the ISOCNC main form to the registry and restores it on request. Values
 * live in subkeys of the application key supplied by the base class: ISOFluxes\ISOFlux0 holds the
 * open file path, Operation holds the operating mode and two visibility settings, and
 * MachineStatus holds the registers index. Each Save opens its subkey for writing and stores a
 * form property. Each Load opens it for reading, returns false if the subkey is absent, converts
 * the stored value to a string and assigns it back to the form.
 */
using System;
using Microsoft.Win32;
using RalneVo.Base.RegistryManagement;
using System.Windows.Forms;

namespace ISOCNC
{
    sealed class ISOCNCRegistryManager : TpaWFAppRegistryManager
    {
        /// <summary>
        /// Registry subkey and value names. Each Save and its matching Load must use the same name,
        /// so changing one leaves values written earlier unread.
        /// </summary>
        static string ISOFluxesKeyString = "ISOFluxes";
        static string ISOFluxStem = "ISOFlux";
        static string OperationKeyString = "Operation";
        static string MachineStatusKeyString = "MachineStatus";
        static string OpenFilePathValueString = "OpenISOFilePath";
        static string ModeValueString = "Mode";
        static string MFAValueString = "MFAVisible";
        static string ParamVisibleString = "OutfitParamVisible";
        static string RegistersIndexString = "RegistersIIndex";


        #region Costruttori

        /// <summary>
        /// Both arguments go to the base class, which provides GetAppKey and the wf field that WF
        /// casts.
        /// </summary>
        internal ISOCNCRegistryManager(string isocncAppName, ISOCNCForm isocncForm)
            : base(isocncAppName, isocncForm)
        {}

        #endregion


        #region Metodi per l'accesso alle chiavi

        /// <summary>
        /// Read mode opens an existing ISOFluxes key and yields null if it is missing; write mode
        /// creates it when absent. Disposing the application key does not close the returned
        /// subkey, which the caller owns and must dispose.
        /// </summary>
        RegistryKey GetISOFluxesKey(AccessMode mode)
        {
            using (RegistryKey appKey = base.GetAppKey(mode))
            {
                if (appKey == null)
                    return null;

                if (mode == AccessMode.Read)
                    return appKey.OpenSubKey(ISOFluxesKeyString);

                return appKey.CreateSubKey(ISOFluxesKeyString);
            }
        }



        /// <summary>
        /// The parent is requested with AccessMode.Write whatever the mode, so it is created if
        /// absent; the mode decides only whether the per-flux subkey is opened or created. For
        /// isoFluxID 0 the subkey name is ISOFlux0.
        /// </summary>
        RegistryKey GetISOFluxKey(AccessMode mode, ushort isoFluxID)
        {
           using (RegistryKey isoFluxesKey = GetISOFluxesKey(AccessMode.Write))
           {
               if (isoFluxesKey == null)
                   return null;

               string keyString = ISOFluxStem + isoFluxID.ToString();

               if (mode == AccessMode.Read)
                   return isoFluxesKey.OpenSubKey(keyString);

               return isoFluxesKey.CreateSubKey(keyString);
           }
        }


        /// <summary>
        /// Same pattern as GetISOFluxesKey, for the subkey holding the mode and both visibility
        /// values.
        /// </summary>
        RegistryKey GetOperationKey(AccessMode mode)
        {
            using (RegistryKey appKey = base.GetAppKey(mode))
            {
                if (appKey == null)
                    return null;

                if (mode == AccessMode.Read)
                    return appKey.OpenSubKey(OperationKeyString);

                return appKey.CreateSubKey(OperationKeyString);
            }
        }


        RegistryKey GetMachineStatusKey(AccessMode mode)
        {
            using (RegistryKey appKey = base.GetAppKey(mode))
            {
                if (appKey == null)
                    return null;

                if (mode == AccessMode.Read)
                    return appKey.OpenSubKey(MachineStatusKeyString);

                return appKey.CreateSubKey(MachineStatusKeyString);
            }
        }

        #endregion






        #region Metodi per la gestione del registry

        /// <summary>
        /// Typed view of the base class's wf field; the cast throws InvalidCastException if wf
        /// holds any other type.
        /// </summary>
        ISOCNCForm WF
        {
            get { return (ISOCNCForm)wf; }
        }




        public void SaveCurrentOpenISOFilesToRegistry()
        {
            using (RegistryKey isoFlux0Key = GetISOFluxKey(AccessMode.Write, 0))
            {
                isoFlux0Key.SetValue(OpenFilePathValueString, WF.OpenISOFilePath);
            }
        }






        public bool LoadCurrentOpenISOFilesFromRegistry(out string openFilePath)
        {
            using (RegistryKey isoFlux0Key = GetISOFluxKey(AccessMode.Read, 0))
            {
                // No ISOFlux0 key means nothing was saved; openFilePath is still set because an
                // out parameter must be assigned before returning.
                if (isoFlux0Key == null)
                {
                    openFilePath = "";
                    return false;
                }

                // A missing value makes GetValue return null, which Convert.ToString turns into an
                // empty string.
                openFilePath = Convert.ToString(isoFlux0Key.GetValue(OpenFilePathValueString));
            }

            // An empty path clears the form's path and still counts as success. Otherwise the form
            // setter may throw FileNotFoundException, which yields false, while other exceptions
            // propagate.
            if (openFilePath.Length == 0)
            {
                WF.OpenISOFilePath = "";
                return true;
            }

            try
            {
                WF.OpenISOFilePath = openFilePath;
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }

            return true;
        }





        public void SaveCurrentISOCNCModeToRegistry()
        {
            using (RegistryKey operatingModeKey = GetOperationKey(AccessMode.Write))
            {
                ISOCNCForm.ISOCNCMode mode = WF.OperatingMode;

                // The enum is stored by name; for example, ISOCNCMode.Debug is written as the
                // string Debug.
                operatingModeKey.SetValue(ModeValueString, mode.ToString());
            }
        }







        public bool LoadCurrentISOCNCModeFromRegistry()
        {
            string modeString;

            using (RegistryKey operatingModeKey = GetOperationKey(AccessMode.Read))
            {
                if (operatingModeKey == null)
                    return false;

                modeString = Convert.ToString(operatingModeKey.GetValue(ModeValueString));
            }

            try
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException on an empty or
                // unknown name, such as an absent value. The form's mode is then left unchanged
                // and the method returns false.
                WF.OperatingMode 
                    = (ISOCNCForm.ISOCNCMode)Enum.Parse(typeof(ISOCNCForm.ISOCNCMode),
                                                         modeString);
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }




        public void SaveCurrentVisibleInMFAToRegistry()
        {
            using (RegistryKey operatingModeKey = GetOperationKey(AccessMode.Write))
            {
                operatingModeKey.SetValue(MFAValueString, WF.VisibleInMFA.ToString());
            }
        }




        public bool LoadCurrentVisibleInMFAFromRegistry()
        {
            string vString;

            using (RegistryKey operatingModeKey = GetOperationKey(AccessMode.Read))
            {
                if (operatingModeKey == null)
                    return false;

                vString = Convert.ToString(operatingModeKey.GetValue(MFAValueString));
            }

            try
            {
                WF.VisibleInMFA 
                    = (ISOCNCForm.MFAVisible)Enum.Parse(typeof(ISOCNCForm.MFAVisible), vString);
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }






        public void SaveCurrentRegistersIndexToRegistry()
        {
            using (RegistryKey machineStatusKey = GetMachineStatusKey(AccessMode.Write))
            {
                // The value is passed to SetValue as is, so the registry value kind follows the
                // runtime type of RegistersIndexValue.
                machineStatusKey.SetValue(RegistersIndexString, WF.RegistersIndexValue);
            }
        }





        public bool LoadCurrentRegistersIndexToRegistry()
        {
            string rIndex;

            using (RegistryKey machineStatusKey = GetMachineStatusKey(AccessMode.Read))
            {
                if (machineStatusKey == null)
                    return false;

                // The value is read back as a string whatever its registry kind. Only an
                // ArgumentException from the setter turns into false.
                rIndex = Convert.ToString(machineStatusKey.GetValue(RegistersIndexString));
            }

            try
            {
                WF.RegistersIndexValue = rIndex;
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }





        public void SaveCurrentVisibleInOutfitParamToRegistry()
        {
            using (RegistryKey operatingModeKey = GetOperationKey(AccessMode.Write))
            {
                // Exceptions from reading VisibleInParamTab or from SetValue are discarded. An
                // exception while opening the key happens outside the try and still propagates.
                try
                {
                    operatingModeKey.SetValue(ParamVisibleString, WF.VisibleInParamTab.ToString());
                }
                catch
                { }
            }
        }



        public bool LoadCurrentVisibleInOutfitParamFromRegistry()
        {
            string pString;

            using (RegistryKey operatingModeKey = GetOperationKey(AccessMode.Read))
            {
                if (operatingModeKey == null)
                    return false;

                pString = Convert.ToString(operatingModeKey.GetValue(ParamVisibleString));
            }

            try
            {
                // Same name-based round trip as the mode, using the OutfitElement enum.
                WF.VisibleInParamTab =
                    (ISOCNC.Param.OutfitElement)Enum.Parse(typeof(ISOCNC.Param.OutfitElement), pString);
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }


        #endregion
    }
}
