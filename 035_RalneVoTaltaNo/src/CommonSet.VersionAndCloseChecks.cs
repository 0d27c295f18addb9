namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        // Проверка версии файла настроек: true - версия не меньше требуемой
        internal static bool MatchVersionIni(short _major, short _minor = 0, short _build = 0, short _revision = 0)
        {
            // A non-positive major skips the given numbers entirely and compares the settings file
            // against the application's own version, so the other arguments are ignored here.
            if (_major <= 0) // skip 
            {
                // Versions compare field by field, major to revision; the first differing field
                // decides, e.g. 2.1 against 1.9 is true without looking at minor.
                if (mINIVersion[0] != mExeVersion[0])
                {
                    if (mINIVersion[0] < mExeVersion[0]) // иначе всё равно подходит
                       return false;
                    return true;
                }
                if (mINIVersion[1] != mExeVersion[1])
                {
                    if (mINIVersion[1] < mExeVersion[1]) // иначе всё равно подходит
                       return false;
                    return true;
                }
                if (mINIVersion[2] != mExeVersion[2])
                {
                    if (mINIVersion[2] < mExeVersion[2]) // иначе всё равно подходит
                       return false;
                    return true;
                }
                if (mINIVersion[3] < mExeVersion[3]) // иначе всё равно подходит
                   return false;
                return true;
            }

            // не skip
            if (mINIVersion[0] != _major)
            {
                if (mINIVersion[0] < _major) // иначе всё равно подходит
                   return false;
                return true;
            }
            if (mINIVersion[1] != _minor)
            {
                if (mINIVersion[1] < _minor) // иначе всё равно подходит
                   return false;
                return true;
            }

            // Defaults of zero mean MatchVersionIni(3) accepts any 3.x.y.z or later.
            if (mINIVersion[2] != _build)
            {
                if (mINIVersion[2] < _build) // иначе всё равно подходит
                   return false;
                return true;
            }
            // Equal versions count as a match, since only a smaller revision fails.
            if (mINIVersion[3] < _revision) // иначе всё равно подходит
               return false;
            return true;
        }

        // проверка для SystemEvents
        internal static bool IsValidCloseReason(System.Windows.Forms.CloseReason cr)
        {
            // None, task-manager closing and Windows shutdown are not treated as a normal close;
            // every other reason returns true.
            switch (cr)
            {
              	case System.Windows.Forms.CloseReason.None:
                case System.Windows.Forms.CloseReason.TaskManagerClosing:
              	case System.Windows.Forms.CloseReason.WindowsShutDown:
              		return false;
            }
            return true;
        }
    }
}
