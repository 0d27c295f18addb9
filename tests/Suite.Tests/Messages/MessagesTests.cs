using System;
using System.Reflection;
using Xunit;

namespace Suite.Tests.Messages
{
    /// <summary>The message add-ons 037, 044, 049 and 078, read as a host reads them: the assembly
    /// loaded from its file, its Languages.ReadMessage called with a key.</summary>
    public class MessagesTests
    {
        static string Read(Type languages, string key)
        {
            Assembly addOn = Assembly.LoadFile(languages.Assembly.Location);
            MethodInfo read = addOn.GetType(languages.Namespace + ".Languages").GetMethod("ReadMessage");
            return (string)read.Invoke(null, new object[] { key });
        }

        [Theory]
        [InlineData(typeof(GALRATEC.ISOFileManagement.Messages_DEU.Languages), "saveFile", "saveFile")]
        [InlineData(typeof(ISOCNC.ISO.Messages_TRK.Languages), "error", "Erro")]
        [InlineData(typeof(ISOCNC.ConfigXML.Messages_DEU.Languages), "IPLEC02", "IPLEC02")]
        [InlineData(typeof(ISOCNC.ISO.ISOErrorsMessages_ESP.Languages), "ISO122M", "ISO122M")]
        public void EachAddOnGivesTheTextOfAKey(Type languages, string key, string text)
        {
            Assert.Equal(text, Read(languages, key));
            Assert.Null(Read(languages, "noSuchKey"));
        }
    }
}
