/*
 * Checks on the shared server that rooms added with message 2648 come back in list 2329 for their
 * own user only. It also checks that list 8221, after rooms are entered, puts the last one entered
 * first.
 */
using Xunit;

namespace Project_habSock3t.Tests
{
    [Collection("server")]
    public class FavouriteAndRecentTests
    {
        private readonly Server Server;

        public FavouriteAndRecentTests(Server _Server)
        {
            Server = _Server;
        }

        [Fact]
        public void FavouritesAreListedForTheirUserOnly()
        {
            var Client = Server.Login("favourer");
            int First = Server.AddRoom("Fav one", Client.ID);
            int Second = Server.AddRoom("Fav two", Client.ID);
            Client.Send(2648, First);
            Client.Send(2648, Second);

            Assert.Equal(new[] { First, Second }, Client.Rooms(2329));
            // A user just signed in has none, so the rows are filtered by user.
            Assert.Empty(Server.Login("nofavs").Rooms(2329));
        }

        [Fact]
        public void RecentRoomsListTheLastEnteredFirst()
        {
            var Client = Server.Login("wanderer");
            int First = Server.AddRoom("Visited first", Client.ID);
            int Second = Server.AddRoom("Visited second", Client.ID);
            Client.Enter(First);
            Client.Enter(Second);

            // Second was entered last, so it leads.
            Assert.Equal(new[] { Second, First }, Client.Rooms(8221));
        }
    }
}
