// Stand-in for DnpLicense.dll (DnpLicense.DnpLicenseCom), the licence component that
// RalneVo.CadLibrary.v2's CadHWKey loads by path and asks through StateFeature. There is no
// licence here: every product and feature is refused.
namespace DnpLicense
{
    public class DnpLicenseCom
    {
        /// <summary>True where the product (and feature) is licensed; always false.</summary>
        public bool StateFeature(string product, string feature)
        {
            return false;
        }
    }
}
