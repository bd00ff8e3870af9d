/*
 * Checks the room lists answered as message 2871: by visitors, by category, by score, the user's
 * own, by name or owner search, by event, and the two empty friend lists. It also checks that a
 * room's stored visitor count follows users entering, moving away and logging off.
 */
using Xunit;

namespace Project_habSock3t.Tests
{
    [Collection("server")]
    public class RoomListTests
    {
        private readonly Server Server;
        private readonly int Owner;

        public RoomListTests(Server _Server)
        {
            Server = _Server;
            // xUnit builds this class anew for each test, and the random suffix gives every test
            // an owner no other test has used.
            Owner = Server.AddUser("owner" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        [Fact]
        public void MostVisitorsComesFirst()
        {
            // Rooms of other tests stay in the shared database, so only the first two entries are
            // compared; this holds while no other room has more visitors.
            int Busy = Server.AddRoom("Busy", Owner, _Visitors: 901);
            int Busier = Server.AddRoom("Busier", Owner, _Visitors: 902);
            Assert.Equal(new[] { Busier, Busy }, Server.Login("visitlister").Rooms(3083, "-1").GetRange(0, 2));
        }

        [Fact]
        public void CategoryListsItsRoomsOnly()
        {
            int First = Server.AddRoom("Cat one", Owner, _Category: 41);
            int Second = Server.AddRoom("Cat two", Owner, _Category: 41);
            Server.AddRoom("Other cat", Owner, _Category: 42);
            // No other test uses category 41, so the list must hold exactly these two.
            Assert.Equal(new[] { First, Second }, Server.Login("catlister").Rooms(3083, "41"));
        }

        [Fact]
        public void HighestScoreComesFirst()
        {
            int High = Server.AddRoom("High", Owner, _Score: 9001);
            int Higher = Server.AddRoom("Higher", Owner, _Score: 9002);
            // As with visitors, only the top two are compared.
            Assert.Equal(new[] { Higher, High }, Server.Login("scorelister").Rooms(1359).GetRange(0, 2));
        }

        [Fact]
        public void MyRoomsListsTheUsersOwn()
        {
            var Client = Server.Login("roomowner");
            int Mine = Server.AddRoom("Mine", Client.ID);
            Server.AddRoom("Not mine", Owner);
            // The shared owner's room must not appear.
            Assert.Equal(new[] { Mine }, Client.Rooms(313));
        }

        [Fact]
        public void SearchFindsByNameOrOwner()
        {
            int Zebra = Server.AddRoom("The zebra lounge", Owner);
            string OwnerName = (string)Server.Sql("SELECT username FROM users WHERE id = @0", Owner);
            var Client = Server.Login("searcher");

            // Part of the name is enough to match.
            Assert.Equal(new[] { Zebra }, Client.Rooms(3818, "zebra lou"));
            // The owner: prefix searches by owner name instead.
            Assert.Equal(new[] { Zebra }, Client.Rooms(3818, "owner:" + OwnerName));
            Assert.Empty(Client.Rooms(3818, "owner:nobody"));
        }

        [Fact]
        public void EventsOfACategoryOrAll()
        {
            int Party = Server.AddRoom("Party", Owner, _Event: 8);
            int Quiz = Server.AddRoom("Quiz", Owner, _Event: 9);
            int Quiet = Server.AddRoom("Quiet", Owner);
            var Client = Server.Login("eventlister");

            // Category 8 gives only Party; -1 gives event rooms of every category but no room
            // without an event.
            Assert.Equal(new[] { Party }, Client.Rooms(3772, "8"));
            var All = Client.Rooms(3772, "-1");
            Assert.Contains(Party, All);
            Assert.Contains(Quiz, All);
            Assert.DoesNotContain(Quiet, All);
        }

        [Fact]
        public void FriendsListsAreEmpty()
        {
            var Client = Server.Login("friendless");
            Assert.Empty(Client.Rooms(1400));
            Assert.Empty(Client.Rooms(1208));
        }

        [Fact]
        public void VisitorsFollowUsersInAndOut()
        {
            int Room = Server.AddRoom("Counted", Owner);
            int Other = Server.AddRoom("Elsewhere", Owner);
            var First = Server.Login("counted1");
            var Second = Server.Login("counted2");

            First.Enter(Room);
            Second.Enter(Room);
            // Each entry raises the stored count.
            Assert.Equal(2, Server.Sql("SELECT visitors FROM rooms WHERE id = @0", Room));

            First.Enter(Other);
            // Moving to another room lowers the count of the one left.
            Assert.Equal(1, Server.Sql("SELECT visitors FROM rooms WHERE id = @0", Room));

            Second.Dispose();
            // The count falls only after the server has handled the logout, hence the wait.
            Server.WaitForLog("counted2 logout.");
            Assert.Equal(0, Server.Sql("SELECT visitors FROM rooms WHERE id = @0", Room));
        }
    }
}
