// The controller's laser type that HpglConverter compares LaserSettings.LaserType with. The
// controller library of this tree has no such type: LasBist is a laser model that this version's
// LaserSettings has no entry for (HpglConfiguration offers LaserTech and ZLaser), so the
// comparison never holds and every laser gets the pen-number start.
namespace RalneVo.GplIpc
{
    public static class Pwr_t_LaserType
    {
        public const RalneVo.WSC.v2.LaserSettings.LaserModel LasBist = (RalneVo.WSC.v2.LaserSettings.LaserModel)2;
    }
}
