/*
 * Exercises user packets against one shared server fixture: each test logs in clients, sends a
 * packet by its header number, then reads replies by header and checks their fields in order,
 * sometimes also querying the database or waiting on the server log.
 */
using Xunit;

namespace Project_habSock3t.Tests
{
    [Collection("server")]
    public class UserTests
    {
        private readonly Server Server;

        public UserTests(Server _Server)
        {
            Server = _Server;
        }

        /// <summary>
        /// Joins one header-34 packet's id and three strings with "|" so a single assert covers a
        /// whole record, e.g. "-1|hd-600-1|f|" for a look with no motto yet.
        /// </summary>
        private static string UserData(Client _Client)
        {
            var Packet = _Client.Receive(34);
            return Packet.Int() + "|" + Packet.Str() + "|" + Packet.Str() + "|" + Packet.Str();
        }

        [Fact]
        public void LookAndMottoAreStoredAndSentToTheRoom()
        {
            var Inside = Server.Login("onlooker");
            int Room = Server.AddRoom("Dressing room", Inside.ID);
            Inside.Enter(Room);
            var Client = Server.Login("dresser");
            Client.Enter(Room);
            // Room broadcasts identify the dresser by this room-side id, not by Client.ID.
            int ConnID = Inside.Newcomer(Client.ID);

            // Each change goes to the user, then to everyone in its room, the user too
            Client.Send(825, "F", "hd-600-1");
            Client.Send(2569, "Hello there");
            // The sender's own copy carries -1 as its id, and the sex sent as "F" comes back as
            // "f", while the database keeps "F".
            Assert.Equal("-1|hd-600-1|f|", UserData(Client));
            Assert.Equal(ConnID + "|hd-600-1|f|", UserData(Client));
            // After the look's own and room copies, the motto change arrives as the sender's own
            // copy.
            Assert.Equal("-1|hd-600-1|f|Hello there", UserData(Client));
            Assert.Equal(ConnID + "|hd-600-1|f|", UserData(Inside));
            Assert.Equal(ConnID + "|hd-600-1|f|Hello there", UserData(Inside));
            Assert.Equal("F|hd-600-1|Hello there", Server.Sql("SELECT CONCAT(sex, '|', avatar, '|', motto) FROM users WHERE id = @0", Client.ID));
        }

        [Fact]
        public void ProfileOfOneselfOrAnother()
        {
            int Other = Server.AddUser("profiled");
            var Client = Server.Login("viewer");

            // Zero asks for the sender's own profile.
            Client.Send(195, 0);
            var Own = Client.Receive(3668);
            Assert.Equal(Client.ID, Own.Int());
            Assert.Equal("viewer", Own.Str());

            Client.Send(195, Other);
            var Theirs = Client.Receive(3668);
            Assert.Equal(Other, Theirs.Int());
            Assert.Equal("profiled", Theirs.Str());
        }

        [Fact]
        public void WalletAnswersCreditsPixelsAndClub()
        {
            // Inserted directly so credits and pixels start at known values; credits then come
            // back as the text "150.0".
            Server.Sql("INSERT INTO users (username, credits, pixels) VALUES ('rich', 150, 75)");
            var Client = Server.Login("rich");
            Client.Send(3826);
            Assert.Equal("150.0", Client.Receive(1923).Str());
            Assert.Equal(75, Client.Receive(2466).Int());
            Assert.Equal("club_habbo", Client.Receive(2817).Str());
        }

        [Fact]
        public void GameWindowAnswersThePlaysLeft()
        {
            var Client = Server.Login("player");
            Client.Send(1885);
            // Skip(3) moves past leading data to reach the plays-left count.
            Assert.Equal(99, Client.Receive(248).Skip(3).Int());
        }

        [Fact]
        public void ClientActionIsLogged()
        {
            var Client = Server.Login("actor");
            Client.Send(206, "navigator", "open", "rooms");
            Server.WaitForLog("Client action: navigator open rooms");
        }
    }
}
