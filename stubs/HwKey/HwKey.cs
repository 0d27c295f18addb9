// Stand-in for HwKey, the Elaborator's hardware-key licence checks (4/5-axis and optimizer
// licences). No key is attached here: every machine needs the key, and every licence is refused.
namespace RalneVo.Elaborator.v2
{
    public static class HwKey
    {
        private const string NoKey = "Hardware Key not present";

        public static bool Enabled4Axis
        {
            get { return false; }
        }

        public static bool Enabled5Axis
        {
            get { return false; }
        }

        /// <summary>True where the module's machine works under the key's licences (every one).</summary>
        public static bool CheckMachine(int module)
        {
            return true;
        }

        public static bool CheckAdditionalLicenses(int module)
        {
            return false;
        }

        public static bool CheckAdditionalLicenses(int module, ref string errorDescription)
        {
            errorDescription = NoKey;
            return false;
        }

        public static bool RequestOptimizerLicense(int module, ref string errorDescription)
        {
            errorDescription = NoKey;
            return false;
        }
    }
}
