/*
 * Covers login from a signed-in address and the closing of a wrong version or unknown address. It
 * also checks two messages sent in one write, and an unknown header that is logged while the
 * connection stays open.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Project_habSock3t.Tests
{
    [Collection("server")]
    public class LoginTests
    {
        private readonly Server Server;

        public LoginTests(Server _Server)
        {
            Server = _Server;
        }

        [Fact]
        public void SignedInUserLogsIn()
        {
            var Client = Server.Connect(Server.SignIn("logan"));
            Client.Send(4000, Server.Version);

            var UserData = Client.Receive(811);
            // Message 811 carries the user's database id, then the name.
            Assert.Equal(Server.Sql("SELECT id FROM users WHERE username = 'logan'"), UserData.Int());
            Assert.Equal("logan", UserData.Str());
            Client.Receive(740);
            Assert.Equal(3, Client.Receive(2393).Int());
            // "1|" shows online set to 1 and the stored address emptied; a NULL ip would make
            // CONCAT return NULL.
            Assert.Equal("1|", Server.Sql("SELECT CONCAT(online, '|', ip) FROM users WHERE username = 'logan'"));

            Client.Dispose();
            // The server handles the logout after the close, so the row is read only once its log
            // line appears.
            Server.WaitForLog("logan logout.");
            Assert.Equal(false, Server.Sql("SELECT online FROM users WHERE username = 'logan'"));
        }

        [Fact]
        public void WrongVersionOrUnknownAddressIsClosed()
        {
            var Client = Server.Connect(Server.SignIn("wrongversion"));
            Client.Send(4000, "RELEASE00");
            Assert.True(Client.Closed());

            // SignIn hands out only 127.0.1.x addresses, so no user has this one.
            Client = Server.Connect("127.0.0.200");
            Client.Send(4000, Server.Version);
            Assert.True(Client.Closed());
        }

        [Fact]
        public void TwoMessagesInOneWriteAreBothAnswered()
        {
            var Client = Server.Login("twice");
            // Both framed messages go out in one send, so the server has to cut a single receive
            // into two.
            Client.SendRaw(Client.Message(1885).Concat(Client.Message(1970)).ToArray());
            Client.Receive(248);
            Client.Receive(2863);
        }

        [Fact]
        public void UnknownHeaderIsLoggedAndTheConnectionStays()
        {
            var Client = Server.Login("unknown");
            Client.Send(1234);
            Server.WaitForLog("[ProcessBytes] 1234 not found.");
            // Errors.log lies in the server's working folder.
            Assert.Contains("[ProcessBytes] 1234 not found.", File.ReadAllText(Path.Combine(Server.Folder, "Errors.log")));

            Client.Send(1885);
            Client.Receive(248);
        }
    }
}
