using System;
using System.Collections.Generic;
using PasswordEvents;
using PswComLib;
using Xunit;

namespace Suite.Tests.PswComLib
{
    public class PasswordEventsTests
    {
        /// <summary>
        /// A subscriber gets each level the server sends; after it leaves, and after the provider is
        /// disposed, the server has no sink left.
        /// </summary>
        [Fact]
        public void SubscriberReceivesPasswordLevels()
        {
            PasswordServer server = new PasswordServer();
            _IPasswordEvents_Event events = server.Events();
            List<short> got = new List<short>();
            _IPasswordEvents_SendPasswordEventHandler first = level => got.Add(level);
            events.SendPassword += first;
            events.SendPassword += level => got.Add((short)-level);
            server.SendPassword(13);
            Assert.Equal(new short[] { 13, -13 }, got);

            events.SendPassword -= first;
            Assert.Equal(1, server.Sinks);
            ((IDisposable)events).Dispose();
            Assert.Equal(0, server.Sinks);
        }
    }
}
