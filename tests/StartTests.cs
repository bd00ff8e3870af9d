/*
 * Checks what the server does on start: it loads room models, resets the stale user and room the
 * fixture seeded, and answers the unframed policy request.
 */
using System.Text;
using Xunit;

namespace Project_habSock3t.Tests
{
    [Collection("server")]
    public class StartTests
    {
        private readonly Server Server;

        public StartTests(Server _Server)
        {
            Server = _Server;
        }

        [Fact]
        public void StartCleansTheDatabaseAndLoadsModels()
        {
            Assert.Contains("Loaded 1 room models.", Server.Log);
            // Online and room set to 0 and the address emptied.
            Assert.Equal("0|0|", Server.Sql("SELECT CONCAT(online, '|', room, '|', ip) FROM users WHERE username = 'stale'"));
            Assert.Equal("0|0", Server.Sql("SELECT CONCAT(visitors, '|', event_category) FROM rooms WHERE name = 'Stale'"));
        }

        [Fact]
        public void PolicyRequestIsAnsweredWithThePolicy()
        {
            using (var Client = Server.Connect())
            {
                // Sent raw without a length prefix; its first byte '<' is what the server tests
                // for.
                Client.SendRaw(Encoding.ASCII.GetBytes("<policy-file-request/>\0"));
                string Policy = "";
                // Read byte by byte until a byte of value 1 ends the reply.
                while (!Policy.EndsWith('\x01'))
                {
                    Policy += (char)Client.Read(1)[0];
                }
                Assert.StartsWith("<?xml version=\"1.0\"?>", Policy);
                Assert.Contains("<allow-access-from domain=\"*\" to-ports=\"*\" />", Policy);
            }
        }
    }
}
