// Stand-in for the GalraLor logged-user (password) COM server, an out-of-process Windows program
// that is not here. It keeps the users it was given, the logged user and the password level,
// and tells its subscribers when the level changes. It grants nothing by itself.
using System;
using System.Collections.Generic;

namespace GalraLorServer
{
    public static class LoggedUserServer
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<string, short> users = new Dictionary<string, short>();
        private static readonly Dictionary<int, Action<short>> sinks = new Dictionary<int, Action<short>>();
        private static int nextCookie = 1;
        private static short level;
        private static string currentUser = "";

        public static short CurrentPasswordLevel { get { lock (sync) return level; } }

        public static string GetCurrentUserTicket() { lock (sync) return currentUser; }

        /// <summary>Makes a user known to the server with the level it logs in at.</summary>
        public static void AddUser(string user, short userLevel) { lock (sync) users[user] = userLevel; }

        public static bool VerifyUser(string user) { lock (sync) return user != null && users.ContainsKey(user); }

        public static bool VerifyTicketForCurrentUser(string ticket)
        {
            lock (sync) return !string.IsNullOrEmpty(ticket) && ticket == currentUser;
        }

        public static bool Login(string user)
        {
            short userLevel;
            lock (sync)
            {
                if (user == null || !users.TryGetValue(user, out userLevel)) return false;
                currentUser = user;
            }
            SetLevel(userLevel);
            return true;
        }

        /// <summary>Sets the level, as the server's own password window does, and notifies the sinks.</summary>
        public static void SetLevel(short newLevel)
        {
            Action<short>[] targets;
            lock (sync)
            {
                level = newLevel;
                targets = new List<Action<short>>(sinks.Values).ToArray();
            }
            foreach (Action<short> target in targets) target(newLevel);
        }

        public static int Advise(Action<short> sink)
        {
            lock (sync) { sinks[nextCookie] = sink; return nextCookie++; }
        }

        public static void Unadvise(int cookie) { lock (sync) sinks.Remove(cookie); }
    }
}
