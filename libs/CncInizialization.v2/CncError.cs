// CncInizialization.v2: the list manager's link to the supervisor program Albatros32 at start.
// InitConnection creates its automation object (the Albatros32 stand-in under stubs/) and reports
// whether the link is up.
using System;

namespace CncInizialization.v2
{
    public class CncError
    {
        /// <summary>Whether the supervisor is installed (set by the caller before InitConnection).</summary>
        public bool Albatros32;

        public object Application { get; private set; }

        public bool InitConnection()
        {
            if (!Albatros32)
                return false;
            try
            {
                Application = new Albatros32.Application();
                return true;
            }
            catch (Exception)
            {
                Application = null;
                return false;
            }
        }
    }
}
