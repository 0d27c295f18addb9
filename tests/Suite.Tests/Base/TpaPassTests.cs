using GalraLorServer;
using RalneVo.Base.AccessLevelManagement;
using Xunit;

namespace Suite.Tests.Base
{
    public class TpaPassTests
    {
        [Fact]
        public void LevelChangesOfTheServerReachTheSubscribers()
        {
            TpaPass pass = new TpaPass();
            AccessLevel seen = AccessLevel.User;
            pass.AccessLevelChanged += (s, e) => seen = e.UpdatedLevel;
            LoggedUserServer.AddUser("tech", (short)AccessLevel.Manufacturer);
            Assert.True(new GalraLor.CLoggedUserServerClass().Login("tech"));
            Assert.Equal(AccessLevel.Manufacturer, seen);
            Assert.Equal(AccessLevel.Manufacturer, pass.CurrentAccessLevel);
        }

        [Fact]
        public void OnlyKnownUsersLogInAndOnlyTheLoggedUsersTicketHolds()
        {
            var server = new GalraLor.CLoggedUserServerClass();
            LoggedUserServer.AddUser("operator", (short)AccessLevel.User);
            Assert.False(server.VerifyUser("nobody"));
            Assert.False(server.Login("nobody"));
            Assert.True(server.Login("operator"));
            Assert.True(server.VerifyTicketForCurrentUser(server.GetCurrentUserTicket()));
            Assert.False(server.VerifyTicketForCurrentUser("tech"));
            Assert.Equal((short)AccessLevel.User, server.CurrentPasswordLevel);
        }
    }
}
