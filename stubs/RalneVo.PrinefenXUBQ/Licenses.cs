// Stand-in for RalneVo.PrinefenXUBQ, the licence-server client (features acquired by name).
// There is no licence server here: every feature is refused.
namespace RalneVo.PrinefenXUBQ
{
    public class Licenses
    {
        /// <summary>True where the server grants the feature; always false.</summary>
        public bool AcquireFeature(string server, string feature)
        {
            return false;
        }
    }
}
