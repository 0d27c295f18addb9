// Example host for 074 PswComLib. There is no COM here, so this plays both the password server
// (a connection point for _IPasswordEvents) and the runtime's part: it finds the event provider
// that _IPasswordEvents_Event names, as the runtime does for a COM event subscription.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using PswComLib;

namespace PasswordEvents
{
    /// <summary>A password server with one connection point: it calls every advised sink.</summary>
    public class PasswordServer : IConnectionPointContainer, IConnectionPoint
    {
        readonly Dictionary<int, _IPasswordEvents> sinks = new Dictionary<int, _IPasswordEvents>();
        int nextCookie = 1;

        public void SendPassword(short level)
        {
            foreach (_IPasswordEvents sink in new List<_IPasswordEvents>(sinks.Values))
                sink.SendPassword(level);
        }

        public int Sinks { get { return sinks.Count; } }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == typeof(_IPasswordEvents).GUID ? this : null;
        }

        public void GetConnectionInterface(out Guid pIID) { pIID = typeof(_IPasswordEvents).GUID; }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            sinks.Add(pdwCookie, (_IPasswordEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie) { sinks.Remove(dwCookie); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }

        /// <summary>The event interface of the server, through the provider its attribute names.</summary>
        public _IPasswordEvents_Event Events()
        {
            ComEventInterfaceAttribute a = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_IPasswordEvents_Event), typeof(ComEventInterfaceAttribute));
            return (_IPasswordEvents_Event)Activator.CreateInstance(a.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
        }
    }

    static class Program
    {
        /// <summary>PasswordEvents [level ...]: raises each level and prints what the subscriber gets.</summary>
        static void Main(string[] args)
        {
            PasswordServer server = new PasswordServer();
            _IPasswordEvents_Event events = server.Events();
            events.SendPassword += level => Console.WriteLine("password level " + level);
            foreach (string a in args)
                server.SendPassword(short.Parse(a));
            ((IDisposable)events).Dispose();
        }
    }
}
